// Stand-in for the UnityThreadHelper package: CreateThread runs work on a background thread, and
// Dispatcher.Dispatch queues a callback for the main thread, run when the host calls UnityThreadHelper.Pump() each frame.
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

public static class UnityThreadHelper
{
    static readonly UnityThreading.Dispatcher s_Dispatcher = new UnityThreading.Dispatcher();

    public static UnityThreading.Dispatcher Dispatcher
    {
        get { return s_Dispatcher; }
    }

    public static Thread CreateThread(Action action)
    {
        Thread thread = new Thread(() =>
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return thread;
    }

    // Called by the host's frame loop on the main thread, once a frame.
    public static void Pump()
    {
        s_Dispatcher.ProcessTasks();
    }
}

namespace UnityThreading
{
    public class Dispatcher
    {
        readonly Queue<Action> m_Tasks = new Queue<Action>();

        public void Dispatch(Action action)
        {
            lock (m_Tasks)
            {
                m_Tasks.Enqueue(action);
            }
        }

        internal void ProcessTasks()
        {
            Action[] actions;
            lock (m_Tasks)
            {
                actions = m_Tasks.ToArray();
                m_Tasks.Clear();
            }
            foreach (Action action in actions)
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }
}
