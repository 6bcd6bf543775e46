-- The local database's tables, created when the database file is first opened (DbHelper).

-- 下载记录 (DownInfoSQL)
CREATE TABLE IF NOT EXISTS bs_downinfo (
    DownGuid TEXT, UserID TEXT, ClassID TEXT, CourseID TEXT, CoursewareId TEXT, SubjectId TEXT,
    ModuleId TEXT, CourseModuleId TEXT, CatalogId TEXT, CtapId TEXT, Title TEXT, CoursewareTitle TEXT,
    CatalogName TEXT, LocalCoursewareId TEXT, Context TEXT, SectionId TEXT, CtapStatus INT,
    SortOrder INT, IsRead INT, IsFind INT, CourseType TEXT, Size INTEGER, StudyProgress INT,
    IsMust INT, Status INT, FromType INT, ClassTypeId TEXT, ClassProgress INT, LocalPath TEXT,
    LenthOfProgramme INT, IsPack INT DEFAULT 0
);

-- 系统设置, one row (SystemConfigSQL)
CREATE TABLE IF NOT EXISTS bs_systemconfig (
    Id INTEGER PRIMARY KEY, VideoUrl TEXT, FileUrl TEXT, UserId TEXT, IsStartUp BOOLEAN, ShowTip INT,
    BitRate INT, DownCount INT, DecodeWay INT, VideoDriverWay INT, ProjectID TEXT, ClassID TEXT,
    Other TEXT, DoubleClickZoom TEXT, ClickPotin TEXT, IsStartGpuAndOpengl BOOLEAN,
    IsStartDriect3d BOOLEAN, IsStartFFmepg BOOLEAN
);

-- 保存的登录用户 (UserDataSQL)
CREATE TABLE IF NOT EXISTS DM_USER_DATA (
    UserId TEXT PRIMARY KEY, UserName TEXT, UserPwd TEXT, Code TEXT, Avatar TEXT, UserTel TEXT,
    IsRemberPwd BOOLEAN, LastLoginTime DATETIME, UniqueCode TEXT, LoginName TEXT, Token TEXT,
    UserYoulunum TEXT, DurationTime INTEGER, LastWeChatBidingRemind DATETIME, last_login_type INT
);

-- 待上传的播放记录 (PlayRecordSQL)
CREATE TABLE IF NOT EXISTS bs_playrecord (
    NewGuid TEXT, UserId TEXT, pojectId TEXT, classId TEXT, modulId TEXT, catalogId TEXT, courseId TEXT,
    coursewareId TEXT, playrdIP TEXT, playrdStarttime TEXT, playrdDevice TEXT, playrdDevicename TEXT,
    playrdDeviceos TEXT, playrdDeviceversion TEXT, playrdMcc TEXT, playrdDuration INT, playrdOfflinestatus TEXT
);

-- 下载的文档 (DownDocumentSQL)
CREATE TABLE IF NOT EXISTS bs_downdocument (
    CourseWareId TEXT, CourseWare TEXT, DocName TEXT, DocMd5 TEXT, DocType INT, Status INT, IsCatalog BOOLEAN,
    Url TEXT, IsLoadPackage BOOLEAN, IsLoadCatalogPackage BOOLEAN, IsDownloading BOOLEAN, TargetFile TEXT,
    SetupFile TEXT, EditTime DATETIME, PRIMARY KEY (CourseWareId, DocMd5)
);

-- 文档的播放记录 (PlayerShowSQL)
CREATE TABLE IF NOT EXISTS bs_playershow (
    CoursewareId TEXT PRIMARY KEY, CoursewareName TEXT, Path TEXT, ParseSetting TEXT, IsCatalog BOOLEAN,
    TargetFile TEXT, Edittime TEXT, DocMd5 TEXT, CWStatus INT, Platform INT
);
