// Stand-in for the Unity engine: the player loop, time and the waits of coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
            public bool stopped;
        }

        internal class Call
        {
            public MonoBehaviour owner;
            public string name;
            public double due;
            public float repeat;
        }

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static List<Routine> routines = new List<Routine>();
        internal static List<Call> invokes = new List<Call>();
        private static int frame;

        // Кадры за указанное время, 60 в секунду
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds * 60); i++)
            {
                frame++;
                Time.unscaledDeltaTime = 1f / 60;
                Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
                Time.now += Time.deltaTime;
                Time.realtime += Time.unscaledDeltaTime;
                behaviours.RemoveAll(b => b.destroyed);

                foreach (MonoBehaviour behaviour in behaviours.ToList())
                {
                    if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.started = true;
                        behaviour.Send("Start");
                    }
                }
                foreach (MonoBehaviour behaviour in behaviours.ToList())
                {
                    if (behaviour.started && behaviour.gameObject.activeInHierarchy)
                    {
                        // Only Start and Update reach scripts in this loop, while Unity also sends
                        // FixedUpdate and LateUpdate.
                        behaviour.Send("Update");
                    }
                }

                invokes.RemoveAll(c => c.owner.destroyed);
                foreach (Call call in invokes.Where(c => c.due <= Time.now + 1e-6).ToList())
                {
                    if (call.repeat > 0)
                    {
                        call.due += call.repeat;
                    }
                    else
                    {
                        invokes.Remove(call);
                    }
                    call.owner.Send(call.name);
                }

                StopInactive();
                foreach (Routine routine in routines.ToList())
                {
                    if (!routine.stopped && routine.frame < frame && routine.resumeAt <= Time.now + 1e-6)
                    {
                        Step(routine);
                    }
                }
            }
        }

        internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, name = name, body = body };
            routines.Add(routine);
            Step(routine);
        }

        internal static void StopInactive()
        {
            routines.ForEach(r => r.stopped |= !r.owner.gameObject.activeInHierarchy);
            routines.RemoveAll(r => r.stopped);
        }

        // До следующего yield
        private static void Step(Routine routine)
        {
            routine.frame = frame;
            if (!routine.body.MoveNext())
            {
                routine.stopped = true;
                return;
            }
            // Only WaitForSeconds delays a routine here; WaitForEndOfFrame, WaitForFixedUpdate or
            // a nested coroutine resume it on the next frame, unlike Unity, which waits for the
            // end of the frame, the physics step or the nested coroutine.
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? 0 : Time.now + wait.seconds;
        }
    }

    public static class Time
    {
        internal static double now;
        internal static double realtime;

        public static float timeScale = 1;

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float time
        {
            get { return (float)now; }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public class WaitForFixedUpdate
    {
    }
}
