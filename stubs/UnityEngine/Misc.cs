// Stand-in for the engine's services that the game scripts call: saved values, the device, the
// log, sound (there is no sound device here) and the camera over a fixed screen size.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Saved values, kept for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue) => values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Application
    {
        /// <summary>
        /// Reachable until the host switches the network off.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// No browser is here, so the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("Opened " + url);
        }
    }

    public static class Debug
    {
        /// <summary>
        /// Nothing is drawn: there is no scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        /// <summary>
        /// There is no sound device: the clip stays recorded in clip, and nothing plays.
        /// </summary>
        public void Play()
        {
        }

        /// <summary>
        /// There is no sound device: nothing plays.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
        }
    }

    public static class Screen
    {
        public static int width => 800;
        public static int height => 480;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>
        /// The active camera tagged MainCamera.
        /// </summary>
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c);

        float HalfHeight => MathF.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
        float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 pos)
        {
            var local = new Vector3((pos.x / Screen.width * 2 - 1) * HalfHeight * Aspect, (pos.y / Screen.height * 2 - 1) * HalfHeight, 1);
            return new Ray(transform.position, transform.rotation * local);
        }

        /// <summary>
        /// The screen point in pixels from the bottom left, and the depth in front of the camera.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / (local.z * HalfHeight * Aspect) + 1) / 2 * Screen.width, (local.y / (local.z * HalfHeight) + 1) / 2 * Screen.height, local.z);
        }
    }
}
