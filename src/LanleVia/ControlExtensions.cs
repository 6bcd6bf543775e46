using System;
using System.Windows.Forms;

namespace LanleVia
{
    public static class ControlExtensions
    {

        #region 处理UI线程访问冲突

        /// <summary>
        /// Executes the given action on the UI thread if the executing thread is not the UI thread.
        /// </summary>
        public static void InvokeOnUiThreadIfRequired(this Control control, Action action,bool isAsync=true)
        {
            //If the thread that is calling this method is the thread that the control was created on, 
            //then it can safely manipulate the control
            if (control.InvokeRequired)
            {
                //If not, we need to do a thread-safe operation by invoking the given action on 
                //the correct thread.
                if (isAsync)
                {
                    // BeginInvoke returns at once, so the action may not have run when this method
                    // returns.
                    control.BeginInvoke(action);
                }
                else
                {
                    // Invoke blocks until the UI thread runs the action, so it deadlocks if the UI
                    // thread is waiting on this thread.
                    control.Invoke(action);
                }
                
            }
            else
            {
                action();
            }
        }

        #endregion

    }
}
