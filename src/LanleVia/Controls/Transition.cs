/*
 * Defines a content control with two dependency properties, a show flag and a transition kind, so
 * bindings and styles can set them. Its static constructor registers both and keys the default
 * style to Transition. A small event-args type carries one untyped value.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace LanleVia.Controls
{
    /// <summary>
    /// Holds one value of any type, which can be replaced after construction.
    /// </summary>
    public class TrackEventArgs : EventArgs
    {
        public TrackEventArgs(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    /// <summary>
    /// 过渡效果
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        /// 淡入淡出
        /// </summary>
        Fade
    }

    public class Transition : ContentControl
    {
        public static readonly DependencyProperty IsShowProperty;

        public static readonly DependencyProperty TypeProperty;

        static Transition()
        {
            // Without this, the control would take the ContentControl style rather than one keyed
            // to Transition.
            DefaultStyleKeyProperty.OverrideMetadata(typeof (Transition), new FrameworkPropertyMetadata(typeof (Transition)));
            // IsShow starts false.
            IsShowProperty = DependencyProperty.Register("IsShow", typeof (bool), typeof (Transition), new PropertyMetadata(false));
            // Fade is both the default and the enum's only member.
            TypeProperty = DependencyProperty.Register("Type", typeof (TransitionType), typeof (Transition), new PropertyMetadata(TransitionType.Fade));
        }

        public bool IsShow
        {
            // Reads through the dependency property, so values from bindings and styles are
            // returned.
            get { return (bool) GetValue(IsShowProperty); }
            set { SetValue(IsShowProperty, value); }
        }

        public TransitionType Type
        {
            get { return (TransitionType) GetValue(TypeProperty); }
            set { SetValue(TypeProperty, value); }
        }
    }
}
