using ClientCommon.ApiDto;
using ClientCommon.Helper;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace LanleVia.View
{
    /// <summary>
    /// 课件练习：试卷的题目，逐题作答后提交答题卡
    /// </summary>
    public partial class ClassCourseWareExercise : Window
    {
        private readonly PaperAnswerData answerSheet;
        /// <summary>
        /// The submitted duration is the whole seconds, truncated, from this moment to the submit
        /// click.
        /// </summary>
        private readonly DateTime beginTime = DateTime.Now;

        /// <summary>
        /// 一道题和所填的答案
        /// </summary>
        public class Answer
        {
            public QuestionInfo Question { get; set; }

            public string UserAnswer { get; set; }
        }

        public ClassCourseWareExercise(string className, string paperName, PaperAnswerData answerSheet, List<QuestionInfo> questions)
        {
            InitializeComponent();
            this.answerSheet = answerSheet;
            Title = className;
            PaperNameText.Text = paperName;
            // Each question is wrapped in an Answer. Submit_Click casts ItemsSource back to
            // List<Answer>, so it must stay that type.
            QuestionList.ItemsSource = questions.Select(q => new Answer { Question = q }).ToList();
        }

        private void Submit_Click(object sender, RoutedEventArgs e)
        {
            // Unanswered questions are sent with an empty answer, never null.
            var answers = ((List<Answer>)QuestionList.ItemsSource).Select(a => new { questionId = a.Question.questionId, userAnswer = a.UserAnswer ?? "" });
            var result = ApiHelper.SubmitAnswer(null, new PaperAnswer
            {
                paperId = answerSheet.paperId,
                answersheetId = answerSheet.answerSheetId,
                answersheetStatus = "Y",
                answersheetDurationtime = (int)(DateTime.Now - beginTime).TotalSeconds,
                classUniquecode = answerSheet.classUniquecode,
                userAnswers = JsonConvert.SerializeObject(answers)
            });
            // On a non-zero code the window stays open with its answers, so the user can submit
            // again.
            if (result.Code != 0)
            {
                MessageBox.Show(result.msg);
                return;
            }
            Close();
        }
    }
}
