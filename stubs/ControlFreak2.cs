// Stand-in for the touch-controls package's input class. The on-screen stick and the touch
// screen are devices that are not here, so the host feeds the axes and the taps.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static int tapFrame = -1;

        public static Vector3 mousePosition { get; private set; }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }

        /// <summary>
        /// The touch controls have no keys, and the host feeds none.
        /// </summary>
        public static bool GetKey(KeyCode key)
        {
            return false;
        }

        /// <summary>
        /// Down on the one frame after the host's tap.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && Time.frameCount == tapFrame;
        }

        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        public static void Tap(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            tapFrame = Time.frameCount + 1;
        }
    }
}
