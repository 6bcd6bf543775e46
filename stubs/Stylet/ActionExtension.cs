// Stand-in for Stylet's {s:Action} markup extension (Stylet.Xaml): a command that calls the named method of
// the DataContext of the element it is set on, with the element's CommandParameter when the method takes one.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;

namespace Stylet.Xaml
{
    [MarkupExtensionReturnType(typeof(ICommand))]
    public class ActionExtension : MarkupExtension
    {
        public ActionExtension(string method)
        {
            Method = method;
        }

        public string Method { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            // Inside a template the element is not there yet: asked again when the template is applied
            if (!(target?.TargetObject is FrameworkElement element))
            {
                return this;
            }
            return new CommandAction(element, Method);
        }
    }

    public class CommandAction : ICommand
    {
        private readonly FrameworkElement element;
        private readonly string method;

        public CommandAction(FrameworkElement element, string method)
        {
            this.element = element;
            this.method = method;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            object target = element?.DataContext;
            // A method hidden by one of the same name in a derived class: the derived one
            var info = target?.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length <= 1)
                .OrderByDescending(m => Depth(m.DeclaringType)).FirstOrDefault();
            if (info == null)
            {
                throw new InvalidOperationException("No method " + method + " on " + target);
            }
            info.Invoke(target, info.GetParameters().Length == 0 ? null : new[] { parameter });
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }
            return depth;
        }
    }
}
