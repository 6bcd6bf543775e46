using System;
using System.Runtime.CompilerServices;

namespace Common.Model
{
    /// <summary>
    /// Enum utilities. GetEnumDic returns null, so callers must handle a missing dictionary.
    /// </summary>
    public class EnumHelper
    {
        /// <summary>
        /// 获取枚举项的描述说明
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public static string GetEnumDesc(Enum e)
        {
            var field = e.GetType().GetField(e.ToString());
            var attribute = field == null ? null : (System.ComponentModel.DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(System.ComponentModel.DescriptionAttribute));
            return attribute == null ? e.ToString() : attribute.Description;
        }

        /// <summary>
        /// 将一个枚举转换成键值对集合
        /// </summary>
        /// <param name="enumType">需要转换的枚举类型</param>
        /// <returns>以枚举描述为Key，枚举成员为Value的键值对集合</returns>
        public static System.Collections.Generic.Dictionary<string, string> GetEnumDic(Type enumType)
        {
            return null;
        }

        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        public enum DirName
        {
            RememberMe = 1,
            LoginAccount = 2,
            BrowseRecords = 3
        }

        /// <summary>
        /// Starts at 1 as well. An uninitialized field (0) is neither NoValidation nor
        /// NeedNetWorkValidation.
        /// </summary>
        public enum UserLoginValidationStatus
        {
            NoValidation = 1,
            NeedNetWorkValidation = 2
        }
    }
}
