/*
 * Loads one subject's modules for a class and fills each one in over three server steps.
 * GetClassModuls fetches the module list off the UI thread and builds a ClassModuleViewModel per
 * entry that carries the class, subject and PypId context. It then hands off to
 * GetClassModulsExpend, which writes progress figures onto matching modules and then calls
 * GetClassLockModulsExpend to set lock states and IsNoData. The later two steps run as unawaited
 * continuations, so awaiting GetClassModuls only waits for the list itself. UpdateIsContain
 * derives the no-data and star flags from whatever ModuleList holds when it is called.
 */
using ClientCommon;
using ClientCommon.ApiDto;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Stylet;
using ClientCommon.Helper;

namespace LanleVia.ViewModel
{
    /// <summary>
    /// Holds one subject of a student's class and builds its module list in three chained server
    /// calls: modules, then their study progress, then lock states.
    /// </summary>
    internal class SubjectViewModel : Screen
    {
        #region MyRegion

        /// <summary>
        /// These stay empty when the parameterless constructor is used, and are then sent unchanged
        /// to every server call.
        /// </summary>
        readonly string _classId = "";
        readonly string _ctapId = "";
        readonly string _classTypeId = "";

        #endregion

        public SubjectViewModel() { }
        /// <summary>
        /// The parameters share the field names, so the fields must be assigned through this.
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
        object _subjectName;
        public string SubjectName
        {
            // The backing field is typed object, so the getter casts it; the setter only ever
            // stores strings.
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
            // When the server returns null, ModuleList and IsNoData keep their previous values,
            // and the progress and lock steps are not started.
            var modlus = await Task.Run(() => ApiHelper.GetClassModuls(ClassId, SubjectId, ClassTypeId, CtapId));

            if (modlus != null)
            {
                // A fresh collection is assigned on each load, so modules from an earlier load do
                // not remain.
                ModuleList = new ObservableCollection<ClassModuleViewModel>();


                foreach (var item in modlus)
                {
                    ModuleList.Add(new ClassModuleViewModel(ClassId, CtapId, ClassTypeId, SubjectId, PypId)
                    {
                        ModulId = item.modulId,
                        ModulName = item.modulName,
                        ModuleStudyAdvice = item.moduleStudyAdvice,
                        IsModuleStudyAdviceShow = !string.IsNullOrEmpty(item.moduleStudyAdvice),
                        UpdateTimeDesc = item.moduleUpdateTimeDesc,
                        IsShowUpdateTime = !string.IsNullOrEmpty(item.moduleUpdateTimeDesc)
                    });
                }
                // Not awaited, so progress and lock states arrive after this method has returned.
                this.GetClassModulsExpend();
            }

        }

        public void GetClassModulsExpend()
        {
            Task.Run(() => ApiHelper.GetClassModlusExtend(ClassId, PypId, ClassTypeId, CtapId, SubjectId)).ContinueWith(async results =>
            {
                var modlus = await results;
                if (modlus != null)
                {
                    foreach (var item in modlus)
                    {
                        // Entries whose modulId matches no loaded module are ignored. When several
                        // modules share an id, only the first one is updated.
                        ClassModuleViewModel module = ModuleList.Where(x => x.ModulId == item.modulId).FirstOrDefault();
                        if (module != null)
                        {
                            // 学习进度：课件总数、已学课件数、学习小时数（接口给秒数）
                            module.TaskTotalCount = item.totalCoursewareCount;
                            module.CompleteTaskTotalCount = item.learnedCoursewareCount;
                            // Converts seconds to hours rounded to one decimal: 5400 seconds gives
                            // 1.5, and 100 seconds gives 0.0.
                            module.StudyTotalDatetime = Math.Round(item.learnedTime / 3600.0, 1);
                            module.IsShowStudyProgress = true;
                        }
                    }
                }
                // Called even when the progress response is null, so the lock request follows
                // every progress step.
                this.GetClassLockModulsExpend();
            });


        }
        public void GetClassLockModulsExpend()
        {
            // The class and the modules of this subject are sent; locks are per class.
            var modulInfoList = ModuleList.Select(x => new { modulId = x.ModulId }).ToList();
            Task.Run(() => ApiHelper.GetClassLockModlusExtend(ClassId, ClassTypeId, modulInfoList)).ContinueWith(results =>
            {
                var modlus = results.Result;

                if (modlus != null)
                {
                    foreach (var item in modlus)
                    {
                        ClassModuleViewModel module = ModuleList.Where(x => x.ModulId == item.modulId).FirstOrDefault();
                        if (module != null)
                        {
                            // A locked module shows the server's reason, e.g. "请先学完《基础精讲》";
                            // its courses already loaded follow the lock.
                            module.IsLock = item.lockedStatus == "locked";
                            // Unlocked modules get an empty tip, which clears any earlier reason.
                            module.LockedTip = module.IsLock ? item.lockedTip : "";
                            // Modules whose CourseList is still null are skipped.
                            module.CourseList?.ToList().ForEach(s => s.IsLock = module.IsLock);
                        }
                    }

                    // IsNoData reflects only whether the lock response came back, not how many
                    // modules exist.
                    this.IsNoData = false;
                }
                else
                {
                    this.IsNoData = true;
                }
            });
        }

        bool _isContainStar;
        /// <summary>
        /// 科目是否有星标：其中有学过的课件（已学课件或学习时长）
        /// </summary>
        public bool IsContainStar
        {
            get => _isContainStar;
            set => SetAndNotify(ref _isContainStar, value);
        }

        /// <summary>
        /// 检查科目下是否包含该班级类型的课，及是否有星标
        /// </summary>
        public void UpdateIsContain(string classTypeId)
        {
            // Both a null list and a list with no module of the given class type count as no data.
            IsNoData = ModuleList == null || !ModuleList.Any(x => x.ClassTypeId == classTypeId);
            // Any module with learned courseware, or with study time above zero such as 0.1 hours,
            // gives the subject a star.
            IsContainStar = ModuleList != null && ModuleList.Any(x => x.CompleteTaskTotalCount > 0 || x.StudyTotalDatetime > 0);
        }
        /// <summary>
        /// 测试用
        /// </summary>
        public void Ceshi()
        {
            // Starts the chain at the progress step and reuses the current ModuleList.
            GetClassModulsExpend();
        }
    }
}
