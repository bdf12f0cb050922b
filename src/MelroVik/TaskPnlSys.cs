/*
 * A task-pane control holding one WebBrowser that fills it. A page URL is loaded once, and the
 * control itself is handed to the page's script. The page can then read the current ribbon command
 * and pass a chosen template back into static members of Ribbon1.
 */
using System;
using System.Windows.Forms;

namespace MelroVik
{
    /// <summary>
    /// 系统页面窗格（校验结果、中间页面、选择模板）。与 TaskPnlStyle 相同，控件本身交给页面脚本
    /// （window.external），故须 ComVisible。
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TaskPnlSys : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;

        public TaskPnlSys()
        {
            InitializeComponent();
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
            // TaskPnlSys
            // 
            this.Controls.Add(this.webBrowser1);
            this.Name = "TaskPnlSys";
            this.Size = new System.Drawing.Size(407, 746);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 当前加载的页面地址
        /// </summary>
        public string Url { get; private set; }

        public void IniWebBrowse(string url)
        {
            Url = url;
            IniWebBrowse(webBrowser1, this, url);
        }

        /// <summary>
        /// 加载页面一次，禁用右键菜单，并把宿主对象交给页面脚本
        /// </summary>
        internal static void IniWebBrowse(WebBrowser webBrowser, object scriptHost, string url)
        {
            // Navigation happens only while the browser has no document. A second call after a
            // page has loaded does nothing, even with a different URL, though the instance
            // overload still updates Url.
            if (webBrowser.Document == null)
            {
                try
                {
                    webBrowser.Navigate(url);
                    webBrowser.IsWebBrowserContextMenuEnabled = false;
                    webBrowser.ObjectForScripting = scriptHost;
                }
                catch (Exception ex)
                {
                    // Failures are logged and shown to the user rather than thrown, so
                    // ShowSysTaskPanes still adds the pane, with a blank browser.
                    SysConfigInfo.AddErrorLog("IniWebBrowse Error! url=" + url + " Error=" + ex);
                    MessageBox.Show("插件加载页面错误，错误原因：" + ex.Message, "错误提示");
                }
            }
        }

        /// <summary>
        /// 页面读取当前点击的功能区命令，中间页面据此显示不同内容
        /// </summary>
        public string GetClickType()
        {
            return ThisAddIn.clickType;
        }

        /// <summary>
        /// 选择模板页面选定模板
        /// </summary>
        public void SetTemplate(string tmpId, string tmpName)
        {
            SysConfigInfo.AddLog("SetTemplate tmpId=" + tmpId + " tmpName=" + tmpName);
            Ribbon1.TemplateId = tmpId;
            Ribbon1.TemplateName = tmpName;
        }
    }
}
