/*
 * Plain data holders for a call outcome: a success flag and a message, with Result<T> adding a
 * typed Data payload; neither class assigns values itself, so they stay false and null until a
 * caller or deserializer sets them.
 */
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace Common
{
    /// <summary>
    /// 返回结果。
    /// </summary>
    public class Result
    {
        private bool _IsSuccess;

        /// <summary>
        /// 调用是否成功。
        /// </summary>
        public bool IsSuccess { get => _IsSuccess; set => _IsSuccess = value; }
        private string _Msg;

        /// <summary>
        /// 返回给客户的信息。
        /// </summary>
        public string Msg { get => _Msg; set => _Msg = value; }
    }

    /// <summary>
    /// Stands apart from Result rather than deriving from it.
    /// </summary>
    public class Result<T>
    {
        private bool _IsSuccess;

        /// <summary>
        /// 调用是否成功。
        /// </summary>
        public bool IsSuccess { get => _IsSuccess; set => _IsSuccess = value; }
        private string _Msg;
        private T _Data;

        /// <summary>
        /// 返回给客户的信息。
        /// </summary>
        public string Msg { get => _Msg; set => _Msg = value; }

        /// <summary>
        /// 返回数据。
        /// </summary>
        public T Data { get => _Data; set => _Data = value; }
    }
}
