using System;
using System.Threading;
using System.Threading.Tasks;

namespace LanleVia.Service
{
    /// <summary>
    /// 后台工作：Start 在线程池上执行工作，结果回到开始时的界面线程交给 SuccessExit
    /// </summary>
    public class AsyncWork<T>
    {
        private readonly Func<AsyncWork<T>, T> work;
        private Action<AsyncWorkResult<T>> successExit;

        public AsyncWork(Func<AsyncWork<T>, T> work)
        {
            this.work = work;
        }

        public AsyncWork<T> SuccessExit(Action<AsyncWorkResult<T>> exit)
        {
            // Returns this so it can be chained before Start.
            successExit = exit;
            return this;
        }

        public void Start()
        {
            // The caller's context is captured. Without a UI context, a plain
            // SynchronizationContext posts to the thread pool.
            var context = SynchronizationContext.Current ?? new SynchronizationContext();
            Task.Run(() =>
            {
                var result = new AsyncWorkResult<T>();
                try
                {
                    result.data = work(this);
                    // A null result counts as failure. For a value type T, data is never null, so
                    // it always succeeds.
                    result.isSecceed = result.data != null;
                    result.msg = result.isSecceed ? "" : "请求失败，请稍后再试";
                }
                catch (Exception ex)
                {
                    // isSecceed stays false and data stays default; only the message is kept.
                    result.msg = ex.Message;
                }
                // SuccessExit also runs on failure. It is read when the post runs, so set it
                // before Start.
                context.Post(state => successExit?.Invoke(result), null);
            });
        }
    }

    /// <summary>
    /// 工作结果：isSecceed 成功时 data 为所得数据，否则 msg 为原因
    /// </summary>
    public class AsyncWorkResult<T>
    {
        public bool isSecceed;
        public T data;
        public string msg;
    }
}
