namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// 按名读写对象的属性
    /// </summary>
    public static class CToolkit
    {
        /// <summary>
        /// obj must not be null, and name must be a public property of obj's runtime type.
        /// </summary>
        public static object GetProperty(object obj, string name)
        {
            return obj.GetType().GetProperty(name).GetValue(obj);
        }

        public static void SetProperty(object obj, string name, object value)
        {
            obj.GetType().GetProperty(name).SetValue(obj, value);
        }
    }
}
