using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Microsoft.CSharp.RuntimeBinder;
using System.Text;
using System.Windows.Forms;
namespace Common
{
    public static class ExpansionHelper
    {
        /// <summary>
        /// 判断字符是否是NUll或空字符
        /// </summary>
        public static bool _IsNullOrEmpty(this string str)
        {
            return String.IsNullOrEmpty(str);
        }

        /// <summary>
        /// 去掉“/”
        /// </summary>
        public static string _Path(this string path)
        {
            return path == "/" ? "" : path.EndsWith("/") ? path.Substring(0, path.Length - 1) : path;
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        public static string _FormatStr(this string str, params object[] args)
        {
            return string.Format(str, args);
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        public static string _FormatStr1(this string str, object arg0)
        {
            return string.Format(str, arg0);
        }

        /// <summary>
        /// 格式化字符串
        /// </summary>
        public static string _FormatStr2(this string str, object arg0, object arg1)
        {
            return string.Format(str, arg0, arg1);
        }

        /// <summary>
        /// 字符串写入到文件
        /// </summary>
        /// <param name="filepath">文件路径</param>
        /// <param name="context">写入内容</param>
        /// <param name="append">是否创向文件里面追加 true表示追加 false表示全新写入</param>
        /// <param name="isgb2312">是否使用gb2312编码 true表示gb2312 false表示utf-8</param>
        public static void _WriteFile(this string filepath, string context, bool append, bool isgb2312)
        {
            Encoding byEncode = isgb2312 ? Encoding.GetEncoding("gb2312") : Encoding.UTF8;

            byte[] info = byEncode.GetBytes(context);//向字节数组添加 当前段落内容
            Stream put;

            //关键：下面的写法，如果原文件不存在，则会自动创建
            put = new FileStream(filepath, append ? FileMode.Append : FileMode.Create); //删掉原来的内容
            
            if(info.Length > 0)
                put.Write(info, 0, info.Length);//写入文件
            put.Flush();
            put.Close();
        }

        /// <summary>
        /// 命令链操作
        /// </summary>
        public static T Do<T>(this T t, Action<T> action)
        {
            if (action != null)
            {
                action(t);
            }
            return t;
        }

        /// <summary>
        /// object转字符串 null返回空字符串
        /// </summary>
        public static string _ToString(this object str)
        {
            return str == null ? "" : str.ToString();
        }

        public static bool IsPropertyExist(object data, string propertyname)
        {
            if (data.GetType().Name == "DataRowVaue")
            {
                var dt = ((dynamic)data).value;
                if (dt != null)
                {
                    IDictionary<string, object> table = dt;
                    if (table.ContainsKey(propertyname))
                    {
                        return true;
                    }
                }

                return false;
            }

            if (!propertyname._ToString().ToLower().Contains("repl"))
                return true;
            if (!data.GetType().Name.ToLower().Contains("<>f__anonymoustype"))
                return true;
            return (bool)data.GetType().GetProperty("repl").GetValue(data);
        }
    }
}
