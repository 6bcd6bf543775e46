/*
 * Offers static logging entry points that hand their work to an asynchronously invoked delegate,
 * and a connectivity check that reports true on every call.
 */
using Newtonsoft.Json;
using System;
using System.Drawing.Imaging;
using System.Windows;
using static EvvaVik.Common.MainBase;
using System.Media;
using System.Drawing.Printing;

namespace EvvaVik.Common
{
    class LoggerHelper
    {
        #region 打印错误

        /// <summary>
        /// Shared by every WriteErrorLog call, but it is held only while the delegate is being
        /// queued, not while it runs, so the queued work itself is not serialized by it.
        /// </summary>
        private static object lockobject = new object();
        /// <summary>
        /// 打印错误日志
        /// </summary>
        /// <param name="content"></param>
        public  static void WriteErrorLog(object content)
        {
            lock (lockobject)
            {
                new Action(() =>
                {           

                }).BeginInvoke(e=>
                {
                       

                }, null);
            }
        }
        #endregion
        #region 打印调试日志
        private static object lockDebugerobject = new object();
        /// <summary>
        /// 打印调试日志
        /// </summary>
        /// <param name="content"></param>
        public   static void WriteDebuggerLog(object content)
        {
            // Unlike the error path, no lock is taken here; BeginInvoke returns at once and the
            // second lambda runs as the completion callback.
            new Action(() =>
            {
                    
            }).BeginInvoke((e) =>
            {
                  
            }, null);
        }
        #endregion
        #region 测试网络连接
        /// <summary>
        /// 测试网络连接
        /// </summary>
        /// <returns></returns>
        public static bool IsHasInternet()
        {
            return true;
        }
        #endregion
      
    }
}
