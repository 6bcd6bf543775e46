using System.Collections.Generic;

namespace LanleVia.Common
{
    /// <summary>
    /// 界面文字，按键取值；没有的键返回键本身
    /// </summary>
    public class LanguageTool
    {
        private static readonly LanguageTool instance = new LanguageTool();

        private readonly Dictionary<string, string> values = new Dictionary<string, string>
        {
            { "MainWindow_Caption_Tip", "提示" }
        };

        public static LanguageTool GetIns()
        {
            return instance;
        }

        public string GetLangValue(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : key;
        }
    }
}
