using System;
using Common.Enums;

namespace Common.Model
{
    /// <summary>
    /// 下載信息：bs_downinfo 的 SQL（DownInfoSQL）所用列名
    /// </summary>
    public partial class DownInfoModel
    {
        /// <summary>
        /// 用戶id（與 UserId 同一值）
        /// </summary>
        public String UserID { get => _UserId; set => _UserId = value; }
        /// <summary>
        /// 班級id（與 ClassId 同一值）
        /// </summary>
        public String ClassID { get => _ClassId; set => _ClassId = value; }
        /// <summary>
        /// 課程Id（與 CourseId 同一值）
        /// </summary>
        public String CourseID { get => _CourseId; set => _CourseId = value; }
        /// <summary>
        /// 模塊Id（與 CourseModulId 同一值）
        /// </summary>
        public string CourseModuleId { get => _CourseModulId; set => _CourseModulId = value; }
        private string _Title;
        /// <summary>
        /// 標題
        /// </summary>
        public string Title { get => _Title; set => _Title = value; }
        /// <summary>
        /// 課件標題（與 CoursewareName 同一值）
        /// </summary>
        public string CoursewareTitle { get => _CoursewareName; set => _CoursewareName = value; }
        private string _LocalCoursewareId;
        /// <summary>
        /// 本地課件Id
        /// </summary>
        public string LocalCoursewareId { get => _LocalCoursewareId; set => _LocalCoursewareId = value; }
        private string _Context;
        /// <summary>
        /// 內容
        /// </summary>
        public string Context { get => _Context; set => _Context = value; }
        private string _SectionId;
        /// <summary>
        /// 小節Id
        /// </summary>
        public string SectionId { get => _SectionId; set => _SectionId = value; }
        private int _CtapStatus;
        /// <summary>
        /// 科目狀態
        /// </summary>
        public int CtapStatus { get => _CtapStatus; set => _CtapStatus = value; }
        private int _SortOrder;
        /// <summary>
        /// 排序
        /// </summary>
        public int SortOrder { get => _SortOrder; set => _SortOrder = value; }
        private int _IsRead;
        /// <summary>
        /// 是否已讀
        /// </summary>
        public int IsRead { get => _IsRead; set => _IsRead = value; }
        private int _IsFind;
        /// <summary>
        /// 是否已找到
        /// </summary>
        public int IsFind { get => _IsFind; set => _IsFind = value; }
        private string _CourseType;
        /// <summary>
        /// 課程類型（必修 / 選修）
        /// </summary>
        public string CourseType { get => _CourseType; set => _CourseType = value; }
        private int _StudyProgress;
        /// <summary>
        /// 學習進度
        /// </summary>
        public int StudyProgress { get => _StudyProgress; set => _StudyProgress = value; }
        private int _IsMust;
        /// <summary>
        /// 是否必修
        /// </summary>
        public int IsMust { get => _IsMust; set => _IsMust = value; }
        private int _Status;
        /// <summary>
        /// 狀態
        /// </summary>
        public int Status { get => _Status; set => _Status = value; }
        private int _FromType;
        /// <summary>
        /// 來源類型
        /// </summary>
        public int FromType { get => _FromType; set => _FromType = value; }
        private int _ClassProgress;
        /// <summary>
        /// 班級進度
        /// </summary>
        public int ClassProgress { get => _ClassProgress; set => _ClassProgress = value; }
        /// <summary>
        /// 本地路徑（與 SaveAddress 同一值）
        /// </summary>
        public string LocalPath { get => _SaveAddress; set => _SaveAddress = value; }
        private int _LenthOfProgramme;
        /// <summary>
        /// 時長
        /// </summary>
        public int LenthOfProgramme { get => _LenthOfProgramme; set => _LenthOfProgramme = value; }
        private DownTypeEnum _DLType;
        /// <summary>
        /// 下載類型
        /// </summary>
        public DownTypeEnum DLType { get => _DLType; set => _DLType = value; }
        /// <summary>
        /// 下載的課件Id（與 CoursewareId 同一值）
        /// </summary>
        public string DLID { get => _CoursewareId; set => _CoursewareId = value; }
        /// <summary>
        /// 下載標題（與 Title 同一值）
        /// </summary>
        public string DLTitle { get => _Title; set => _Title = value; }
        private bool _IsBulk;
        /// <summary>
        /// 是否批量下載
        /// </summary>
        public bool IsBulk { get => _IsBulk; set => _IsBulk = value; }
    }
}
