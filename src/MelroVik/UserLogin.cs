/*
 * Shows a web page in a docked browser inside a login window. Once SetLoginInfo receives a token
 * and a user name, it writes them to SysConfigInfo's shared CurrentToken and CurrentUser, logs the
 * name and closes the window.
 */
using System;
using System.Windows.Forms;

namespace MelroVik
{
    /// <summary>
    /// 登录与用户信息窗体：显示服务的页面，页面脚本通过 window.external 交回登录信息，故须 ComVisible。
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class UserLogin : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;

        public UserLogin(string url, string user)
        {
            // This has to come first, because webBrowser1 is only created in InitializeComponent
            // and is handed on below.
            InitializeComponent();
            Url = url;
            User = user;
            TaskPnlSys.IniWebBrowse(webBrowser1, this, url);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            // 
            // UserLogin
            // 
            this.ClientSize = new System.Drawing.Size(460, 520);
            this.Controls.Add(this.webBrowser1);
            this.MaximizeBox = false;
            this.Name = "UserLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 页面地址
        /// </summary>
        public string Url { get; private set; }

        /// <summary>
        /// 打开窗体时的用户
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// 登录页面交回 token 与用户名
        /// </summary>
        public void SetLoginInfo(string token, string user)
        {
            SysConfigInfo.CurrentToken = token;
            // The User property keeps the name given at construction; only CurrentUser gets the
            // returned one.
            SysConfigInfo.CurrentUser = user;
            SysConfigInfo.AddLog("UserLogin SetLoginInfo User=" + user);
            this.Close();
        }
    }
}
