/*
 * Shows a course page where module tags in PnFieldTage choose which course list in PnPackages is
 * shown, beside an embedded Chromium browser that displays a course's document. Tags and package
 * panels are paired by position. Clicking a tag clears the other selection, toggles its own list
 * and hooks a size handler that sums the course rows into the list and browser heights. Clicking a
 * course loads its PDF, and each finished frame load sets the browser's height to the height the
 * page reports.
 */
using CefSharp;
using CefSharp.Internals;
using CefSharp.Wpf;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LanleVia.Controls.wpfcontrol
{
    /// <summary>
    /// CourseMainControl.xaml 的交互逻辑
    /// </summary>
    public partial class CourseMainControl : UserControl
    {
        public CourseMainControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads a fixed starting document when the browser's initialization state changes; for any
        /// other sender the cast gives null and the load is skipped.
        /// </summary>
        private void ChromiumWebBrowser_IsBrowserInitializedChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var chromiumWebBrowser = sender as ChromiumWebBrowser;
            chromiumWebBrowser?.Load("https://files.training.example/20201130/vUkBnNsl.pdf");
        }

        /// <summary>
        /// 长度，高度
        /// </summary>
        async private void ChromiumWebBrowser_FrameLoadEnd(object sender, FrameLoadEndEventArgs e)
        {
            var chromiumWebBrowser = sender as ChromiumWebBrowser;
            // The script measures the first element inside the page body, so if the body has no
            // children the script throws, Success is false and the height stays as it was.
            var response = await e.Frame.EvaluateScriptAsync("(function() { return document.body.children[0].getBoundingClientRect().height; })();", null);
            if (response.Success)
            {
                double height = Convert.ToDouble(response.Result);
                // CefSharp raises FrameLoadEnd off the WPF UI thread, so the height is set through
                // the browser's Dispatcher.
                chromiumWebBrowser.Dispatcher.Invoke(() => chromiumWebBrowser.Height = height);
            }

        }

        /// <summary>
        /// 模块事件
        /// </summary>
        private void ModuleMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            var module = sender as H_Coursewareware;
            if (module.IsSelected == false)
            {
                // Other tags are cleared only when the clicked tag is not already selected; e.g.
                // with tag 0 selected, clicking tag 2 deselects tag 0 and collapses package 0
                // before tag 2 is switched on.
                for (var index = 0; index < this.PnFieldTage.Children.Count; index++)
                {
                    var _item = this.PnFieldTage.Children[index] as H_Coursewareware;
                    if (_item.IsSelected == true)
                    {
                        _item.IsSelected = false;
                        for (var j = 0; j < this.PnPackages.Children.Count; j++)
                        {
                            if (j == index)
                            {
                                this.PnPackages.Children[j].Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }



            }
            // A second click on a selected tag deselects it, and its list is collapsed below.
            module.IsSelected = !module.IsSelected;
            // The panel is found by module.Index, while the clearing loop uses the tag's position,
            // so both reach the same panel only when Index equals that position.
            var sp = this.PnPackages.Children[module.Index] as StackPanel;
            if (sp.Visibility == Visibility.Collapsed)
            {
                sp.Visibility = Visibility.Visible;

                // The size handler is attached only while the panel is shown, so the layout pass
                // after it becomes visible runs the height sum.
                sp.SizeChanged += StackPanel_SizeChanged;

            }
            else if (sp.Visibility == Visibility.Visible)
            {
                sp.Visibility = Visibility.Collapsed;
                sp.SizeChanged -= StackPanel_SizeChanged;

            }
        }

        /// <summary>
        /// 内容变化事件
        /// </summary>
        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            for (var index = 0; index < this.PnFieldTage.Children.Count; index++)
            {
                var module = this.PnFieldTage.Children[index] as H_Coursewareware;
                if (module.IsSelected == true)
                {
                    for (var j = 0; j < this.PnPackages.Children.Count; j++)
                    {
                        if (j == index)
                        {
                            var panel = PnPackages.Children[index] as StackPanel;
                            double height = 0;

                            for (var i = 0; i < panel.Children.Count; i++)
                            {
                                // Each row must be a Course or the cast gives null and the read
                                // throws; rows of 60, 60 and 80 give 200.
                                height += (panel.Children[i] as Course).ActualHeight;

                            }


                            panel.Height = height;
                            this.ChromiumWebBrowser.Height = height;
                            // This removes the handler from the control's own SizeChanged event,
                            // not the panel's; the panel's subscription is dropped when its tag is
                            // clicked again and the panel collapses.
                            SizeChanged -= StackPanel_SizeChanged;
                        }
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// Same sum as StackPanel_SizeChanged, but only the list height is set; the browser keeps
        /// its height.
        /// </summary>
        private void StackPanel_SizeChanged_1(object sender, SizeChangedEventArgs e)
        {
            for (var index = 0; index < this.PnFieldTage.Children.Count; index++)
            {
                var module = this.PnFieldTage.Children[index] as H_Coursewareware;
                if (module.IsSelected == true)
                {
                    for (var j = 0; j < this.PnPackages.Children.Count; j++)
                    {
                        if (j == index)
                        {
                            var panel = PnPackages.Children[index] as StackPanel;
                            double height = 0;

                            for (var i = 0; i < panel.Children.Count; i++)
                            {
                                height += (panel.Children[i] as Course).ActualHeight;

                            }


                            panel.Height = height;
                            SizeChanged -= StackPanel_SizeChanged_1;
                        }
                    }
                    return;
                }
            }
        }
        /// <summary>
        /// 课件事件
        /// </summary>
        private void CourseMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var course = sender as Course;
            // Loading a new address raises FrameLoadEnd again, which measures the page and resizes
            // the browser.
            this.ChromiumWebBrowser.Load(course.PDFUrl);
        }


    }
}
