// Stand-in for the UnityMainThreadDispatcher helper: queued coroutines start on its next Update.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    static UnityMainThreadDispatcher instance;
    readonly Queue<Action> queue = new Queue<Action>();

    // Made on first use (kept across scenes) when no scene holds one.
    public static UnityMainThreadDispatcher Instance()
    {
        if (instance == null)
        {
            GameObject go = new GameObject("UnityMainThreadDispatcher");
            instance = go.AddComponent<UnityMainThreadDispatcher>();
            DontDestroyOnLoad(go);
        }
        return instance;
    }

    public void Enqueue(IEnumerator action)
    {
        lock (queue)
        {
            queue.Enqueue(() => StartCoroutine(action));
        }
    }

    void Update()
    {
        lock (queue)
        {
            while (queue.Count > 0) queue.Dequeue()();
        }
    }
}
