/*
 * Checks the add-in's login handling against ServiceStandIn: the timer that enables user buttons,
 * expiry of token.txt, the single login form shown when there is no token, a token the service
 * rejects, an unreachable address fixed through IPConfig, and the modal user-info form.
 * NewHost(null, null, "") starts a host with a new document and no token.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace MelroVik.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Timer_EnablesUserButtonsOnlyWithToken()
        {
            Env.Run(() =>
            {
                var host = Env.NewHost(null, null, "");
                Env.Pump(1000);
                Assert.False(host.Buttons[Env.Ribbon.btnUser].Enabled);
                SysConfigInfo.CurrentToken = Env.Token;
                SysConfigInfo.CurrentUser = Env.User;
                // The second Pump lets the timer see the token and user set just above, and
                // HostForm copies the trimmed label onto the button.
                Env.Pump(1000);
                Assert.True(host.Buttons[Env.Ribbon.btnUsers].Enabled);
                Assert.Equal(Env.User, host.Buttons[Env.Ribbon.btnUser].Text);
            });
        }

        [Fact]
        public void TokenFile_IsUsedForTwoDaysThenDeleted()
        {
            Env.Run(() =>
            {
                Env.NewHost(null, null, "");
                string tokenPath = Env.Dir + "token.txt";
                // The file is written after NewHost, yet CurrentToken returns its content, so the
                // getter reads token.txt.
                File.WriteAllText(tokenPath, Env.Token);
                Assert.Equal(Env.Token, SysConfigInfo.CurrentToken);
                // The last write is two days and one minute ago, just past two days, so the getter
                // returns "" and deletes the file.
                File.SetLastWriteTime(tokenPath, DateTime.Now.AddDays(-2).AddMinutes(-1));
                Assert.Equal("", SysConfigInfo.CurrentToken);
                Assert.False(File.Exists(tokenPath));
            });
        }

        [Fact]
        public void NoToken_OpensOneLoginForm_AndThePageLoginSetsTheToken()
        {
            Env.Run(() =>
            {
                Env.NewHost(null, null, "");
                // Two different buttons pressed without a token still leave exactly one UserLogin
                // form and no task pane.
                Env.Click(Env.Ribbon.btnjc);
                Env.Click(Env.Ribbon.btnzdpb);
                UserLogin login = System.Windows.Forms.Application.OpenForms.OfType<UserLogin>().Single();
                Assert.Equal("登录", login.Text);
                Assert.Equal(Env.ServiceUrl + "/docty/ty/loginRegister/html?path=office", login.Url);
                Assert.Empty(SysConfigInfo.dicJcTaskPane);

                // SetLoginInfo stores the token and user and closes the login form.
                login.SetLoginInfo(Env.Token, Env.User);
                Assert.Equal(Env.Token, SysConfigInfo.CurrentToken);
                Assert.Equal(Env.User, SysConfigInfo.CurrentUser);
                Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<UserLogin>());
            });
        }

        [Fact]
        public void RejectedToken_ClearsTokenAndTemplate()
        {
            Env.Run(() =>
            {
                // "expired" is not registered in ServiceStandIn, so the check request gets the 401
                // reply, and the add-in shows one message and clears both the token and the
                // template id.
                Env.NewHost(null, null, "expired");
                Ribbon1.TemplateId = "7";
                var messages = Env.Click(Env.Ribbon.btnjc);
                Assert.Equal(new[] { "当前用户登录信息失效，请重新登录。" }, messages);
                Assert.Equal("", SysConfigInfo.CurrentToken);
                Assert.Equal("", Ribbon1.TemplateId);
                Assert.Empty(SysConfigInfo.dicJcTaskPane);
            });
        }

        [Fact]
        public void NoService_ShowsMessageThenIPConfig_WhoseAddressIsSavedAndUsed()
        {
            Env.Run(() =>
            {
                Env.NewHost(null, "http://127.0.0.1:18099");
                // With Config.js gone, the first click shows the network message and then
                // IPConfig; closing that dialog writes no file.
                File.Delete(Env.Dir + "Config.js");
                Action<Form> cancel = form => ((IPConfig)form).Close();
                Assert.Equal(new[] { "网络异常或连接超时，请联系管理员！" }, Env.Click(Env.Ribbon.btnjc, cancel));
                Assert.False(File.Exists(Env.Dir + "Config.js"));

                Action<Form> typeAddress = form =>
                {
                    Env.AllControls(form).OfType<TextBox>().Single().Text = Env.ServiceUrl;
                    Env.AllControls(form).OfType<Button>().Single(b => b.Text == "确定").PerformClick();
                };
                // Typing the address and pressing 确定 saves it to Config.js and ServiceIP, although
                // this click still shows the network message; only the third click succeeds and
                // creates one pane.
                Assert.Equal(new[] { "网络异常或连接超时，请联系管理员！" }, Env.Click(Env.Ribbon.btnjc, typeAddress));
                Assert.Equal(Env.ServiceUrl, File.ReadAllText(Env.Dir + "Config.js"));
                Assert.Equal(Env.ServiceUrl, SysConfigInfo.ServiceIP);

                Assert.Empty(Env.Click(Env.Ribbon.btnjc));
                Assert.Single(SysConfigInfo.dicJcTaskPane);
            });
        }

        [Fact]
        public void Users_OpensModalUserInfoForm()
        {
            Env.Run(() =>
            {
                Env.NewHost();
                UserLogin info = null;
                // The answer runs while the form is shown modally, checks Modal and closes it so
                // that Click can return.
                Env.Click(Env.Ribbon.btnUsers, form => { info = (UserLogin)form; Assert.True(info.Modal); form.Close(); });
                Assert.Equal("用户信息", info.Text);
                Assert.Equal(new System.Drawing.Size(570, 428), info.ClientSize);
                Assert.Equal(Env.ServiceUrl + "/docty/ty/officeUserInfo?path=office&token=" + Env.Token, info.Url);
            });
        }
    }
}
