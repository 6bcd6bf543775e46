using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanleVia.JsEvent
{
    public partial class JsRecordEvent
    {
        /// <summary>
        /// 整理给页面的 JSON：日期写成 yyyy-MM-dd HH:mm:ss
        /// </summary>
        private static string JsonFormat(string json)
        {
            // Parsing and then re-serialising rewrites every value Json.NET read as a date into
            // this format. Other values are unchanged.
            var token = JToken.Parse(json);
            return JsonConvert.SerializeObject(token, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" });
        }

        /// <summary>
        /// 在记录页面按模板绘制一个大题：method(模板, 名字, 大题编号, html, 各题的数据)
        /// </summary>
        private void ExecuteJsPatterns(string classpath, string name, string uniqueCode, string html, string method, Action<List<object>> fill)
        {
            var values = new List<object>();
            fill(values);
            // Each argument is serialised as JSON, so strings arrive quoted and escaped. For
            // example: draw("tpl", "n", "3", "<p/>", [1,2]).
            form.crBrowser.RunJS(method + "(" + string.Join(", ", new object[] { classpath, name, uniqueCode, html, values }.Select(JsonConvert.SerializeObject)) + ")");
        }
    }
}
