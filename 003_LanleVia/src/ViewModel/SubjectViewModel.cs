using ClientCommon;
using ClientCommon.ApiDto;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Stylet;
using System.Windows.Data;
using ClientCommon.Utils;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// Holds one subject of a student's class and builds its module list in three chained server
    /// calls: modules, then special-training entries, then lock states.
    /// </summary>
    internal class SubjectViewModel : Screen
    {
        #region MyRegion

        readonly string _classId = "";
        readonly string _ctapId = "";
        readonly string _classTypeId = "";

        #endregion

        public SubjectViewModel() { }
        /// <summary>
        /// The three ids are fixed for the object's lifetime; the parameterless constructor leaves
        /// them empty, so the server calls then send empty ids.
        /// </summary>
        public SubjectViewModel(string _classId, string _ctapId, string _classTypeId)
        {
            this._classId = _classId;
            this._ctapId = _ctapId;
            this._classTypeId = _classTypeId;
        }
        #region MyRegion

        public string ClassId => _classId;
        public string CtapId => _ctapId;
        public string ClassTypeId => _classTypeId;
        public string SubjectId { get; set; }
        /// <summary>
        /// Kept as object and cast back on read; SetAndNotify raises the change only when the
        /// stored value differs.
        /// </summary>
        object _subjectName;
        public string SubjectName
        {
            get => (string)_subjectName;
            set => SetAndNotify(ref _subjectName, value, "SubjectName");
        }
        object _pypId;
        public string PypId { get => (string)_pypId; set => SetAndNotify(ref _pypId, value); }

        ObservableCollection<ClassModuleViewModel> _moduleList;
        public ObservableCollection<ClassModuleViewModel> ModuleList { get => _moduleList; set => SetAndNotify(ref _moduleList, value); }



        #endregion

        bool _isSelect;
        public bool IsSelect
        {
            get => _isSelect;
            set => SetAndNotify(ref _isSelect, value);
        }
        bool _isNoData;
        public bool IsNoData
        {
            get => _isNoData;
            set => SetAndNotify(ref _isNoData, value);
        }

        /// <summary>
        /// 获取题库
        /// </summary>
        /// <returns></returns>
        public async Task GetClassModuls()
        {
            string url = "UserClassApi/GetClassModuls";

            // ClassId is sent as userClassId, so the class id here is the user's class record
            // rather than a shared class.
            var result = await HttpUtil.Post<Result<List<ClassModulsResponseDto>>>(url, new { userClassId = ClassId, ctapId = CtapId });

            if (result.IsSuccess)
            {
                var modlus = result.Data;
                // A new collection replaces the old one each call, so the view rebinds instead of
                // receiving per-item notifications.
                ModuleList = new ObservableCollection<ClassModuleViewModel>();


                foreach (var item in modlus)
                {
                    #region MyRegion

                    //暂时成这样把，后台数据 关于线下班的题库标记混乱

                    string vid = item.VideoId, vname = item.VideoName, jd = item.btiJD, zf = item.btiZF, sjsj = item.btiSJSJ;
                    // Modules outside the question-bank type take their flags from the Ctapf
                    // fields; both progress and score then follow CtapfJD, and SjSj replaces the
                    // bti value.
                    if (!item.IsZstk)
                    {
                        jd = item.CtapfJD;
                        zf = item.CtapfJD;
                        sjsj = item.SjSj;
                    }

                    #endregion

                    // Flags are "1" strings; a flag other than "1" gives a value of 0, since 0 *
                    // 100 is still 0.
                    ModuleList.Add(new ClassModuleViewModel()
                    {
                        ModuleTypeId = item.ModuleTypeId,
                        ModuleId = item.ModuleId,
                        ModuleName = item.ModuleName,
                        IsTrain = item.IsTrain,
                        IsIntroduction = item.IsIntroduction,

                        IsZstk = item.IsZstk,
                        //专项训练入口跟专项讲解入口只能二选一并且优先显示专项讲解
                        MenuName = item.IsIntroduction ? "专项讲解" : item.IsTrain ? "专项训练" : "",
                        IsExpend = item.IsExpend,
                        btiJD = item.btiJD,
                        btiSJSJ = item.btiSJSJ,
                        btiZF = item.btiZF,

                        CtapfJD = item.CtapfJD,
                        SjSj = item.SjSj,
                        JifenZ = item.JifenZ,
                        ZtkClassify = item.ZtkClassify,
                        IsPathLock = item.IsPathLock,
                        PathLockDescribe = item.PathLockDescribe,
                        PathLockType = item.PathLockType,
                        IsFT = item.IsFT,
                        IsKT = item.IsKT,
                        Intro_CourseId = vid,
                        Intro_CourseName = vname,
                        IsFinished = Math.Abs(item.IsFinished - 100) < 0.000001 ? true : false,
                        PaperProgress = item.IsIntroduction ? (sjsj == "1" ? item.PaperProgress : 0 * 100) : (double)(jd == "1" ? item.PaperProgress : 0 * 100),
                        PaperScoreProportion = item.IsIntroduction ? item.AverageRate * 100 : (double)(zf == "1" ? item.PaperScoreProportion : 0),
                        CourseName = "",
                        IsClickOpenPopup = false,
                        ServiceTime = item.SubjectServiceTime != null && item.SubjectServiceTime.Value < DateTime.Now ? item.SubjectServiceTime.Value.ToString("yyyy年M月d日") + " 服务期已结束，课程日期将被清除" : "",
                        CourseList = item.CoursesList == null ? new List<ClassCourseViewModel>() : item.CoursesList.Select(c => new ClassCourseViewModel()
                        {
                            CourseId = c.CourseId,
                            CourseName = c.CourseName,
                            IsFinished = false,
                            CalculatStateDescribe = c.CalculatStateDescribe,
                            CalculatState = c.CalculatState,
                        }).ToList(),
                        FtfzbtList = item.FtfzbtList == null ? new List<ClassFtfzbt>() : item.FtfzbtList.Select(f => new ClassFtfzbt()
                        {
                            MouduleName = f.MouduleName,
                            IOrder = f.IOrder,
                            FtfzbtId = f.FtfzbtId,
                            Jdnum = f.Jdnum,
                            JfNum = f.JfNum,
                            KsfzbxId = f.KsfzbxId
                        }).ToList(),
                        FgModuleId = item.MouduleId,
                        FgModuleTypeId = item.MouduleTypeId
                    });
                }
                // Runs only when the module call succeeds; the later calls expect ModuleList to be
                // filled.
                this.GetClassModulsExpend();
            }

        }

        public void GetClassModulsExpend()
        {
            string url = "UserClassApi/GetClassModulsExpend";

            // Not awaited, so GetClassModuls finishes before the extension data arrives.
            HttpUtil.Post<Result<List<ClassModulsExtendResponseDto>>>(url, new { userClassId = ClassId, ctapId = CtapId }).ContinueWith(async results =>
            {
                // The continuation is an async lambda, so results is awaited to reach the posted
                // response.
                var result = await results;
                if (result.IsSuccess)
                {
                    var modlus = result.Data;
                    foreach (var item in modlus)
                    {
                        ClassModuleViewModel temp = ModuleList.Where(x => x.ModuleId == item.ModuleId).FirstOrDefault();
                        if (temp != null)
                        {
                            // A count of -1 or lower leaves the entry from the first call
                            // unchanged.
                            if (item.SpecialTrainingCount > -1)
                            {
                                // A module with an introduction keeps "专项讲解" as its menu name;
                                // otherwise a denied training shows the server's description in
                                // place of a name.
                                temp.IsTrain = item.AllowSpecialTraining;
                                //专项训练入口跟专项讲解入口只能二选一并且优先显示专项讲解
                                if (temp.IsIntroduction == false)
                                    temp.MenuName = item.AllowSpecialTraining ? "专项训练" : item.SpecialTrainingDescribe;
                                else
                                    temp.MenuName = temp.IsIntroduction ? "专项讲解" : "";

                                temp.IsTrain = item.AllowSpecialTraining;
                            }

                        }
                    }
                }
                // Called whether or not the extension call succeeded, so lock states are always
                // loaded after it.
                this.GetClassLockModulsExpend();
            });


        }
        public void GetClassLockModulsExpend()
        {
            string url = "UserClassApi/GetClassLockModulsExpend";

            // Only the class id is sent; locks are per class, not per ctapId.
            HttpUtil.Post<Result<List<ClassModulsLockExpendResponseDto>>>(url, new { userClassId = ClassId }).ContinueWith(results =>
            {
                // The task has already completed inside ContinueWith, so Result returns without
                // blocking.
                var result = results.Result;

                if (result.IsSuccess)
                {
                    var modlus = result.Data;
                    foreach (var item in modlus)
                    {
                        ClassModuleViewModel temp = ModuleList.Where(x => x.ModuleId == item.ModuleId).FirstOrDefault();
                        if (temp != null)
                        {
                            temp.IsPathLock = item.IsLock;
                            if (item.IsLock)
                            {
                                // Lock type 0 with an end time reads, for example,
                                // "考后2024年06月01日可学习"; other locks use Notice2.
                                temp.PathLockDescribe = item.LockType == 0 && item.EndTime != null ? "考后" + item.EndTime.Value.ToString("yyyy年MM月dd日可学习") : item.Notice2;
                                temp.PathLockType = item.LockType;

                                // Only the first Ftfzbt entry is locked; later entries keep their
                                // state.
                                ClassFtfzbt ftItem = temp.FtfzbtList.FirstOrDefault();
                                if (ftItem != null) { ftItem.IsLock = true; ftItem.LockMessage = item.Notice3; }

                                temp.CourseList.ForEach(s => { s.IsLock = true; s.lockMessage = item.Notice3; });
                            }
                            else { temp.CourseList.ForEach(s => s.IsLock = false); }


                        }
                    }

                    // IsNoData reflects only the lock call's result, not whether any modules
                    // exist.
                    this.IsNoData = false;
                }
                else
                {
                    this.IsNoData = true;
                }
                // Each module's IsFinished is bound to the description of its first course with a
                // non-zero state; with no such course, the binding source is null.
                foreach (var item in ModuleList)
                {
                    var bindItem = item.CourseList.FirstOrDefault(x => x.CalculatState != 0);
                    Binding binding = new Binding("CalculatStateDescribe");
                    binding.Source = bindItem;
                    binding.Converter = new IsFinishedState();
                    BindingOperations.SetBinding(item, ClassModuleViewModel.IsFinishedProperty, binding);
                }
            });
        }
        /// <summary>
        /// 测试用
        /// </summary>
        public void Ceshi()
        {
            GetClassModulsExpend();
        }
    }
}
