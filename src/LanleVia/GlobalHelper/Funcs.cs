using System.Collections.Generic;

namespace LanleVia.GlobalHelper
{
	/// <summary>
	/// 全局键
	/// </summary>
	static class GlobalKeys
	{
		/// <summary>
		/// 界面语言（Chinese 为中文）
		/// </summary>
		public const string Language = "Language";
	}

	/// <summary>
	/// 全局键值：程序运行中共用的设置
	/// </summary>
	class GlobalKeyValues
	{
		/// <summary>
		/// Only Language is preset. GetValue returns null for any other key rather than throwing.
		/// </summary>
		private readonly Dictionary<string, string> values = new Dictionary<string, string> { { GlobalKeys.Language, "Chinese" } };

		public string GetValue(string key)
		{
			string value;
			return values.TryGetValue(key, out value) ? value : null;
		}
	}

	static class Funcs
	{
		/// <summary>
		/// One shared instance for the whole program.
		/// </summary>
		public static readonly GlobalKeyValues GlobalKeyValues = new GlobalKeyValues();
	}
}
