using ClientCommon.ApiDto;
using System.Windows;

namespace LanleVia.View
{
    /// <summary>
    /// 课件练习的学习报告：得分、答题数、正确率、用时、各题型情况
    /// </summary>
    public partial class ClassCourseWareExerciseReport : Window
    {
        public ClassCourseWareExerciseReport(string className, CommonTranscriptResponse report)
        {
            InitializeComponent();
            ClassNameText.Text = className;
            // The report is the binding source for every figure the window shows.
            DataContext = report;
        }
    }
}
