using ClientCommon.ApiDto;
using System;

namespace LanleVia.ViewModel
{
    partial class ClassCourseChaptViewModel
    {
        private object _chapterCompletedNumber;
        /// <summary>
        /// 章节状态文字：未完成、已完成、学习中、已锁定
        /// </summary>
        public string chapterCompletedNumber { get => (string)_chapterCompletedNumber; set => SetAndNotify(ref _chapterCompletedNumber, value); }

        private int _colourState_Num;
        /// <summary>
        /// 章节状态颜色：0 未完成，1 已完成，2 学习中
        /// </summary>
        public int ColourState_Num { get => _colourState_Num; set => SetAndNotify(ref _colourState_Num, value); }

        /// <summary>
        /// 章节的一个课件：课件信息及其学习情况，是否已下载
        /// </summary>
        ClassCourseWareViewModel CreateCourseWare(ClassCourseWareResponseDto ware, ClassCourseWareExtendResponseDto expend, bool downloaded)
        {
            // The ids passed here stay fixed for the view model's life. Only the properties set
            // below vary per courseware.
            var courseWare = new ClassCourseWareViewModel(_classId, _ctapId, _classTypeId, _subjectId, _modulId, _courseModulId, IsLock, _pypId, ChaptId, ChaptName, _courseId, IsChaptElectiveStatus)
            {
                CoursewareId = ware.coursewareId,
                CoursewareName = ware.coursewareName,
                CoursewareDuration = TimeSpan.FromSeconds(ware.coursewareDuration),
                CoursewareDurationText = TimeSpan.FromSeconds(ware.coursewareDuration).ToString(@"hh\:mm\:ss"),
                CoursewareDownloadUrl = ware.coursewareDownloadUrl,
                Vid = ware.vid,
                CoursewareVideoProvider = ware.coursewareVideoProvider,
                CoursewareLiveUrl = ware.coursewareLiveUrl,
                PaperId = ware.paperId,
                PaperStatus = !string.IsNullOrEmpty(ware.paperId),
                CoursewareElectiveStatus = ware.coursewareElectiveStatus == "Y",
                KeepStatus = ware.keepStatus == "Y",
                CoursewareType = ware.coursewareType,
                CoverwareStartTime = ware.coursewareStartTime,
                CoursewareEndTime = ware.coursewareEndTime,
                CoursewareBeginState = ware.coursewareBeginState,
                RemindStatus = ware.remindStatus,
                RemindStatusName = ware.remindStatusName,
                CoursewareHandoutOnlineUrl = ware.coursewareHandoutOnlineUrl,
                StudyPercentage = ware.progress,
                IsDownComplete = downloaded
            };
            // Without extend data, study duration, status, stars and source keep their defaults
            // and Paper stays null.
            if (expend != null)
            {
                courseWare.StudyDuration = expend.studyDuration;
                courseWare.StudyStatus = expend.studyStatus;
                courseWare.KnowledgeStarLevel = expend.knowledgeStarLevel;
                // One star character is added per level, so a level of zero or below adds none.
                // The list starts empty on a new view model.
                for (int i = 0; i < expend.knowledgeStarLevel; i++)
                {
                    courseWare.KnowledgeStarLevelList.Add("★");
                }
                courseWare.CoursewareSource = expend.coursewareSource;
                var paper = expend.coursewarePaper;
                if (paper != null)
                {
                    courseWare.Paper = new ClassCourseWarePaperViewModel
                    {
                        StagePaperId = expend.stagePaperId,
                        StageAnswerSheetId = expend.stageAnswerSheetId,
                        StageAnswerSheetStatus = expend.stageAnswerSheetStatus,
                        CoursewarePaperRecords = expend.coursewarePaperRecords ?? 0,
                        QuestionTotal = paper.questionTotal,
                        AnswQuestionTotal = paper.answerQuestionTotal,
                        AnswTimeType = paper.answerTimeType,
                        AnswBeginTime = DateTime.TryParse(paper.answerBeginTime, out DateTime begin) ? begin : default(DateTime),
                        AnswEndTime = DateTime.TryParse(paper.answerEndTime, out DateTime end) ? end : default(DateTime),
                        AnswerNumType = paper.answerNumType,
                        AnswerNum = paper.answerNum ?? 0,
                        AnswerStyle = paper.answerStyle,
                        SubjectiveQuestionGradingMethod = paper.subjectiveQuestionGradingMethod,
                        AnswerNumLeft = paper.answerNumLeft ?? 0,
                        StudyPercentage = ware.progress,
                        StudyStatus = expend.studyStatus,
                        IsLock = IsLock,
                        Parent = courseWare
                    };
                }
            }
            return courseWare;
        }
    }
}
