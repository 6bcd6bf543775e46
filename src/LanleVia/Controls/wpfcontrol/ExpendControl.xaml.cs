/*
 * Implements a collapsible panel with a header area and a content area, both driven by dependency
 * properties. Each change callback writes the new value straight onto a named element from the
 * XAML part of the class (HeaderGrid or ExpendContentGrid), so those elements must exist by the
 * time a value changes. Clicking the switch icon flips IsExExtend, which then reaches the content
 * grid through its callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.Controls.wpfcontrol
{
    public partial class ExpendControl : UserControl
    {
        public static readonly DependencyProperty ExpendHeaderProperty =
            DependencyProperty.Register(
                nameof(ExpendHeader),
                typeof(object),
                typeof(ExpendControl),
                new FrameworkPropertyMetadata(OnExpendHeaderChanged));

        public static readonly DependencyProperty ExpendContentProperty =
            DependencyProperty.Register(
                nameof(ExpendContent),
                typeof(object),
                typeof(ExpendControl),
                new FrameworkPropertyMetadata(OnExpendContentChanged));

        /// <summary>
        /// The default is false, but WPF runs the change callback only when the value actually
        /// changes. So this default never collapses ExpendContentGrid by itself, and the grid keeps
        /// its XAML visibility until the property is set to true.
        /// </summary>
        public static readonly DependencyProperty IsExExtendProperty =
            DependencyProperty.Register(
                nameof(IsExExtend),
                typeof(bool),
                typeof(ExpendControl),
                new FrameworkPropertyMetadata(false, OnIsExExtendPropertyChanged));

        /// <summary>
        /// The field name differs from the registered name, ExpendContentHeight, which is the name
        /// bindings and XAML resolve. Its default of 0.0 also fires no callback, so the grid height
        /// is left alone until a different value is set.
        /// </summary>
        public static readonly DependencyProperty ContentHeightProperty =
            DependencyProperty.Register(
                nameof(ExpendContentHeight),
                typeof(double),
                typeof(ExpendControl),
                new PropertyMetadata(0.0, OnContentHeightChanged));

        public static readonly DependencyProperty IsShowExpendHeadProperty =
            DependencyProperty.Register(
                nameof(IsShowExpendHead),
                typeof(bool),
                typeof(ExpendControl),
                new PropertyMetadata(true, OnIsShowExpendHeadChanged));

        public ExpendControl()
        {
            InitializeComponent();
        }

        public object ExpendHeader
        {
            get => GetValue(ExpendHeaderProperty);
            set => SetValue(ExpendHeaderProperty, value);
        }

        public static void OnExpendHeaderChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e) { }

        public object ExpendContent
        {
            get => GetValue(ExpendContentProperty);
            set => SetValue(ExpendContentProperty, value);
        }

        public static void OnExpendContentChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e) { }

        public bool IsExExtend
        {
            get => (bool)GetValue(IsExExtendProperty);
            set => SetValue(IsExExtendProperty, value);
        }

        /// <summary>
        /// Collapsed rather than Hidden, so a closed content grid also gives up its layout space.
        /// </summary>
        public static void OnIsExExtendPropertyChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            ((ExpendControl)dependencyObject).ExpendContentGrid.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public double ExpendContentHeight
        {
            get => (double)GetValue(ContentHeightProperty);
            set => SetValue(ContentHeightProperty, value);
        }

        /// <summary>
        /// Copies the value onto the grid's Height. For example, 200.0 fixes the grid at 200
        /// device-independent units, and double.NaN returns it to automatic sizing.
        /// FrameworkElement itself rejects negative or infinite values when they are assigned.
        /// </summary>
        public static void OnContentHeightChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            ((ExpendControl)dependencyObject).ExpendContentGrid.Height = (double)e.NewValue;
        }

        public bool IsShowExpendHead
        {
            get => (bool)GetValue(IsShowExpendHeadProperty);
            set => SetValue(IsShowExpendHeadProperty, value);
        }

        /// <summary>
        /// Setting false collapses HeaderGrid and removes it from layout. The default of true runs
        /// no callback.
        /// </summary>
        public static void OnIsShowExpendHeadChanged(DependencyObject dependencyObject,
            DependencyPropertyChangedEventArgs e)
        {
            ((ExpendControl)dependencyObject).HeaderGrid.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        private void SwitchIconImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Goes through the property setter rather than touching the grid, so the change
            // callback updates visibility and anything observing IsExExtend sees the new state.
            IsExExtend = !IsExExtend;
        }
    }
}
