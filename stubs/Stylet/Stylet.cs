// Stand-in for Stylet (the MVVM framework for WPF), which no registry serves here. Only what the program
// uses: view models derive from Screen and raise PropertyChanged through SetAndNotify and
// NotifyOfPropertyChange; IoC.Get builds a view model and lets the caller set it up; {s:Action Name}
// (Stylet.Xaml) lets a view's control call a method of its DataContext.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Stylet
{
    public abstract class PropertyChangedBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyOfPropertyChange([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void NotifyOfPropertyChange<TProperty>(Expression<Func<TProperty>> property)
        {
            NotifyOfPropertyChange(((MemberExpression)property.Body).Member.Name);
        }

        /// <summary>Sets the field and raises PropertyChanged when the value differs; true if it did.</summary>
        protected virtual bool SetAndNotify<T>(ref T field, T value, [CallerMemberName] string propertyName = "")
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            NotifyOfPropertyChange(propertyName);
            return true;
        }
    }

    public class Screen : PropertyChangedBase
    {
        /// <summary>The owner of this screen (a conductor or parent view model), set by whoever holds it.</summary>
        public object Parent { get; set; }
    }

    public static class IoC
    {
        /// <summary>A new instance of T, set up by init before it is returned.</summary>
        public static T Get<T>(Action<T> init)
        {
            T instance = Activator.CreateInstance<T>();
            init?.Invoke(instance);
            return instance;
        }
    }
}
