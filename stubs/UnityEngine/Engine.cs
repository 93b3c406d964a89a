// Stand-in for the Unity engine's player loop (not Unity's API): the one frame-loop entry that the example
// and the tests drive, calling the scripts' methods by name as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Job> jobs = new List<Job>();

        internal class Job
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator routine;
            public float at, rate;
        }

        /// <summary>One frame: advances the clock, calls Start once then Update on each active object's
        /// scripts, then runs the Invokes and coroutines that are due.</summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            Time.time += seconds;
            var behaviours = scene.Where(obj => obj.activeSelf).SelectMany(obj => obj.components)
                .OfType<MonoBehaviour>().ToList();
            foreach (var behaviour in behaviours.Where(b => !b.started).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours)
                Call(behaviour, "Update");
            for (Job due; (due = jobs.Where(job => job.at <= Time.time).OrderBy(job => job.at).FirstOrDefault()) != null;)
            {
                if (due.routine != null)
                {
                    jobs.Remove(due);
                    Resume(due);
                    continue;
                }
                if (due.rate > 0f)
                    due.at += due.rate;
                else
                    jobs.Remove(due);
                Call(due.owner, due.name);
            }
        }

        /// <summary>A fresh scene at time 0.</summary>
        public static void Reset()
        {
            scene.Clear();
            jobs.Clear();
            Time.time = 0f;
        }

        internal static void Call(object target, string method)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }

        /// <summary>Runs a coroutine to its next yield; only WaitForSeconds is waited on.</summary>
        internal static void Resume(Job job)
        {
            try
            {
                if (!job.routine.MoveNext())
                    return;
                job.at = Time.time + ((WaitForSeconds)job.routine.Current).seconds;
                jobs.Add(job);
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
