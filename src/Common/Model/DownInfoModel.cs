/*
 * Holds the data records for download entries, class memberships and client settings, as three
 * serializable classes whose properties just read and write private backing fields. No property
 * validates, converts or links to another, so each value keeps whatever the caller last assigned.
 * Unset members keep the type defaults: null strings, zero numbers, false flags and
 * DateTime.MinValue. Any rule on allowed codes or formats lives with the code that fills and reads
 * these objects. For the runtime formatters that honour [Serializable], the private fields are
 * what gets stored, by name, so renaming a backing field changes that stored form.
 */
using System;

namespace Common.Model
{
    /// <summary>
    /// 下載信息
    /// </summary>
    [Serializable]
    public partial class DownInfoModel
    {

        /// <summary>
        /// DownGuid is the record's key, but nothing here generates or checks it. A new instance
        /// has it null until a caller assigns one, and two instances with the same value are not
        /// detected as duplicates.
        /// </summary>
        private String _DownGuid;
        /// <summary>
        /// 主鍵
        /// </summary>
        public String DownGuid { get => _DownGuid; set => _DownGuid = value; }
       
        private String _ProjectId;
        /// <summary>
        /// 項目id
        /// </summary>
        public String ProjectId { get => _ProjectId; set => _ProjectId = value; }
        private String _ClassId;
        /// <summary>
        /// 班級id
        /// </summary>
        public String ClassId { get => _ClassId; set => _ClassId = value; }
        private String _ModuleId;
        /// <summary>
        /// 模塊id
        /// </summary>
        public String ModuleId { get => _ModuleId; set => _ModuleId = value; }
        private String _CatalogId;
        /// <summary>
        /// 目錄id
        /// </summary>
        public String CatalogId { get => _CatalogId; set => _CatalogId = value; }
        private String _CourseId;
        /// <summary>
        /// 課程Id
        /// </summary>
        public String CourseId { get => _CourseId; set => _CourseId = value; }
        private String _CoursewareId;
        /// <summary>
        /// 課件Id
        /// </summary>
        public String CoursewareId { get => _CoursewareId; set => _CoursewareId = value; }
        private String _CoursewareName;
        /// <summary>
        /// 課件Name
        /// </summary>
        public String CoursewareName { get => _CoursewareName; set => _CoursewareName = value; }
        private string _CatalogName;
        /// <summary>
        /// 目錄名稱
        /// </summary>
        public string CatalogName { get => _CatalogName; set => _CatalogName = value; }
        private string _ShowTipName;
        /// <summary>
        /// 顯示在本地的文件名稱
        /// </summary>
        public string ShowTipName { get => _ShowTipName; set => _ShowTipName = value; }

        private String _Vid;
        /// <summary>
        /// 唯一id
        /// </summary>
        public String Vid { get => _Vid; set => _Vid = value; }

        private String _FileUrl;
        /// <summary>
        /// 下載的文件網絡路徑
        /// </summary>
        public String FileUrl { get => _FileUrl; set => _FileUrl = value; }


        /// <summary>
        /// A record whose Type was never set carries the default 0, which is none of the listed
        /// codes.
        /// </summary>
        private int _Type;
        /// <summary>
        /// 下載的文件類型
        /// （1=視頻 2 = 文件 3=文檔）
        /// </summary>
        public int Type { get => _Type; set => _Type = value; }
        private string _SaveAddress;
        /// <summary>
        /// 存儲地址
        /// </summary>
        public string SaveAddress { get => _SaveAddress; set => _SaveAddress = value; }
        /// <summary>
        /// Size is a long, so byte counts above the int range (about 2 GB) still fit. It starts at
        /// 0, and nothing here ties it to the file at SaveAddress.
        /// </summary>
        private long _Size;
        /// <summary>
        /// 文件大小
        /// </summary>
        public long Size { get => _Size; set => _Size = value; }
        /// <summary>
        /// AddTime is DateTime.MinValue until assigned. Its Kind is whatever the assigned value
        /// had, since the setter stores it unchanged.
        /// </summary>
        private DateTime _AddTime;
        /// <summary>
        /// 添加時間
        /// </summary>
        public DateTime AddTime { get => _AddTime; set => _AddTime = value; }
        private String _UserId;
        /// <summary>
        /// 用戶id
        /// </summary>
        public String UserId
        {
            get => _UserId;
            set => _UserId = value;
        }
      
