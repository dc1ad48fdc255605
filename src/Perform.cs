/*
 * Lets code on other threads queue delegates that Update later runs on Unity's main thread, using
 * one static queue guarded by one static lock.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public delegate void Task();   // 主线程上执行的任务

public class Perform : MonoBehaviour
{
    private static Queue<Task> TaskQueue = new Queue<Task>();   // 任务队列
    private static object _queueLock = new object(); // 任务队列使用到的锁
    void Update()
    {
        lock (_queueLock) // 上锁
        {
            // Only one task runs per frame, so a backlog of five tasks takes five frames to drain.
            if (TaskQueue.Count > 0) // 如果任务队列里有需要执行的方法，那么就执行
            {
                Task t = TaskQueue.Dequeue();
                t();
            }
        }
    }

    /// <summary>
    /// 此方法用于收到非主线程请求时预约一个入口方法
    /// 然后在Update中执行
    /// </summary>
    public static void OnMainThread(Task newTask)
    {
        lock (_queueLock) // 上锁
        {
            // At most 100 tasks wait at once; requests made while the queue is full are dropped
            // without notice.
            if (TaskQueue.Count < 100)
            {
                TaskQueue.Enqueue(newTask);
            }
        }
    }
}
