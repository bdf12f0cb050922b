using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Web;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MelroVik
{
    /// <summary>
    /// ComVisible is required because the control assigns itself to ObjectForScripting, and
    /// WebBrowser rejects a non-COM-visible object there. Every public method here can therefore be
    /// called by the page's scripts through window.external.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class TaskPnlStyle : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private Microsoft.Office.Interop.Word._Document activewordDoc;

        object lockobj = new object();
        public static bool flag = true;

        public TaskPnlStyle()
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
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(407, 746);
            this.webBrowser1.TabIndex = 4;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser1_DocumentCompleted);
            // 
            // TaskPnlStyle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser1);
            this.Name = "TaskPnlStyle";
            this.Size = new System.Drawing.Size(407, 746);
            this.ResumeLayout(false);
        }

        public delegate void Navi();

        #region 初始化模版信息

        /// <summary>
        /// 初始化模版样式参数
        /// </summary>
        /// <param name="temId">模版ID</param>
        /// <param name="temName">模版名称</param>
        /// <param name="isDefault">是否模版</param>
        public void IniStyleInfo(string temId, string temName, bool isDefault, bool isDown, object activeDoc)
        {
            // When no document is passed, the document active in Word at this moment is used.
            if (activeDoc != null)
            {
                ActivewordDoc = (Microsoft.Office.Interop.Word._Document)activeDoc;
            }
            else
            {
                ActivewordDoc = wordDoc;
            }

            // These are static, so the last IniStyleInfo call sets them for every pane instance.
            isDefaultTemplate = isDefault;
            TemplateId = temId;
            isToDown = isDown;
            // Only an empty name is replaced; a null name is kept as null.
            TemplateName = temName == "" ? "自定义模版" : temName;
        }

        /// <summary>
        /// 模版doc
        /// </summary>
        public Microsoft.Office.Interop.Word._Document wordDoc
        {
            // This is read on every access, so it follows whichever document Word has active at
            // that time.
            get { return Globals.ThisAddIn.wordapp.ActiveDocument; }
        }

        /// <summary>
        /// 模版doc
        /// </summary>
        public Microsoft.Office.Interop.Word._Document ActivewordDoc
        {
            get { return activewordDoc; }
            set { activewordDoc = value; }
        }

        /// <summary>
        /// 生成doc
        /// </summary>
        public Microsoft.Office.Interop.Word.Document wordTmpDoc { get; set; }

        /// <summary>
        /// 模版id
        /// </summary>
        public static string TemplateId { get; set; }

        public static string TemplateName { get; set; }

        public static bool isDefaultTemplate { get; set; }
        public static bool isToDown { get; set; }

        public void IniWebBrowse(string url)
        {
            // Navigation happens only once. After the first page exists, later calls with another
            // url do nothing.
            if (webBrowser1.Document == null)
            {
                try
                {
                    // 加载页面内容
                    webBrowser1.Navigate(url);
                    //禁用右键菜单
                    webBrowser1.IsWebBrowserContextMenuEnabled = false;
                    // This exposes this control to the page's scripts. If Navigate throws, this
                    // line and the context-menu setting are skipped and the page has no host
                    // object.
                    webBrowser1.ObjectForScripting = this;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("插件加载页面错误，错误原因：" + ex.Message, "错误提示");
                }
            }
        }

        #endregion 初始化模版信息

        #region

        public void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // 调用js方法
            bool isDefault = false;
            // When clickType is xzmb, isDefault stays false whatever the template id is.
            if (!RibbonInfo.xzmb.ToString().Equals(ThisAddIn.clickType))
            {
                isDefault = Ribbon1.defaultTempId.StartsWith(TemplateId + "|");
            }
            // The page's answer tells whether it is already initialised. Null becomes "" and fails
            // TryParse, as does any text other than "true" or "false", so those cases count as not
            // initialised.
            object result = this.webBrowser1.Document.InvokeScript("setOfficeRange", new object[] { isDefault });
            this.webBrowser1.Document.InvokeScript("SetDocDocument", new object[] { ActivewordDoc });

            //初始化后需要重新制定样式
            result = result == null ? "" : result;
            bool isIni = false;
            bool.TryParse(result.ToString(), out isIni);
            if (!isIni)
            {
                // When downloading, a template document already held in SysConfigInfo is reused
                // instead of fetching it again.
                if (isToDown)
                {
                    if (SysConfigInfo.WordTemplateDoc == null)
                    {
                        this.GetRemoteFile();
                    }
                    else
                    {
                        wordTmpDoc = (Microsoft.Office.Interop.Word.Document)SysConfigInfo.WordTemplateDoc;
                    }
                }

                // wordTmpDoc is not reset in this method, so a document set on an earlier load
                // still takes precedence. It stays null when a download failed, and then the
                // pane's document is handed over instead.
                if (wordTmpDoc == null)
                {
                    // Activate makes Word's active document the one the page is given.
                    ActivewordDoc.Activate();
                    this.webBrowser1.Document.InvokeScript("SetDocument", new object[] { ActivewordDoc, TemplateId, TemplateName, isDefaultTemplate });
                }
                else
                {
                    wordTmpDoc.Activate();
                    this.webBrowser1.Document.InvokeScript("SetDocument", new object[] { wordTmpDoc, TemplateId, TemplateName, isDefaultTemplate });
                }
            }
            else
            {
                this.webBrowser1.Document.InvokeScript("setTemplateName", new object[] { TemplateName });
            }

            // 加载默认公文格式(选择模版样式时不加载)
            if (RibbonInfo.more.ToString().Equals(ThisAddIn.clickType) || RibbonInfo.zwmb.ToString().Equals(ThisAddIn.clickType))
            {
                this.webBrowser1.Document.InvokeScript("init", new object[] { });
                MoreInfoTemplate();
            }
            else
            {
                if (!isIni)
                {
                    this.webBrowser1.Document.InvokeScript("init", new object[] { });
                }
                SetDefaultStyle(ThisAddIn.clickType);
            }
            if (isToDown)
            {
                SysConfigInfo.AddDebugLog("isToDown=" + isToDown + " weboffice.axWebOffice1.Close() Remove ");
            }
            SysConfigInfo.AddDebugLog("TaskStyle.webBrowser1_DocumentCompleted---" + SysConfigInfo.GetGuidDStr());
        }

        #endregion

        #region 设置模版

        /// <summary>
        /// 选择模版
        /// </summary>
        private void SelectTemplate(string url = "")
        {
            url = SysConfigInfo.StrSystemIP + "/docty/styleSet/wps/selectWordTemplateView?path=office&token=" + SysConfigInfo.StrSystemToken;
            showModeldialg(url);
        }

        /// <summary>
        /// 我的模版
        /// </summary>
        private void MoreInfoTemplate(string url = "")
        {
            url = SysConfigInfo.StrSystemIP + "/docty/styleSet/taskPane?path=office&token=" + SysConfigInfo.StrSystemToken;
            showModeldialg(url);
        }

        #endregion 设置模版

        #region 调用HTML方法

        /// <summary>
        /// 调用HTML方法
        /// </summary>
        public void showModeldialg(string url, int width = 0, int height = 0)
        {
            // When width and height are both 0, only the url is passed, so the page uses its own
            // dialog size.
            if (width.Equals(height) && width.Equals(0))
                this.webBrowser1.Document.InvokeScript("showModeldialg", new object[] { url });
            else
                this.webBrowser1.Document.InvokeScript("showModeldialg", new object[] { url, width, height });
        }

        /// <summary>
        /// 设置默认格式类型
        /// </summary>
        /// <param name="info">格式类型</param>
        public void ChangeButtonState(string info)
        {
            SysConfigInfo.AddLog("ButtonInfo =" + info);
            SysConfigInfo.DefaultTypeFormat = info;
        }

        #endregion

        #region 设置样式

        /// <summary>
        /// 设置默认样式
        /// </summary>
        public void SetDefaultStyle(string sTypeName)
        {
            string param = SysConfigInfo.GetDefaultStyleName(sTypeName);
            // An empty result means the type has no default style, and the script is not called.
            if (string.IsNullOrEmpty(param))
                return;
            this.webBrowser1.Document.InvokeScript("setRangeOrgetStyleJson", new object[] { param });
        }

        #endregion 设置样式

        /// <summary>
        /// 获取远程文件
        /// </summary>
        public void GetRemoteFile()
        {
            try
            {
                string path = SysConfigInfo.StrSystemIP + "/docty/styleSet/wps/downTemplate?token=" + SysConfigInfo.StrSystemToken + "&tmplId=" + TemplateId;
                string strFileName = string.Empty;
                string strFilePath = string.Empty;
                WebClient webClient = new WebClient();
                string strResult = webClient.GetDownloadFile(path, SysConfigInfo.TempFilePath, ref strFileName, ref strFilePath);
                // strResult is the local path of the download. If the file is missing, the method
                // stops and wordTmpDoc keeps its earlier value.
                if (!File.Exists(strResult))
                {
                    MessageBox.Show("未找到文件！");
                    return;
                }

                try
                {
                    Microsoft.Office.Interop.Word.Document document = null;
                    try
                    {
                        // Open with repair is tried first. If it throws, OpenNoRepairDialog opens
                        // the same file without the repair prompt. If that also throws, the outer
                        // catch reports it and wordTmpDoc is left unchanged.
                        document = Globals.ThisAddIn.Application.Documents.Open(
                                                  strResult,
                                                  ConfirmConversions: Type.Missing,
                                                  ReadOnly: Type.Missing, //打开方式
                                                  AddToRecentFiles: Type.Missing,
                                                  PasswordDocument: Type.Missing,
                                                  PasswordTemplate: Type.Missing,
                                                  Revert: Type.Missing,
                                                  WritePasswordDocument: Type.Missing,
                                                  WritePasswordTemplate: Type.Missing,
                                                  Format: Type.Missing,
                                                  Encoding: Type.Missing,
                                                  Visible: Type.Missing,
                                                  OpenAndRepair: true,
                                                  DocumentDirection: Type.Missing,
                                                  NoEncodingDialog: Type.Missing,
                                                  XMLTransform: Type.Missing);
                        SysConfigInfo.AddDebugLog("axWebOffice1.LoadOriginalFile Replace!" + document.Name);
                    }
                    catch (Exception lex)
                    {
                        document = Globals.ThisAddIn.Application.Documents.OpenNoRepairDialog(strResult, ConfirmConversions: Type.Missing, ReadOnly: Type.Missing,
                                                                               AddToRecentFiles: Type.Missing, PasswordDocument: Type.Missing, PasswordTemplate: Type.Missing,
                                                                               Revert: Type.Missing, WritePasswordDocument: Type.Missing, WritePasswordTemplate: Type.Missing,
                                                                               Format: Type.Missing, Encoding: Type.Missing, Visible: Type.Missing, OpenAndRepair: true,
                                                                               DocumentDirection: Type.Missing, NoEncodingDialog: Type.Missing, XMLTransform: Type.Missing);

                        SysConfigInfo.AddErrorLog(@"axWebOffice1.LoadOriginalFile OpenNoRepairDialog Error!" + lex.Message + "  " + lex.ToString());
                    }

                    // If both opens returned null, the file is converted with GetDocxFile into a
                    // new folder named by CreateID, so repeated attempts never share a folder.
                    if (document == null)
                    {
                        string transFolder = SysConfigInfo.TempTrans2FilePath + SysConfigInfo.CreateID() + "/";
                        if (!Directory.Exists(transFolder))
                        {
                            // 文件不存在,则创建文件夹
                            Directory.CreateDirectory(transFolder);
                        }
                        // strFilePath, filled by GetDownloadFile, is appended to the folder, so it
                        // is used as a name relative to it.
                        string docxFilePath = transFolder + strFilePath;
                        if (File.Exists(docxFilePath))
                        {
                            File.Delete(docxFilePath);
                        }
                        SysConfigInfo.GetDocxFile(strResult, docxFilePath);
                        try
                        {
                            document = Globals.ThisAddIn.Application.Documents.Open(
                                 docxFilePath,
                                 ConfirmConversions: Type.Missing,
                                 ReadOnly: Type.Missing, //打开方式
                                 AddToRecentFiles: Type.Missing,
                                 PasswordDocument: Type.Missing,
                                 PasswordTemplate: Type.Missing,
                                 Revert: Type.Missing,
                                 WritePasswordDocument: Type.Missing,
                                 WritePasswordTemplate: Type.Missing,
                                 Format: Type.Missing,
                                 Encoding: Type.Missing,
                                 Visible: Type.Missing,
                                 OpenAndRepair: true,
                                 DocumentDirection: Type.Missing,
                                 NoEncodingDialog: Type.Missing,
                                 XMLTransform: Type.Missing);
                            SysConfigInfo.AddDebugLog("axWebOffice1.LoadOriginalFile Replace2!" + document.Name);
                        }
                        catch (Exception lex)
                        {
                            document = Globals.ThisAddIn.Application.Documents.OpenNoRepairDialog(docxFilePath, ConfirmConversions: Type.Missing, ReadOnly: Type.Missing,
                                                                                   AddToRecentFiles: Type.Missing, PasswordDocument: Type.Missing, PasswordTemplate: Type.Missing,
                                                                                   Revert: Type.Missing, WritePasswordDocument: Type.Missing, WritePasswordTemplate: Type.Missing,
                                                                                   Format: Type.Missing, Encoding: Type.Missing, Visible: Type.Missing, OpenAndRepair: true,
                                                                                   DocumentDirection: Type.Missing, NoEncodingDialog: Type.Missing, XMLTransform: Type.Missing);
                            SysConfigInfo.AddErrorLog(@"axWebOffice1.LoadOriginalFile2 OpenNoRepairDialog Error!" + lex.Message + "  " + lex.ToString());
                        }
                    }
                    // This can still be null, and DocumentCompleted then falls back to
                    // ActivewordDoc.
                    wordTmpDoc = document;
                }
                catch (Exception e)
                {
                    SysConfigInfo.AddErrorLog("GetRemoteFile LoadError!" + e);
                    MessageBox.Show(e.Message);
                }
            }
            catch (Exception e)
            {
                SysConfigInfo.AddErrorLog("GetRemoteFile DownError!" + e);
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// 提示信息
        /// </summary>
        public void ShowMessage(string mess)
        {
            System.Windows.Forms.MessageBox.Show(mess);
        }

        /// <summary>
        /// 重新加载样式规则
        /// </summary>
        public string GetUpdateTemplate(string tmplateId, string tmplateName, Object objCont)
        {
            string strResult = string.Empty;
            try
            {
                SysConfigInfo.AddDebugLog("TaskStyle.GetUpdateTemplate---docID111111=" + SysConfigInfo.GetGuidDStr());
                // The current document's id moves from the not-saved list into the history list,
                // without duplicates in the history.
                if (SysConfigInfo.ZWMBListNoSave != null)
                {
                    if (!SysConfigInfo.TaskPanelListHistory.Contains(SysConfigInfo.GetGuidDStr()))
                    {
                        SysConfigInfo.TaskPanelListHistory.Add(SysConfigInfo.GetGuidDStr());
                    }
                    SysConfigInfo.ZWMBListNoSave.Remove(SysConfigInfo.GetGuidDStr());
                }

                // If objCont is not a Word Document, this cast throws and is handled by the catch
                // below.
                Microsoft.Office.Interop.Word.Document wordDoc = (Microsoft.Office.Interop.Word.Document)objCont;

                string fileName = tmplateName + ".docx";
                // Path.GetFileName drops any directory part, so a name such as "a/b" gives
                // "b.docx", fails the comparison and is rejected. Characters invalid in paths also
                // throw here. Both cases end in the catch below and return an empty string.
                if (string.IsNullOrEmpty(tmplateName) || !string.Equals(fileName, Path.GetFileName(fileName), StringComparison.Ordinal))
                {
                    throw new ArgumentException("模版名称无效：" + tmplateName);
                }
                object path = SysConfigInfo.TempUpdate2FilePath + fileName;
                object opt = System.Reflection.Missing.Value;
                object fileFormat = Microsoft.Office.Interop.Word.WdSaveFormat.wdFormatDocumentDefault;
                // FullName must be read before SaveAs, because SaveAs points the document at the
                // new path. The old path is the key used to move the DicStylePageList entry.
                string oldfilePath = wordDoc.FullName;
                SysConfigInfo.AddDebugLog("TaskStyle.GetUpdateTemplate---savepath=" + path + "  oldfilePath=" + oldfilePath);
                wordDoc.SaveAs(ref path, ref fileFormat, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt, ref opt);
                Dictionary<string, string> stylePageLists = new Dictionary<string, string>();
                // On a hit, the existing entry is moved from the old path to the saved path. On a
                // miss, TryGetValue leaves null, so a new map is built that records the old path
                // as "true".
                if (SysConfigInfo.DicStylePageList.TryGetValue(oldfilePath, out stylePageLists))
                {
                    SysConfigInfo.DicStylePageList.Remove(oldfilePath);
                }
                else
                {
                    stylePageLists = new Dictionary<string, string>();
                    stylePageLists[oldfilePath] = "true";
                }
                SysConfigInfo.DicStylePageList[path.ToString()] = stylePageLists;
                SysConfigInfo.ZWMBList.Add(SysConfigInfo.GetGuidDStr());
                SysConfigInfo.AddDebugLog("TaskStyle.GetUpdateTemplate---docID=" + SysConfigInfo.GetGuidDStr());

                //上传文件
                string currentFilePath = SysConfigInfo.TempUpdate1FilePath + fileName;
                // File.Copy without overwrite throws when the target exists, so an earlier upload
                // copy is deleted first.
                if (File.Exists(currentFilePath))
                {
                    File.Delete(currentFilePath);
                }
                SysConfigInfo.AddDebugLog("TaskStyle.GetUpdateTemplate---currentFilePath=" + currentFilePath);
                // The upload reads a copy under TempUpdate1FilePath rather than the file just
                // saved at path.
                File.Copy(path.ToString(), currentFilePath);
                // The encoded name is used both as the form file name and in the query string.
                string tempname = HttpUtility.UrlEncode(tmplateName);
                FileStream fileStream = new FileStream(currentFilePath, FileMode.Open);
                byte[] fileBytes = new byte[fileStream.Length];
                fileStream.Read(fileBytes, 0, (int)fileStream.Length);
                fileStream.Close();
                fileStream.Dispose();
                MultipartForm form = new MultipartForm();
                form.AddFile("file", tempname, fileBytes, fileBytes.Length, Path.GetExtension(currentFilePath));
                string urlput = SysConfigInfo.StrSystemIP + "/docty/styleSet/file/userTemplate?token=" + SysConfigInfo.StrSystemToken + "&filename=" + tempname + "&filetype=" + Path.GetExtension(currentFilePath) + "&tempId=" + tmplateId;
                // The server's reply is returned to the calling script. On any failure the method
                // shows the message and returns an empty string.
                strResult = new WebClient().Post(urlput, form, "PUT");

                //重新加载模版
                webBrowser1.Document.InvokeScript("SetDocument", new object[] { objCont, tmplateId, tmplateName, isDefaultTemplate });
            }
            catch (Exception e)
            {
                SysConfigInfo.AddErrorLog("Style.GetUpdateTemplate LoadError!" + e);
                MessageBox.Show(e.Message);
            }

            return strResult;
        }

        /// <summary>
        ///  编辑按钮样式
        /// </summary>
        public void EditButtonState(string info, string oType)
        {
            // This sets the same value as ChangeButtonState but writes no log entry.
            SysConfigInfo.DefaultTypeFormat = info;
        }
    }
}