        private int _BitRate;
        /// <summary>
        /// 碼率
        /// </summary>
        public int BitRate { get => _BitRate; set => _BitRate = value; }
        /// <summary>
        /// CourseWareType holds its codes as text, unlike the int Type above. A comparison must use
        /// the string form, for example "1" rather than 1, and null is also possible.
        /// </summary>
        private string _CourseWareType;
        /// <summary>
        /// 課件類型 1 視頻 2圖片 3 flash 4 pdf
        /// </summary>
        public string CourseWareType { get => _CourseWareType; set => _CourseWareType = value; }
        private string _DocumentMd5;
        /// <summary>
        /// 文檔md5
        /// </summary>
        public string DocumentMd5 { get => _DocumentMd5; set => _DocumentMd5 = value; }

        private string _DocumentName;
        /// <summary>
        /// 文檔名稱
        /// </summary>
        public string DocumentName { get => _DocumentName; set => _DocumentName = value; }

        /// <summary>
        /// CourseModulId is a separate field from ModuleId, so setting one does not change the
        /// other.
        /// </summary>
        private string _CourseModulId;
        /// <summary>
        /// 模塊Id（其他課程不掛模塊的id是空）
        /// </summary>
        public string CourseModulId { get => _CourseModulId; set => _CourseModulId = value; }

        private string _SubjectId;
        /// <summary>
        /// 班級所屬科目Id
        /// </summary>
        public string SubjectId { get => _SubjectId; set => _SubjectId = value; }

        private string _SubjectName;
        /// <summary>
        /// 班級所屬科目名稱
        /// </summary>
        public string SubjectName { get => _SubjectName; set => _SubjectName = value; }
        private string _ClassTypeId;
        /// <summary>
        /// 班級所屬科目類型
        /// </summary>
        public string ClassTypeId { get => _ClassTypeId; set => _ClassTypeId = value; }
        private string _CtapId;
        /// <summary>
        /// 科目對應Id
        /// </summary>
        public string CtapId { get => _CtapId; set => _CtapId = value; }
        private string _CowresourceId;
        /// <summary>
        /// 課件所屬課件資源Id
        /// </summary>
        public string CowresourceId { get => _CowresourceId; set => _CowresourceId = value; }
    }

    /// <summary>
    /// 班級模型
    /// </summary>
    [Serializable]
    public class GradeModel
    {

        private String _ProjectId;
        /// <summary>
        /// 項目Id
        /// </summary>
        public String ProjectId { get => _ProjectId; set => _ProjectId = value; }

        private String _ClassId;
        /// <summary>
        /// 班級Id
        /// </summary>
        public String ClassId { get => _ClassId; set => _ClassId = value; }
        private String _ClassName;
        /// <summary>
        /// 班級名稱
        /// </summary>
        public String ClassName { get => _ClassName; set => _ClassName = value; }
        /// <summary>
        /// SortId starts at 0, so entries that were never given an order all share the same sort
        /// key.
        /// </summary>
        private int _SortId;
        /// <summary>
        /// 排序
        /// </summary>
        public int SortId { get => _SortId; set => _SortId = value; }
        private String _UserId;
        /// <summary>
        /// 用戶Id
        /// </summary>
        public String UserId { get => _UserId; set => _UserId = value; }
        /// <summary>
        /// Tag is a string, so the mark is compared as text, and a new GradeModel has it null.
        /// </summary>
        private String _Tag;
        /// <summary>
        /// 標記 1 新增班級
        /// </summary>
        public String Tag { get => _Tag; set => _Tag = value; }
        private String _ExpiredTime;
        /// <summary>
        /// 過期時間
        /// </summary>
        public String ExpiredTime { get => _ExpiredTime; set => _ExpiredTime = value; }
        /// <summary>
        /// __ExpireTime and the public _ExpireTime keep a DateTime that is independent of the
        /// string ExpiredTime above. Assigning one leaves the other as it was, so code that needs
        /// both must set both.
        /// </summary>
        private DateTime __ExpireTime;
        /// <summary>
        /// 過期時間
        /// </summary>
        public DateTime _ExpireTime { get => __ExpireTime; set => __ExpireTime = value; }
        private String _Other;
        /// <summary>
        /// 其它標記
        /// </summary>
        public String Other { get => _Other; set => _Other = value; }

        private string _ClassImg;

        /// <summary>
        /// 班級圖片
        /// </summary>
        public string ClassImg { get => _ClassImg; set => _ClassImg = value; }

    }

