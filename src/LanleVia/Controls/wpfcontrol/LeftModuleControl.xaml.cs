/*
 * A sidebar-style module entry that switches its icon and label colour between a normal and an
 * active look. Four dependency properties hold the two icons and two label brushes, and each of
 * their change callbacks calls ShowState; a fifth holds the label text, which its callback copies
 * straight into the label. The mouse enter and leave handlers and the IsActive setter update two
 * private flags and then call ShowState. ShowState picks the active look when either flag is true.
 * ModuleIamgeName and ModelLabel are elements declared in the XAML and created by
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// LeftModuleControl.xaml 的交互逻辑
    /// </summary>
    public partial class LeftModuleControl : UserControl
    {
        public LeftModuleControl()
        {
            // Creates ModuleIamgeName and ModelLabel, which ShowState and the text callback write
            // into.
            InitializeComponent();
        }

        /// <summary>
        /// 标准状态下的图标
        /// </summary>
        public static readonly DependencyProperty ModuleNormalImageProperty =
                DependencyProperty.Register("ModuleNormalImage",
                typeof(ImageSource), typeof(LeftModuleControl),
                new FrameworkPropertyMetadata(OnModuleNormalImageChanged));
        /// <summary>
        /// ModuleNormalImage 设置和获取 标准状态下的图标
        /// </summary>
        public ImageSource ModuleNormalImage
        {
            // Setting this through code, XAML or a binding fires OnModuleNormalImageChanged, which
            // reruns ShowState so a new icon shows at once while the control is in its normal
            // look.
            get => (ImageSource)GetValue(ModuleNormalImageProperty);
            set => SetValue(ModuleNormalImageProperty, value);
        }
        /// <summary>
        /// OnModuleNormalImageChanged
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnModuleNormalImageChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((LeftModuleControl)dependencyObject).ShowState();
        }

        /// <summary>
        /// 激活状态下的图标
        /// </summary>
        public static readonly DependencyProperty ModuleActiveImageProperty =
                DependencyProperty.Register("ModuleActiveImage",
                typeof(ImageSource), typeof(LeftModuleControl),
                new FrameworkPropertyMetadata(OnMModuleActiveImageChanged));
        /// <summary>
        /// ModuleActiveImage 设置和获取 激活状态下的图标
        /// </summary>
        public ImageSource ModuleActiveImage
        {
            // A change reruns ShowState, so the new icon appears immediately if the control is
            // active or hovered at that moment.
            get => (ImageSource)GetValue(ModuleActiveImageProperty);
            set => SetValue(ModuleActiveImageProperty, value);
        }
        /// <summary>
        /// OnMModuleActiveImageChanged
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnMModuleActiveImageChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((LeftModuleControl)dependencyObject).ShowState();
        }

        /// <summary>
        /// 标准状态下的文字颜色
        /// </summary>
        public static readonly DependencyProperty ModelLabelNormalForegroundProperty =
                DependencyProperty.Register("ModelLabelNormalForeground",
                typeof(SolidColorBrush), typeof(LeftModuleControl),
                new FrameworkPropertyMetadata(OnModelLabelNormalForegroundChanged));
        /// <summary>
        /// ModelLabelNormalForeground 设置和获取 标准状态下的文字颜色
        /// </summary>
        public SolidColorBrush ModelLabelNormalForeground
        {
            // Registered as SolidColorBrush, so only solid brushes fit; a change reruns ShowState
            // to repaint the label.
            get => (SolidColorBrush)GetValue(ModelLabelNormalForegroundProperty);
            set => SetValue(ModelLabelNormalForegroundProperty, value);
        }
        /// <summary>
        /// OnModelLabelNormalForegroundChanged
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnModelLabelNormalForegroundChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((LeftModuleControl)dependencyObject).ShowState();
        }

        /// <summary>
        /// 激活状态下的文字颜色
        /// </summary>
        public static readonly DependencyProperty ModelLabelActiveForegroundProperty =
                DependencyProperty.Register("ModelLabelActiveForeground",
                typeof(SolidColorBrush), typeof(LeftModuleControl),
                new FrameworkPropertyMetadata(OnModelLabelActiveForegroundChanged));
        /// <summary>
        /// ModelLabelActiveForeground 设置和获取 激活状态下的文字颜色
        /// </summary>
        public SolidColorBrush ModelLabelActiveForeground
        {
            // Registered as SolidColorBrush like the normal brush; a change reruns ShowState.
            get => (SolidColorBrush)GetValue(ModelLabelActiveForegroundProperty);
            set => SetValue(ModelLabelActiveForegroundProperty, value);
        }
        /// <summary>
        /// OnModelLabelActiveForegroundChanged
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnModelLabelActiveForegroundChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((LeftModuleControl)dependencyObject).ShowState();
        }

        /// <summary>
        /// 模块标签的文字
        /// </summary>
        public static readonly DependencyProperty ModelLabelTextProperty =
                DependencyProperty.Register("ModelLabelText",
                typeof(string), typeof(LeftModuleControl),
                new FrameworkPropertyMetadata(OnModelLabelTextChanged));
        /// <summary>
        /// ModelLabelText 设置和获取 模块标签的文字
        /// </summary>
        public string ModelLabelText
        {
            // Unlike the other properties, this one bypasses ShowState: its callback writes
            // e.NewValue straight into ModelLabel.Content, so setting null empties the label.
            get => (string)GetValue(ModelLabelTextProperty);
            set => SetValue(ModelLabelTextProperty, value);
        }
        /// <summary>
        /// OnModelLabelTextChanged
        /// </summary>
        /// <param name="dependencyObject"></param>
        /// <param name="e"></param>
        public static void OnModelLabelTextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ((LeftModuleControl)dependencyObject).ModelLabel.Content = e.NewValue;
        }

        /// <summary>
        /// Grid_MouseEnter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseEnter(object sender, MouseEventArgs e)
        {
            // The flag is set before ShowState so the recomputed look already counts the pointer;
            // hovering shows the active look even when IsActive is false.
            isMouseOver = true;
            ShowState();
        }

        /// <summary>
        /// Grid_MouseLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Grid_MouseLeave(object sender, MouseEventArgs e)
        {
            // Clearing the flag brings back the normal look only if IsActive is also false.
            isMouseOver = false;
            ShowState();
        }

        /// <summary>
        /// Kept separate from isActive so that leaving the grid does not clear the current-module
        /// state.
        /// </summary>
        private bool isMouseOver;
        private bool isActive;

        /// <summary>
        /// 是否为当前模块：当前模块和鼠标所在的模块显示激活状态的图标和文字颜色
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            // Every assignment repaints, even when the value is unchanged. IsActive is a plain CLR
            // property, not a dependency property, so it cannot be the target of a binding.
            set { isActive = value; ShowState(); }
        }

        private void ShowState()
        {
            // For example, isActive false and isMouseOver true give active true, so the active
            // icon and brush are used; only when both flags are false is the normal look chosen.
            bool active = isActive || isMouseOver;
            // An image property that was never set is null here and is assigned as is.
            ModuleIamgeName.Source = active ? ModuleActiveImage : ModuleNormalImage;
            ModelLabel.Foreground = active ? ModelLabelActiveForeground : ModelLabelNormalForeground;
        }
    }

}
