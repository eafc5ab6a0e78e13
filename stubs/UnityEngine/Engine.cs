// Stand-in for the Unity engine's player loop: frames of 1/60 s that run the scripts' Start,
// Update and coroutines, scene loads, the messages found by reflection, and the engine's reports
// (sound played, ad shown, scene loaded, ...) on standard error.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        static int frame;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>
        /// One frame: pending Starts, then Updates of live, enabled scripts in the order they were
        /// added, then coroutines, then a pending scene load.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (Runs(behaviour) && !behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (Runs(behaviour) && behaviour.started) Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (!coroutines.Contains(coroutine)) continue;
                if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy) coroutines.Remove(coroutine);
                else if (frame >= coroutine.wake_frame && Time.time >= coroutine.wake_time) Step(coroutine);
            }
            SceneManager.Load_Pending();
        }

        /// <summary>A fresh start: every object destroyed, kept ones too, and PlayerPrefs read again.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Destroy(go);
            coroutines.Clear();
            SceneManager.LoadScene(null);
            Time.time = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.Reload();
        }

        internal static void Report(string what) { Console.Error.WriteLine(what); }

        static bool Runs(MonoBehaviour behaviour)
        {
            return !behaviour.destroyed && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        /// <summary>Awake for each script that has become live, once.</summary>
        internal static void Wake()
        {
            if (building) return;
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.awoken && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake");
                }
            }
        }

        /// <summary>Calls a message whatever its access; an exception is reported, as the engine logs it.</summary>
        internal static void Call(MonoBehaviour behaviour, string name, object argument = null)
        {
            (Type, string) key = (behaviour.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[key] = method;
            }
            try
            {
                method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                Report("exception in " + key + ": " + e.InnerException);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (!(obj is GameObject go)) return;
            foreach (Component component in go.components)
            {
                if (component is MonoBehaviour behaviour && behaviour.awoken) Call(behaviour, "OnDestroy");
                component.destroyed = true;
            }
            objects.Remove(go);
            behaviours.RemoveAll(behaviour => behaviour.destroyed);
            foreach (GameObject child in objects.ToArray())
            {
                if (ReferenceEquals(child.transform.parent, go.transform)) Destroy(child);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        /// <summary>Runs to the next yield: WaitForSeconds waits in game time, anything else a frame.</summary>
        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wake_frame = frame + 1;
            coroutine.wake_time = coroutine.routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }
    }
}
