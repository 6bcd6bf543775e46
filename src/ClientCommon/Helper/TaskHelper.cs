using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ClientCommon.Helper
{
    /// <summary>
    /// 同步等待任务：未启动的任务在当前线程上运行，其中 async 委托的后续也在当前线程上运行，直到全部完成
    /// </summary>
    public static class TaskHelper
    {
        public static void WaitFor(Task task)
        {
            // A task that has already started is simply waited on, without the custom context.
            if (task.Status != TaskStatus.Created)
            {
                task.Wait();
                return;
            }
            var previous = SynchronizationContext.Current;
            var context = new WaitContext();
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                // This extra count lets a plain, non-async delegate bring the counter to zero.
                // Without it the queue would never close and Run would block forever.
                context.OperationStarted();
                task.RunSynchronously();
                context.OperationCompleted();
                // Run drains the posted continuations until the async delegate signals completion.
                // An exception from the delegate arrives as a posted callback and leaves WaitFor
                // here.
                context.Run();
            }
            finally
            {
                // Restored even on failure, so later awaits on this thread do not post into a
                // closed queue.
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        /// <summary>
        /// 记录进行中的 async 委托，执行投递给它的后续
        /// </summary>
        private class WaitContext : SynchronizationContext
        {
            private readonly BlockingCollection<KeyValuePair<SendOrPostCallback, object>> queue = new BlockingCollection<KeyValuePair<SendOrPostCallback, object>>();
            private int operations;

            public override void Post(SendOrPostCallback d, object state)
            {
                queue.Add(new KeyValuePair<SendOrPostCallback, object>(d, state));
            }

            public override void OperationStarted()
            {
                Interlocked.Increment(ref operations);
            }

            public override void OperationCompleted()
            {
                // Reaching zero closes the queue, so Run stops once its remaining items are
                // handled.
                if (Interlocked.Decrement(ref operations) == 0)
                {
                    queue.CompleteAdding();
                }
            }

            public void Run()
            {
                foreach (var item in queue.GetConsumingEnumerable())
                {
                    item.Key(item.Value);
                }
            }
        }
    }
}
