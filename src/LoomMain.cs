/*
 * Any thread enqueues into one static concurrent queue; each Update drains it on the frame thread
 * and also runs actions that are enqueued while it drains.
 */
using System;
using System.Collections.Concurrent;
using UnityEngine;

/// <summary>
/// 主线程调度：任意线程排队，Update 里在主线程执行
/// </summary>
public class LoomMain : MonoBehaviour
{
    private static readonly ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();

    public static void QueueOnMainThread(Action action)
    {
        actions.Enqueue(action);
    }

    void Update()
    {
        Action action;
        while (actions.TryDequeue(out action))
        {
            action();
        }
    }
}
