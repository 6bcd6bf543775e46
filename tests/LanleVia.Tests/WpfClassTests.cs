using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ClientCommon.ApiDto;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Data;
using Common.Model;
using Xunit;

namespace LanleVia.Tests
{
    /// <summary>
    /// The class and course WPF screens' jobs that run without WPF types (the view models are internal, so
    /// they are reached by reflection), against the server stand-in as student2: a subject's modules with
    /// their lock and progress, a module's courses, a course's chapters, a chapter's coursewares, the live
    /// lesson's sign-in, and the WPF settings.
    /// </summary>
    [Collection("app")]
    public class WpfClassTests
    {
        private readonly ServerProcess server;

        public WpfClassTests(ServerFixture f)
        {
            server = f.Server;
            // Every test instance logs in again as student2. The assertion takes code 0 as
            // success.
            Assert.Equal(0, server.LogIn("student2", "pass5678").Code);
        }

        private static object Create(string viewModel, params object[] args)
        {
            // NonPublic is needed because the view models are internal. The constructor is picked
            // by the types of args.
            return Activator.CreateInstance(typeof(Main).Assembly.GetType("LanleVia.ViewModel." + viewModel), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        private static object Get(object owner, string property)
        {
            return owner.GetType().GetProperty(property).GetValue(owner);
        }

        private static void Set(object owner, string property, object value)
        {
            owner.GetType().GetProperty(property).SetValue(owner, value);
        }

        private static List<object> Items(object owner, string property)
        {
            // A null collection counts as empty.
            return ((IEnumerable)Get(owner, property) ?? new object[0]).Cast<object>().ToList();
        }

        [Fact]
        public void SubjectShowsItsModulesWithLockAndStudyProgress()
        {
            object subject = null;
            // Each call builds a fresh view model, so the second load reads the progress again
            // from the server.
            Func<List<object>> load = () =>
            {
                subject = Create("SubjectViewModel", "c-1", "ctap-1", "ct-1");
                Set(subject, "SubjectId", "s-1");
                Set(subject, "PypId", "pyp-1");
                Ui.Run(() => subject.GetType().GetMethod("GetClassModuls").Invoke(subject, null));
                // The wait ends only once a locked module exists and every module shows progress.
                // An empty list keeps it waiting.
                Ui.WaitFor(() => Items(subject, "ModuleList").Any(m => (bool)Get(m, "IsLock")) && Items(subject, "ModuleList").All(m => (bool)Get(m, "IsShowStudyProgress")));
                return Items(subject, "ModuleList");
            };
            var modules = load();
            Assert.Equal(new[] { "基础精讲", "强化提高" }, modules.Select(m => Get(m, "ModulName")));
            Assert.Equal(new object[] { false, true }, modules.Select(m => Get(m, "IsLock")));
            Assert.Equal("请先学完《基础精讲》", Get(modules[1], "LockedTip"));
            Assert.Equal("先学基础精讲，再做章节练习", Get(modules[0], "ModuleStudyAdvice"));
            Assert.Equal(5, Get(modules[0], "TaskTotalCount"));
            // The count is read, not fixed, so the check below only expects one more than this.
            int learned = (int)Get(modules[0], "CompleteTaskTotalCount");

            // A video played to its end counts as learned, with its time.
            ApiHelper.UploadPlayRecord(new PlayRecordRequest { playrds = new List<PlayRecordDto> { new PlayRecordDto { classId = "c-1", coursewareId = "101", playrdDuration = 600 } } });
            // The server must reflect the 600-second play before the reload, or the counts would
            // be stale.
            Ui.WaitFor(() => ApiHelper.GetClassModlusExtend("c-1", "pyp-1", "ct-1", "ctap-1", "s-1").First().learnedTime >= 600);
            modules = load();
            Assert.Equal(learned + 1, Get(modules[0], "CompleteTaskTotalCount"));
            // After the 600-second play, the study time is at least 0.2.
            Assert.True((double)Get(modules[0], "StudyTotalDatetime") >= 0.2);
            // Learning one video does not unlock the second module.
            Assert.True((bool)Get(modules[1], "IsLock"));
            Ui.Run(() => subject.GetType().GetMethod("UpdateIsContain").Invoke(subject, new object[] { "ct-1" }));
            Assert.Equal(new object[] { false, true }, new[] { Get(subject, "IsNoData"), Get(subject, "IsContainStar") });
        }

        [Fact]
        public void ModuleExpandsToItsCoursesWithProgress()
        {
            var module = Create("ClassModuleViewModel", "c-1", "ctap-1", "ct-1", "s-1", "pyp-1");
            Set(module, "ModulId", "m-1");
            // Collapsed, nothing is asked; expanded, the courses come once.
            Set(module, "IsExExtend", true);
            Ui.Run(() => module.GetType().GetMethod("GetClassCourseList").Invoke(module, null));
            // Courses arrive asynchronously; progress being shown marks the load as done.
            Ui.WaitFor(() => Items(module, "CourseList").Any(c => (bool)Get(c, "IsShowStudyProgress")));
            var course = Items(module, "CourseList").Single();
            Assert.Equal(new object[] { "1", "cm-1", "第一章 总论", 5 }, new[] { Get(course, "CourseId"), Get(course, "CourseModulId"), Get(course, "CourseName"), Get(course, "TaskTotalCount") });
        }

        [Fact]
        public void CourseListsItsChaptersAndALockedCourseLocksThem()
        {
            Func<string, string, string, bool, object> course = (modul, courseId, courseModulId, locked) =>
            {
                var c = Create("ClassCourseViewModel", "c-1", "ctap-1", "ct-1", "s-1", modul, locked, "pyp-1");
                Set(c, "CourseId", courseId);
                Set(c, "CourseModulId", courseModulId);
                // This is called off the UI thread. It leaves the course expanded by itself.
                c.GetType().GetMethod("GetCourseChaptList").Invoke(c, null);
                Assert.True((bool)Get(c, "IsExExtend"));
                return c;
            };
            var first = course("m-1", "1", "cm-1", false);
            Assert.Equal(new object[] { "第一章 总论", 5 }, new[] { Get(first, "CourseName"), Get(first, "TaskTotalCount") });
            var list = Items(first, "ChaptList");
            Assert.Equal(new[] { "1.1 会计概述", "1.2 会计要素" }, list.Select(c => Get(c, "ChaptName")));
            Assert.Equal(new[] { "ca-1", "1", "cm-1" }, new[] { Get(list[0], "ChaptId"), Get(list[0], "CourseId"), Get(list[0], "CourseModulId") });
            Assert.Contains(Get(list[0], "chapterCompletedNumber"), new[] { "未完成", "学习中", "已完成" });
            // A course created locked marks every chapter "已锁定" and IsLock.
            Assert.All(Items(course("m-2", "2", "cm-2", true), "ChaptList"), c => Assert.Equal(new object[] { "已锁定", true }, new[] { Get(c, "chapterCompletedNumber"), Get(c, "IsLock") }));
        }

        [Fact]
        public void ChapterListsItsCoursewaresWithPapersAndShowsItsDownloads()
        {
            Func<string, object> chapter = id =>
            {
                // The arguments are positional; the constructor is matched by their types.
                var c = Create("ClassCourseChaptViewModel", "c-1", "ctap-1", "ct-1", "s-1", "m-1", "cm-1", false, "pyp-1", "1", false);
                Set(c, "ChaptId", id);
                return c;
            };
            var chapt = chapter("ca-1");
            // ca-1 has no downloaded courseware of this user, so there is no red dot.
            Assert.False((bool)Get(chapt, "IsChaptShow"));
            Set(chapt, "IsExExtend", true);
            chapt.GetType().GetMethod("GetCourseWareExpend").Invoke(chapt, null);
            // The list stays null until the asynchronous load sets it.
            Ui.WaitFor(() => Get(chapt, "CourseWareList") != null);
            var wares = Items(chapt, "CourseWareList");
            // The server's order is kept: video "3", document "1", paper "2".
            Assert.Equal(new[] { "3", "1", "2" }, wares.Select(w => Get(w, "CoursewareType")));
            Assert.Equal(new object[] { "会计的概念与目标", "00:10:00", "ca-1", "1" }, new[] { Get(wares[0], "CoursewareName"), Get(wares[0], "CoursewareDurationText"), Get(wares[0], "ChaptId"), Get(wares[0], "CourseId") });
            Assert.EndsWith("/docs/102.pdf", (string)Get(wares[1], "CoursewareDownloadUrl"));
            var paper = Get(wares[2], "Paper");
            Assert.Equal(new object[] { "p-201", 4 }, new[] { Get(paper, "StagePaperId"), Get(paper, "QuestionTotal") });

            // A chapter with a courseware of this user's downloads shows its red dot.
            new DownInfoSQL().Add(new DownInfoModel { DownGuid = Guid.NewGuid().ToString("N"), UserID = GlobalVariable.CurrentUser.UserId, ClassID = "c-1", CatalogId = "ca-2", CoursewareId = "104" });
            // The view model is created after the record is added, so the dot is read from it.
            // ca-1, built anew, stays without one.
            var second = chapter("ca-2");
            Assert.True((bool)Get(second, "IsChaptShow"));
            Assert.False((bool)Get(chapter("ca-1"), "IsChaptShow"));
            Set(second, "IsExExtend", true);
            second.GetType().GetMethod("GetCourseWareExpend").Invoke(second, null);
            Ui.WaitFor(() => Get(second, "CourseWareList") != null);
            // Only courseware 104 matches the record, so only the first courseware is marked
            // downloaded.
            Assert.Equal(new object[] { true, false }, Items(second, "CourseWareList").Select(w => Get(w, "IsDownComplete")));
        }

        [Fact]
        public void VideoCoursewarePlaysInTheVideoWindowUntilItsDownloadIsPaused()
        {
            var main = Ui.Run(() => { var m = new Main(); m.Show(); return m; });
            try
            {
                var ware = Create("ClassCourseWareViewModel", "c-1", "ctap-1", "ct-1", "s-1", "m-1", "cm-1", false, "pyp-1", "ca-2", "1.2 会计要素", "1", false);
                Set(ware, "CoursewareId", "104");
                Set(ware, "Vid", "8495819ccd4057a6212a9d1424ee5c48_a");
                Ui.Call(ware, "OpenMedia");
                Play play = null;
                // OpenForms is read on the UI thread; the loop polls until a Play window exists.
                Ui.WaitFor(() => (play = Ui.Run(() => System.Windows.Forms.Application.OpenForms.OfType<Play>().FirstOrDefault())) != null);
                Assert.Equal("104", play.PlayId);
                Ui.Call(ware, "CloseMediaWithCourseId", "104");
                // The window may either be disposed or only hidden.
                Ui.WaitFor(() => play.IsDisposed || !Ui.Run(() => play.Visible));
            }
            finally
            {
                // Main is closed even on failure, so later tests in the "app" collection do not
                // find it open.
                Ui.Run(() => main.Close());
            }
        }

        /// <summary>
        /// The courseware's own document download. Its progress handler holds WPF's MessageBox, which Mono cannot
        /// load, so the courseware stops taking progress (Dispose) before the download ends.
        /// </summary>
        [Fact]
        public void DocumentCoursewareDownloadsAndIsRecorded()
        {
            var main = Ui.Run(() => new Main());
            // Id 2 is the user whose download records are queried as "2" below.
            typeof(Main).GetProperty("LoginUser").SetValue(main, new LoginUser { Id = 2, TenantId = 1 });
            var sql = new DownInfoSQL();
            try
            {
                var ware = Create("ClassCourseWareViewModel", "c-1", "ctap-1", "ct-1", "s-1", "m-1", "cm-1", false, "pyp-1", "ca-1", "1.1 会计概述", "1", false);
                Set(ware, "CoursewareId", "102");
                Set(ware, "CoursewareName", "会计概述讲义");
                Set(ware, "CoursewareType", "1");
                Set(ware, "CoursewareDownloadUrl", server.BaseUrl + "docs/102.pdf");
                Ui.Run(() => { ware.GetType().GetMethod("DownCourseWare").Invoke(ware, new object[] { main, "会计实务" }); ((IDisposable)ware).Dispose(); });
                // IsJoinDown is already set when DownCourseWare returns, before the download ends.
                Assert.True((bool)Get(ware, "IsJoinDown"));
                // The download runs in the background; the record appears only when it completes,
                // within 30 seconds.
                Ui.WaitFor(() => sql.GetModelList("2").Any(r => r.CoursewareId == "102"), 30000);
                var record = sql.GetModelList("2").Single(r => r.CoursewareId == "102");
                Assert.Equal(new[] { "c-1", "1", "ca-1" }, new[] { record.ClassId, record.CourseId, record.CatalogId });
                // The saved file must match the server's file byte for byte.
                Assert.Equal(System.IO.File.ReadAllBytes(System.IO.Path.Combine(server.DataDir, "www", "docs", "102.pdf")), System.IO.File.ReadAllBytes(record.LocalPath));
                // The server is told of the download: downStatus 1.
                Assert.Equal(1, ApiHelper.GetClassCourseWareList("ct-1", "c-1", "ctap-1", "s-1", "m-1", "cm-1", "1", "ca-1").Single(w => w.coursewareId == "102").downStatus);
            }
            finally
            {
                // Records and the "download" folder under the working directory are removed, so a
                // rerun starts empty.
                sql.GetModelList("2").Where(r => r.CoursewareId == "102").ToList().ForEach(r => sql.Del(r.DownGuid));
                if (System.IO.Directory.Exists("download"))
                    System.IO.Directory.Delete("download", true);
                Ui.Run(() => main.Dispose());
            }
        }

        [Fact]
        public void LiveLessonSignInTakesItsStateFromTheServer()
        {
            var ware = Create("ClassCourseWareViewModel", "c-1", "ctap-1", "ct-1", "s-1", "m-1", "cm-1", false, "pyp-1", "ca-2", "1.2 会计要素", "1", false);
            Set(ware, "CoursewareId", "105");
            // Result blocks the test thread, not the UI thread.
            Assert.True(((Task<bool>)Ui.Call(ware, "SetStudentSignType", "105")).Result);
            // 2026-01-10 19:00 to 21:00: ended (3) after it.
            Assert.Equal(DateTime.Now > new DateTime(2026, 1, 10, 21, 0, 0) ? "3" : "1", Get(ware, "CoursewareBeginState"));
        }

        [Fact]
        public void WpfSettingsAreSavedAndReadBack()
        {
            var settings = Create("SystemSetViewModel", "2", null);
            var model = Ui.Field<object>(settings, "model");
            // The current values are kept and written back at the end, so the stored settings are
            // left as they were.
            var before = new[] { "HandoutsDownLoadPath", "IsDownLoadComleteHint", "VideoDownLoadNumbers", "IsCpuDecode" }.ToDictionary(p => p, p => Get(model, p));
            Set(model, "HandoutsDownLoadPath", "handouts");
            Set(model, "IsDownLoadComleteHint", true);
            Set(model, "VideoDownLoadNumbers", (byte)3);
            Set(model, "IsCpuDecode", false);
            model.GetType().GetMethod("SetAllValue").Invoke(model, null);

            var saved = new SystemConfigSQL().GetModel();
            // The stored form differs from the view model's: true is stored as 1, CPU decoding off
            // as DecodeWay 2, and 3 downloads as 3.
            Assert.Equal(new object[] { "handouts", 1, 3, 2 }, new object[] { saved.FileUrl, saved.ShowTip, saved.DownCount, saved.DecodeWay });
            var again = Create("SystemSetViewModel", "2", null);
            // A new view model reads the values back. IsFirstforSetting is false once the settings
            // are saved.
            Assert.Equal(new object[] { "handouts", true, (byte)3, false, false }, new[] { Get(again, "HandoutsDownLoadPath"), Get(again, "IsDownLoadComleteHint"), Get(again, "VideoDownLoadNumbers"), Get(again, "IsCpuDecode"), Get(again, "IsFirstforSetting") });
            foreach (var value in before)
                Set(model, value.Key, value.Value);
            model.GetType().GetMethod("SetAllValue").Invoke(model, null);
        }
    }
}
