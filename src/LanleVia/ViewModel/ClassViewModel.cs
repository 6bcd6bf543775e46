/*
 * Holds one course entry for a list view, with its id, type and name, and starts loading the
 * course's subjects from ApiHelper when constructed. The response fills SubjectList with
 * SubjectViewModel items, starts loading each subject's modules, and then picks CurrentSubject
 * from the subject id passed to the constructor or from a default. SelectSubject switches the
 * current subject from a view event. UpdateClassExpend derives the star and no-data flags from the
 * subjects and moves the selection off an empty subject.
 */
using LanleVia.Service;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using Stylet;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// 课程项视图模型
    /// </summary>
    internal class ClassViewModel : Screen
    {
        //课程标识
        public string ClassId { get; }

        //课程类型
        public string CtapId { get; }

        private string _className;
        //课程名称
        public string ClassName
        {
            get { return _className; }
            set
            {
                _className = value;
                NotifyOfPropertyChange(() => ClassName);
            }
        }

        private bool _isContainStar;
        //课程是否星标
        public bool IsContainStar
        {
            get { return _isContainStar; }
            set
            {
                _isContainStar = value;
                NotifyOfPropertyChange(() => IsContainStar);
            }
        }

        private bool _isNoData;
        //课程下是否没有数据
        public bool IsNoData
        {
            get { return _isNoData; }
            set
            {
                _isNoData = value;
                NotifyOfPropertyChange(() => IsNoData);
            }
        }

        private string _classTypeId;
        //课程类型ID
        public string ClassTypeId
        {
            get { return _classTypeId; }
            set
            {
                _classTypeId = value;
            }
        }

        private string _subjectId;

        /// <summary>
        /// A non-empty id sets CurrentSubject to the matching subject in SubjectList, or to null
        /// when none matches. A null or empty id leaves CurrentSubject as it is.
        /// </summary>
        public string SubjectId
        {
            get { return _subjectId; }
            set
            {
                _subjectId = value;
                if (!string.IsNullOrEmpty(value))
                    CurrentSubject = SubjectList.FirstOrDefault(x => x.SubjectId == value);
            }
        }

        private ObservableCollection<SubjectViewModel> _subjectList;
        //学案科目列表
        public ObservableCollection<SubjectViewModel> SubjectList
        {
            get { return _subjectList; }
            set
            {
                _subjectList = value;
                NotifyOfPropertyChange(() => SubjectList);
            }
        }

        //当前科目
        private SubjectViewModel _currentSubject;
        public SubjectViewModel CurrentSubject
        {
            get { return _currentSubject; }
            set
            {
                _currentSubject = value;
                NotifyOfPropertyChange(() => CurrentSubject);
            }
        }

        /// <summary>
        /// SubjectList must exist before GetClassSubject and the SubjectId assignment, since both
        /// use it. The stored id is what the response handler keeps instead of picking a default.
        /// </summary>
        internal ClassViewModel(string classId, string ctapId, string className,
            string _subjectId = "")
        {
            ClassId = classId;
            CtapId = ctapId;
            ClassName = className;
            SubjectList = new ObservableCollection<SubjectViewModel>();
            GetClassSubject();
            SubjectId = _subjectId;
        }

        /// <summary>
        /// 获取课程科目
        /// </summary>
        private void GetClassSubject()
        {
            // The API call is the work delegate, and its response is handled in the SuccessExit
            // callback. On failure the server message is shown and the list is left unchanged.
            new AsyncWork<ClassSubjectReponse>(work =>
            {
                return ApiHelper.GetClassSubject(ClassId);
            }).SuccessExit(result =>
            {
                if (result.isSecceed)
                {
                    ClassTypeId = result.data.classTypeId;
                    // Subjects with a negative status are dropped. For example, statuses -1, 0 and
                    // 2 keep only the 0 and 2 entries, and the default choice is made among these.
                    var subjects = result.data.subjectList.Where(x => x.status > -1).ToList();
                    foreach (var item in subjects)
                    {
                        // Each subject gets this course's ids, the class type id just read and the
                        // pypId from the same response.
                        var subject = new SubjectViewModel(ClassId, CtapId, ClassTypeId) { SubjectId = item.subjectId, SubjectName = item.subjectName, PypId = result.data.pypId };
                        SubjectList.Add(subject);
                        // 加载科目的模块
                        _ = subject.GetClassModuls();
                    }
                    // The default is the remaining subject with the highest status; with no
                    // subjects left it is null. It is set after SubjectList is filled, so that a
                    // subject given by the caller or the default resolves to CurrentSubject.
                    SubjectId = string.IsNullOrEmpty(SubjectId) ? subjects.OrderByDescending(x => x.status).FirstOrDefault()?.subjectId : SubjectId;
                }
                else
                    MessageBox.Show(result.msg);
            }).Start();
        }

        /// <summary>
        /// 选择科目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SelectSubject(object sender, EventArgs e)
        {
            // Only a SubjectViewModel sender changes the selection. Picking the current subject
            // again does nothing.
            var model = sender as SubjectViewModel;
            if(model!=null && sender !=CurrentSubject)
            {
                CurrentSubject = model;
            }
        }

        /// <summary>
        /// 修改是否需要展开显示
        /// </summary>
        public void UpdateClassExpend()
        {
            //检查当前课程下科目 是否包含课
            foreach (var item in SubjectList)
            {
                // Each subject refreshes its own flags before the course-level flags below are
                // computed from them.
                item.UpdateIsContain(ClassTypeId);
            }

            //检查是否包含星
            IsContainStar = SubjectList.Any(x => x.IsContainStar);
            //检查是否不存在数据
            IsNoData = SubjectList.All(x => x.IsNoData);
            // With no subjects, All returns true, so IsNoData becomes true and the selection is
            // cleared.
            if (IsNoData)
                CurrentSubject = null;
            else if (SubjectList.Any(x => x.IsNoData == false))
            {
                // The lifted IsNoData is null when nothing is selected, and GetValueOrDefault
                // turns that into false. A null selection therefore goes to the else branch. For
                // example, with subjects A (no data), B and C, and A selected, the selection moves
                // to B. If B is selected, it stays on B.
                if ((CurrentSubject?.IsNoData).GetValueOrDefault())
                {
                    CurrentSubject = SubjectList.First(x => x.IsNoData == false);
                }
                else
                {
                    if (CurrentSubject == null)
                    {
                        CurrentSubject = SubjectList.First(x => x.IsNoData == false);
                    }
                }
            }
        }
    }
}
