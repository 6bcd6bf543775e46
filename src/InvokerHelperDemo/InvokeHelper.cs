/*
 * Reads or writes a property, or calls a public method, through reflection on a WinForms control
 * from any thread. Each public method checks InvokeRequired and, if set, re-enters itself through
 * control.Invoke so the reflection runs on the control's UI thread. The Get/Set overloads taking
 * noncontrol access a property of another object on the thread that owns the given control; the
 * shorter overloads pass the control as both. Name lookups ignore case and cover only public
 * instance members.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace InvokerHelperDemo
{
    public class InvokeHelper
    {
        static PropertyInfo GetPropertyInfo(object control, object noncontrol, object propertyName)
        {
            // Throws when no matching property exists, so Get and Set fail with this exception
            // instead of a null reference.
            PropertyInfo property = noncontrol.GetType().GetProperty(propertyName.ToString(), BindingFlags.Default | BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.GetProperty | BindingFlags.Public);
            if (property == null)
            {
                throw new Exception("There was no property with specified name in the specified object or was not accessible.");
            }
            return property;
        }

        public static object Invoke(Control control, string methodName, params object[] args)
        {
            if (control.InvokeRequired)
            {
                // Invoke blocks until the delegate finishes on the UI thread, where the recursive
                // call sees InvokeRequired false and does the reflection; its result passes back
                // through Invoke.
                return control.Invoke((Func<object>)(() => Invoke(control, methodName, args)));
            }

            // GetMethod throws AmbiguousMatchException when several public methods share the name
            // ignoring case.
            MethodInfo method = control.GetType().GetMethod(methodName, BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);
            if (method == null)
            {
                throw new Exception("There was no method with specified name in the specified object or was not accessible.");
            }
            // args must match the method's parameters; exceptions thrown inside the method arrive
            // wrapped in TargetInvocationException.
            return method.Invoke(control, args);
        }

        public static object Get(Control control, string propertyName)
        {
            return Get(control, control, propertyName);
        }

        public static object Get(Control control, object noncontrol, string propertyName)
        {
            if (control.InvokeRequired)
            {
                return control.Invoke((Func<object>)(() => Get(control, noncontrol, propertyName)));
            }

            PropertyInfo property = GetPropertyInfo(control, noncontrol, propertyName);
            // The null index argument limits this to non-indexed properties.
            return property.GetValue(noncontrol, null);
        }

        public static void Set(Control control, string propertyName, object value)
        {
            Set(control, control, propertyName, value);
        }

        public static void Set(Control control, object noncontrol, string propertyName, object value)
        {
            if (control.InvokeRequired)
            {
                control.Invoke((Action)(() => Set(control, noncontrol, propertyName, value)));
                // Returning here keeps the calling thread from also setting the property off the
                // UI thread.
                return;
            }

            PropertyInfo property = GetPropertyInfo(control, noncontrol, propertyName);
            // value must be assignable to the property's type, or SetValue throws
            // ArgumentException.
            property.SetValue(noncontrol, value, null);
        }
    }
}
