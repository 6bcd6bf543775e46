using System.IO;
using System.Net;
using System.Net.Sockets;
using ClientCommon.Helper;
using ClientCommon.Model;
using Common.Model;
using LanleVia.Common;
using Xunit;

namespace LanleVia.Tests
{
    [Collection("app")]
    public class ApiTests
    {
        private readonly ServerProcess server;

        public ApiTests(ServerFixture f)
        {
            server = f.Server;
        }

        [Fact]
        public void CaptchaPasswordAndSmsLogin()
        {
            // Logging in must also make the returned token the current user's token; the later
            // calls in this test depend on that.
            var login = server.LogIn("student1", "pass1234");
            Assert.Equal(0, login.Code);
            Assert.True(login.Data.isEndHaveOpen);
            Assert.Equal(login.Data.token, GlobalVariable.CurrentUser.token);
            Assert.Equal("张三", ApiHelper.UserInfo(login.Data.token).Data.userNickname);

            Assert.Equal(0, ApiHelper.SendPhoneCode("13800000002").Code);
            // A second code to the same number straight after the first is expected to be refused,
            // so the two sends must stay in this order.
            Assert.Throws<BusinessException>(() => ApiHelper.SendPhoneCode("13800000002"));
            // The sent code is read back from the server's output line that starts with this
            // prefix.
            var phone = ApiHelper.PhoneLogin("13800000002", server.Logged("api sms 13800000002 "));
            Assert.Equal("2", phone.Data.userId);
        }

        [Fact]
        public void ErrorsExpiredTokenAndNetworkFailure()
        {
            bool lost = false;
            // The action is static, so the finally block resets it for the tests that follow.
            TokenLoseEfficacyV1.LoseEfficacyAction = () => lost = true;
            try
            {
                // The server never issued this token, so the call must give the expired-token code
                // and fire the action.
                GlobalVariable.CurrentUser = new UserDataModel { UserId = "1", Token = "not-issued" };
                Assert.Equal(ErrorCode.GLOBAL_ERROR_TOKEN_EXPIRED.Code, ApiHelper.UserInfo("not-issued").Code);
                Assert.True(lost);
                new global::Common.Data.PlayRecordSQL().Add(new PlayRecordModel { NewGuid = "pr-1", UserId = "9" });
                // Cleared here so that the wait below sees only the call made by the upload.
                lost = false;
                VideoHelper.UploadPlayRecord("9");
                Ui.WaitFor(() => lost);
                // With the token refused, the user 9 record must stay in the local store, exactly
                // once.
                Assert.Single(new global::Common.Data.PlayRecordSQL().GetList("9"));

                var image = new MemoryStream(new byte[] { 1, 2, 3 });
                // A port found free now: nothing answers there.
                var free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                int port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
                Assert.Equal("30000", ApiHelper.LiveUploadCameraImageToFileServer("http://127.0.0.1:" + port + "/upload", image, "file", "shot.png"));
            }
            finally
            {
                TokenLoseEfficacyV1.LoseEfficacyAction = null;
            }
        }

        [Fact]
        public void SocketMessagesArriveWholeAndCloseEndsTheReads()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var received = new System.Collections.Concurrent.ConcurrentQueue<string>();
            var client = new SocketClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) { OnReceive = (data, cmd) => received.Enqueue(cmd + ":" + data) };
            using (var peer = listener.AcceptTcpClient())
            {
                // This writes three objects back to back in one write. The first carries 600
                // three-byte characters (1800 bytes). The second has a "}" inside a string. The
                // third has a number as its data, which must arrive as "1".
                var bytes = System.Text.Encoding.UTF8.GetBytes("{\"cmd\":\"A\",\"data\":\"" + new string('学', 600) + "\"}{\"cmd\":\"B\",\"data\":\"}\"}{\"cmd\":\"C\",\"data\":1}");
                peer.GetStream().Write(bytes, 0, bytes.Length);
                Ui.WaitFor(() => received.Count == 3);
                Assert.Equal(new[] { "A:" + new string('学', 600), "B:}", "C:1" }, received);
                client.Close();
                // The pause gives the client's reads time to end while the peer connection is
                // still open.
                System.Threading.Thread.Sleep(500);
            }
            listener.Stop();
        }

        [Fact]
        public void AesDecryptReadsWhatEncryptWrote()
        {
            string text = "学员 student1 的登录记录";
            Assert.Equal(text, AesHelper.Decrypt(AesHelper.Encrypt(text, "key-1"), "key-1"));
        }

        [Fact]
        public void ReplFlagOfAnAnonymousObject()
        {
            // The result follows the value of repl, even though no property is named replText.
            Assert.True(global::Common.ExpansionHelper.IsPropertyExist(new { repl = true }, "replText"));
            Assert.False(global::Common.ExpansionHelper.IsPropertyExist(new { repl = false }, "replText"));
        }
    }
}
