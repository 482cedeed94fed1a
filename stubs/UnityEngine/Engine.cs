// Stand-in for the engine's player loop: frames, coroutines, timed destroys and scene loads.
// Only this stand-in has the Engine class; the host program and the tests drive the frames
// through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public bool realtime, stopped;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(GameObject target, double due)> doomed = new List<(GameObject, double)>();
        static double gameTime, realTime;
        static string lastError;

        /// <summary>
        /// One frame of the given length: Start for new scripts, physics, FixedUpdate, Update, the
        /// coroutines, the destroys that are due, then a pending scene load.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;
            realTime += seconds;
            foreach (MonoBehaviour script in GameObject.Active<MonoBehaviour>().Where(s => s.live && s.enabled && !s.started))
            {
                script.started = true;
                script.Send("Start");
            }
            Physics.Step(Time.deltaTime);
            Send("FixedUpdate");
            Send("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.stopped || routine.frame < Time.frameCount && (routine.realtime ? realTime : gameTime) >= routine.resumeAt - 1e-6)
                {
                    Advance(routine);
                }
            }
            foreach (var entry in doomed.Where(d => d.due <= gameTime + 1e-6).ToList())
            {
                doomed.Remove(entry);
                GameObject.DestroyNow(entry.target);
            }
            SceneManager.LoadPending();
        }

        /// <summary>
        /// Runs frames of 1/60 s for the given number of seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            for (long i = (long)Math.Round(seconds * 60); i > 0; i--)
            {
                Step(1 / 60f);
            }
        }

        /// <summary>
        /// Clears every object, routine and saved value, so that a run starts as a fresh one.
        /// </summary>
        public static void Reset()
        {
            GameObject.all.Where(g => g.transform.parent is null).ToList().ForEach(GameObject.DestroyNow);
            routines.Clear();
            doomed.Clear();
            lastError = null;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour script in GameObject.Active<MonoBehaviour>())
            {
                if (script.live && script.enabled && script.started)
                {
                    script.Send(message);
                }
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        /// <summary>
        /// Runs one step of the routine, unless its object was switched off or destroyed; a step
        /// that is running when that happens finishes.
        /// </summary>
        static void Advance(Routine routine)
        {
            bool more = false;
            try
            {
                more = !routine.stopped && routine.body.MoveNext();
            }
            catch (Exception e)
            {
                Report(routine.owner.GetType().Name, e);
            }
            if (!more || routine.stopped)
            {
                routines.Remove(routine);
                return;
            }
            object wait = routine.body.Current;
            routine.frame = Time.frameCount;
            routine.realtime = wait is WaitForSecondsRealtime;
            routine.resumeAt = wait is WaitForSeconds scaled ? gameTime + scaled.seconds
                : wait is WaitForSecondsRealtime real ? realTime + real.seconds : 0;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            routines.Where(r => r.owner == owner).ToList().ForEach(r => r.stopped = true);
        }

        internal static void DestroyLater(GameObject target, float delay)
        {
            doomed.Add((target, gameTime + delay));
        }

        /// <summary>
        /// Prints an exception from a script once, not again each frame while it repeats.
        /// </summary>
        internal static void Report(string where, Exception e)
        {
            string text = $"{e.GetType().Name} in {where}: {e.Message}";
            if (text != lastError)
            {
                Console.WriteLine(text);
            }
            lastError = text;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
        internal static int frameCount;
    }

    /// <summary>
    /// Waits that much game time, so it does not run out while the time scale is 0.
    /// </summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Waits that much frame time, whatever the time scale.
    /// </summary>
    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float time)
        {
            this.seconds = time;
        }
    }
}
