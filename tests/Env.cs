/*
 * Builds a shared test environment. On first use, Run starts ServiceStandIn on port 18090 with two
 * known tokens and starts a background STA thread that runs a WinForms message loop. Each test
 * body is then sent to that thread through a hidden control, and any failure is thrown again on
 * the caller. NewHost resets the add-in's static state in SysConfigInfo, Ribbon1 and ThisAddIn,
 * writes Config.js and builds a new HostForm. Answering and Click watch for new forms with a
 * timer, so message boxes are recorded and closed and other dialogs are answered while a button
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelroVik.Service;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using WordHost;
using Xunit;

namespace MelroVik.Tests
{
    /// <summary>
    /// 测试环境：一个运行消息循环的界面线程、127.0.0.1 上的服务替身、指向它的 Config.js，以及宿主窗口
    /// </summary>
    public static class Env
    {
        /// <summary>
        /// Only Token and OtherToken are registered with ServiceStandIn in Start; any other token,
        /// including "expired" or "", gets the service's 401 reply.
        /// </summary>
        public const string Token = "token-a";
        public const string User = "张三";
        public const string OtherToken = "token-b";
        /// <summary>
        /// The port here must match the 18090 passed to ServiceStandIn in Start; tests that want an
        /// unreachable service use 18099 instead.
        /// </summary>
        public static readonly string ServiceUrl = "http://127.0.0.1:18090";
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Stays null until the first Run, which is how Start runs only once; afterwards it is the
        /// Invoke target bound to the UI thread.
        /// </summary>
        private static Control invoker;
        private static HostForm host;

        /// <summary>
        /// 第一次使用时启动服务替身与界面线程
        /// </summary>
        private static void Start()
        {
            // The service is started once for the whole run and never stopped, so templates it
            // saves in one test remain for later tests.
            new ServiceStandIn(18090, new Dictionary<string, string> { { Token, User }, { OtherToken, "李四" } }).Start();
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                // The control's handle is created on the UI thread so Invoke has a window owned by
                // that thread; the event makes Start wait for this before storing invoker.
                control = new Control();
                control.CreateControl();
                ready.Set();
                // Application.Run without a form keeps the loop alive for good; IsBackground lets
                // the test process exit anyway.
                System.Windows.Forms.Application.Run();
            }) { IsBackground = true };
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            invoker = control;
        }

        /// <summary>
        /// 在界面线程上运行；断言失败在调用方抛出
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            if (invoker == null)
            {
                Start();
            }
            // Invoke blocks until the action has run on the UI thread; the exception is caught
            // there and rethrown here with the same message and the original as InnerException, so
            // the failure is reported in the calling test.
            invoker.Invoke(new MethodInvoker(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
            }));
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// 以服务地址、已登录用户重新开始：关闭上一个宿主，清空插件的静态状态，打开文档（null 为新建文档）
        /// </summary>
        public static HostForm NewHost(string documentPath = null, string serviceUrl = null, string token = Token)
        {
            if (host != null)
            {
                // Ribbons are disposed on their own because HostForm holds them only in its
                // Ribbons array, not among its controls.
                foreach (RibbonBase ribbon in host.Ribbons) ribbon.Dispose();
                host.Dispose();
            }
            // ServiceIP is cleared together with the rewrite of Config.js, so an address cached by
            // an earlier test is not carried over.
            File.WriteAllText(Dir + "Config.js", serviceUrl ?? ServiceUrl);
            SysConfigInfo.ServiceIP = null;
            // Deleting token.txt keeps a token file written by an earlier test from becoming
            // current; an empty token means logged out, so CurrentUser becomes null.
            File.Delete(Dir + "token.txt");
            SysConfigInfo.CurrentToken = token;
            SysConfigInfo.CurrentUser = token == "" ? null : User;
            SysConfigInfo.DefaultTypeFormat = null;
            SysConfigInfo.dicJcTaskPane.Clear();
            SysConfigInfo.ZWMBList.Clear();
            SysConfigInfo.ZWMBListNoSave.Clear();
            SysConfigInfo.DicStylePageList.Clear();
            SysConfigInfo.WordTemplateDoc = null;
            Ribbon1.defaultTempId = null;
            Ribbon1.TemplateId = "";
            ThisAddIn.clickType = null;
            // HostForm's constructor opens the document, starts the add-in and raises ribbon Load,
            // so all resets must come before it.
            host = new HostForm(documentPath);
            return host;
        }

        public static Ribbon1 Ribbon { get { return Globals.Ribbons.Ribbon1; } }

        /// <summary>
        /// 活动文档的任务窗格（键为 文档ID_窗格标记）
        /// </summary>
        public static Microsoft.Office.Tools.CustomTaskPane Pane(string mark)
        {
            // The key is the active document's id, an underscore and the mark, so only panes made
            // for the document active now are found.
            return SysConfigInfo.dicJcTaskPane[SysConfigInfo.GetGuidDStr() + "_" + mark];
        }

        public static WordDocument Active { get { return (WordDocument)Globals.ThisAddIn.wordapp.ActiveDocument; } }

        /// <summary>
        /// 处理消息一段时间，让 timer1 等计时器运行
        /// </summary>
        public static void Pump(int milliseconds)
        {
            // DoEvents only pumps the calling thread, so Pump belongs inside Run; 1000 ms lets
            // HostForm's 300 ms refresh tick about three times.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// 运行 action；其间出现的消息框记下内容后关闭，其他新窗体交给 answer
        /// </summary>
        public static List<string> Answering(Action action, Action<Form> answer = null)
        {
            List<string> messages = new List<string>();
            // Forms open before the action are ignored, and each new form is added to seen as soon
            // as it is found, so it is handled only once.
            List<Form> seen = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            // A WinForms timer only ticks while the UI thread pumps messages, which a blocking
            // message box or modal dialog does with its own loop inside action; that is how such a
            // box gets closed.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(seen).ToList())
                {
                    seen.Add(form);
                    // Forms with a private instance field named msgbox_text count as message
                    // boxes; any other new form goes to answer, or stays open if there is none.
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        // Mono 的 WebBrowser 没有引擎，Navigate 偶尔抛出 NullReferenceException，其页面加载提示不计入
                        string message = (string)text.GetValue(form);
                        if (!(message.StartsWith("插件加载页面错误") && message.Contains("Object reference")))
                        {
                            messages.Add(message);
                        }
                        form.Close();
                    }
                    else if (answer != null)
                    {
                        answer(form);
                    }
                }
            };
            timer.Start();
            // The timer is disposed even when action throws; a box shown after action returns is
            // neither recorded nor closed.
            try { action(); }
            finally { timer.Dispose(); }
            return messages;
        }

        public static List<string> Click(RibbonButton button, Action<Form> answer = null)
        {
            return Answering(button.PerformClick, answer);
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            // Depth-first: each control comes before its own descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        /// <summary>
        /// 文件对话框：在“文件名”框填入路径并按“打开”
        /// </summary>
        public static Action<Form> ChooseFile(string path)
        {
            return form =>
            {
                // Takes the first editable combo box as the file-name field and the first button
                // whose text contains "Open", so it depends on the dialog's English labels.
                AllControls(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                AllControls(form).OfType<Button>().First(b => b.Text.Contains("Open")).PerformClick();
            };
        }

        /// <summary>
        /// 写一个 .docx，各段为 paragraphs
        /// </summary>
        public static string Docx(string name, params string[] paragraphs)
        {
            // Each document gets its own new folder, so tests can reuse a name such as 通知.docx
            // without clashing.
            string folder = Dir + "docs/" + Guid.NewGuid().ToString("N") + "/";
            Directory.CreateDirectory(folder);
            Microsoft.Office.Interop.Word.Docx.Write(folder + name, paragraphs);
            return folder + name;
        }

        public static string Marked(WordDocument doc)
        {
            // Gives only the highlighted characters, in order; for the text "ab\r" with only b
            // highlighted it returns "b".
            return new string(Enumerable.Range(0, doc.Text.Length).Where(i => doc.HighlightAt(i) == WdColorIndex.wdYellow).Select(i => doc.Text[i]).ToArray());
        }
    }
}
