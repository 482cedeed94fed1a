// Stand-in for the engine's UI, scene, navigation, event and ads modules: only what the game
// scripts and the host program call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    /// <summary>
    /// The host's scene wires onClick, and its click command presses the button.
    /// </summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void Invoke()
        {
            calls.ForEach(call => call());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are built in code by the host, which registers a builder for each name.
    /// </summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;

        public static void Register(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// At the end of the frame every object but the DontDestroyOnLoad ones goes, and the
        /// scene is built; its active scripts then get Awake and OnEnable.
        /// </summary>
        public static void LoadScene(string name)
        {
            pending = name;
        }

        internal static void LoadPending()
        {
            string name = pending;
            pending = null;
            if (name == null)
            {
                return;
            }
            if (!scenes.TryGetValue(name, out Action build))
            {
                Console.WriteLine($"Scene '{name}' couldn't be loaded: it is not registered");
                return;
            }
            GameObject.all.Where(g => g.transform.parent is null && !Object.kept.Contains(g)).ToList().ForEach(GameObject.DestroyNow);
            int first = GameObject.all.Count;
            build();
            foreach (GameObject root in GameObject.all.Skip(first).Where(g => g.transform.parent is null).ToList())
            {
                if (root.activeInHierarchy)
                {
                    GameObject.Activate(root);
                }
            }
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// There is no nav mesh: the agent moves its object straight toward the destination, over
    /// the ground, turning to face where it goes.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        bool hasPath;
        Vector3 target;

        public Vector3 destination
        {
            get => target;
            set
            {
                target = value;
                hasPath = true;
            }
        }

        internal void Move(float deltaTime)
        {
            Vector3 way = target - transform.position;
            way.y = 0;
            if (!enabled || !hasPath || way.magnitude < 1e-3f)
            {
                return;
            }
            transform.rotation = Quaternion.LookRotation(way);
            transform.position += way.normalized * Math.Min(speed * deltaTime, way.magnitude);
        }
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>
    /// How a shown ad ended; here every ad is watched to the end.
    /// </summary>
    public enum ShowResult
    {
        Finished,
    }
}
