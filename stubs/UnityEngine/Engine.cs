// Stand-in for the Unity engine's player loop: the host plays one frame with Frame and empties the
// scene with Reset. There is no physics step and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// The live objects of the scene, prefabs included; the host finds what it needs here.
        /// </summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<Object> destroyed = new HashSet<Object>();
        static readonly HashSet<Component> started = new HashSet<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Action> nextFrame = new List<Action>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        /// <summary>
        /// Answers what was left for this frame, runs Awake and Start of the objects that are new
        /// and active, Update of the active ones, advances coroutines, then calls OnDestroy of
        /// what Destroy marked and removes it.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            // Coroutines started in this frame wait for the next one.
            Routine[] running = routines.ToArray();
            List<Action> answers = nextFrame;
            nextFrame = new List<Action>();
            foreach (Action answer in answers)
                answer();

            var live = new List<Component>();
            foreach (GameObject obj in objects.ToArray())
                if (obj.activeSelf)
                    live.AddRange(obj.components);
            List<Component> fresh = live.FindAll(component => started.Add(component));
            foreach (Component component in fresh)
                Call(component, "Awake");
            foreach (Component component in fresh)
                if (Call(component, "Start") is IEnumerator routine)
                    StartCoroutine((MonoBehaviour)component, routine);
            foreach (Component component in live)
                if (component.gameObject.activeSelf)
                    Call(component, "Update");

            foreach (Routine routine in running)
                if (routine.wait <= 0 || (routine.wait -= deltaTime) <= 0)
                    Step(routine);

            foreach (GameObject obj in objects)
                if (destroyed.Contains(obj))
                    foreach (Component component in obj.components)
                        if (started.Contains(component))
                            Call(component, "OnDestroy");
            routines.RemoveAll(routine => destroyed.Contains(routine.owner.gameObject));
            objects.RemoveAll(obj => destroyed.Contains(obj));
            destroyed.Clear();
        }

        public static void Reset()
        {
            objects.Clear();
            destroyed.Clear();
            started.Clear();
            routines.Clear();
            nextFrame.Clear();
            Input.touches = new Touch[0];
            Input.mouseButton = false;
            // The ad SDK's singleton lives as long as the app does.
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
        }

        /// <summary>
        /// Leaves an answer, such as an ad load's, for the start of the next frame.
        /// </summary>
        internal static void NextFrame(Action answer)
        {
            nextFrame.Add(answer);
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            try
            {
                if (routine.steps.MoveNext())
                    routine.wait = routine.steps.Current is WaitForSeconds wait ? wait.seconds : 0;
                else
                    routines.Remove(routine);
            }
            catch (Exception e)
            {
                routines.Remove(routine);
                Report(e, routine.owner, "coroutine");
            }
        }

        /// <summary>
        /// Calls a message by name, public or private; an exception is written to stderr as the
        /// engine's console would, and the frame goes on.
        /// </summary>
        internal static object Call(Component target, string methodName, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return method == null ? null : method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, target, methodName);
                return null;
            }
        }

        static void Report(Exception e, Component target, string methodName)
        {
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n  at " + target.GetType().Name + "." + methodName);
        }
    }
}