    /// <summary>
    /// 系統設置
    /// </summary>
    [Serializable]
    public class SystemConfigModel
    {
        /// <summary>
        /// VideoUrl and FileUrl are stored as given, with no check that they are valid paths.
        /// </summary>
        private String _VideoUrl;
        /// <summary>
        /// 視頻下載路徑
        /// </summary>
        public String VideoUrl { get => _VideoUrl; set => _VideoUrl = value; }
        private String _FileUrl;
        /// <summary>
        /// 文件下載路徑
        /// </summary>
        public String FileUrl { get => _FileUrl; set => _FileUrl = value; }
        private String _UserId;
        /// <summary>
        /// 用戶Id
        /// </summary>
        public String UserId { get => _UserId; set => _UserId = value; }
        /// <summary>
        /// This is the only field in the document with an initializer. A newly constructed
        /// SystemConfigModel starts with IsStartUp true, while every other setting starts at null,
        /// 0 or false.
        /// </summary>
        private bool _IsStartUp = true;
        /// <summary>
        /// 是否開機啟動
        /// </summary>
        public bool IsStartUp { get => _IsStartUp; set => _IsStartUp = value; }
        /// <summary>
        /// ShowTip is an int rather than a bool, so values other than 0 and 1 can be stored.
        /// </summary>
        private int _ShowTip;
        /// <summary>
        /// 是否提示
        /// </summary>
        public int ShowTip { get => _ShowTip; set => _ShowTip = value; }

        private int _BitRate;
        /// <summary>
        /// 視頻碼率
        /// </summary>
        public int BitRate { get => _BitRate; set => _BitRate = value; }
        /// <summary>
        /// DownCount has no lower or upper bound here: 0 is the default, and the setter accepts
        /// negative values.
        /// </summary>
        private int _DownCount;
        /// <summary>
        /// 下載數量
        /// </summary>
        public int DownCount { get => _DownCount; set => _DownCount = value; }
        /// <summary>
        /// DecodeWay and VideoDriverWay both default to 0, and neither setter rejects values
        /// outside the listed codes.
        /// </summary>
        private int _DecodeWay;
        /// <summary>
        /// 解壓方式（0=壓縮包 1=doc 2=包幹下載）
        /// </summary>
        public int DecodeWay { get => _DecodeWay; set => _DecodeWay = value; }
        private int _VideoDriverWay;
        /// <summary>
        /// 視頻驅動方式（0=客戶端內部播放器 1=外部播放器）
        /// </summary>
        public int VideoDriverWay { get => _VideoDriverWay; set => _VideoDriverWay = value; }

        /// <summary>
        /// ProjectID and ClassID use different casing from ProjectId and ClassId in the other two
        /// classes. C# names are case-sensitive, so code that maps members by exact name treats
        /// them as distinct.
        /// </summary>
        private String _ProjectID;
        /// <summary>
        /// 項目Id
        /// </summary>
        public String ProjectID { get => _ProjectID; set => _ProjectID = value; }
        private String _ClassID;
        /// <summary>
        /// 班級Id
        /// </summary>
        public String ClassID { get => _ClassID; set => _ClassID = value; }

        private String _Other;
        /// <summary>
        /// 其它
        /// </summary>
        public String Other { get => _Other; set => _Other = value; }

        /// <summary>
        /// DoubleClickZoom and ClickPotin are kept as raw strings, and this class does not parse
        /// them into any time value.
        /// </summary>
        private String _DoubleClickZoom;
        /// <summary>
        /// 雙擊時間段（點擊捕獲）
        /// </summary>
        public String DoubleClickZoom { get => _DoubleClickZoom; set => _DoubleClickZoom = value; }
        private String _ClickPotin;
        /// <summary>
        /// 單擊時間段（點擊捕獲）
        /// </summary>
        public String ClickPotin { get => _ClickPotin; set => _ClickPotin = value; }
        /// <summary>
        /// The three capture flags are independent bools, so nothing here prevents more than one,
        /// or none, from being true at once.
        /// </summary>
        private bool _IsStartGpuAndOpengl;
        /// <summary>
        /// 錄屏方式：GPU和OpenGl
        /// </summary>
        public bool IsStartGpuAndOpengl { get => _IsStartGpuAndOpengl; set => _IsStartGpuAndOpengl = value; }
        private bool _IsStartDriect3d;
        /// <summary>
        /// 錄屏方式：DX12錄制
        /// </summary>
        public bool IsStartDriect3d { get => _IsStartDriect3d; set => _IsStartDriect3d = value; }
        private bool _IsStartFFmepg;
        /// <summary>
        /// 錄屏方式：FFmepg軟件錄制
        /// </summary>
        public bool IsStartFFmepg { get => _IsStartFFmepg; set => _IsStartFFmepg = value; }
    }
}
