/*
 * Wires the custom Word ribbon buttons to the add-in's task panes and file operations. Nearly
 * every button handler first calls CheckIsLogin, which returns the current token or an empty
 * string, and stops on empty. Most handlers then set ThisAddIn.clickType to a RibbonInfo name and
 * open a pane through ThisAddIn, using a SysConfigInfo page link and a pane id built from the
 * active document's GuidDStr plus a key constant. Template id, name and use flag are static, so
 * all Ribbon1 instances share them; TemplateId loads lazily from the server and is cleared on
 * logout. timer1_Tick keeps the user buttons and the style buttons in step with login state, while
 * the compare and auto-format handlers work on document files directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using Microsoft.Office.Tools.Ribbon;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using System.Web;
using Word = Microsoft.Office.Interop.Word;

namespace MelroVik
{
    public partial class Ribbon1
    {
        /// <summary>
        /// Backing field for TemplateId. Null or empty means "not loaded", so the next read of
        /// TemplateId queries the server again.
        /// </summary>
        private static string tempId; //模板ID
        /// <summary>
        /// This is set only after a successful fetch, in the form "id|True" or "id|False". The
        /// TemplateId setter also uses it to ignore an assignment of this combined string.
        /// </summary>
        public static string defaultTempId;//默认tempId，包含tempId与isDefault组合
        /// <summary>
        /// Backing field for TemplateName. When it is null or empty, the getter stores and returns
        /// the default name instead.
        /// </summary>
        private static string templateName;   //模版名称
        /// <summary>
        /// The copy of the chosen comparison file, opened in Word by CompareWordTest. Each new
        /// comparison overwrites this reference.
        /// </summary>
        private Microsoft.Office.Interop.Word.Document TmpCompareDoc;
        /// <summary>
        /// Path the user picked for the last comparison. The file at this path is only copied; it
        /// is never opened or marked.
        /// </summary>
        private string compareFilePath;
        public static string DefaultTypeFormatInfo{ get; set; }//默认文档格式，标题、正文等是否存在
        /// <summary>
        /// Prefix put in front of the file name opened after auto formatting. openStyleSetFile
        /// checks for it, so a file that already carries it is not prefixed a second time.
        /// </summary>
        const string preStyleExtName = "排版结果_"; //排版结果前缀

        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            // All seven style buttons start disabled. Only timer1_Tick enables them, and only
            // those named in SysConfigInfo.DefaultTypeFormat.
            ResetButtonState(false);
        }

        /// <summary>
        /// Reading this property can trigger a blocking server request. While tempId is empty,
        /// every read tries the fetch again, so a failed fetch is retried on the next read rather
        /// than cached.
        /// </summary>
        public static string TemplateId
        {
            get
            {
                if (string.IsNullOrEmpty(tempId))
                {
                    try
                    {
                        //从接口获取的默认tempId
                        WebClient client = new WebClient();
                        // The reply is not parsed as JSON. Quotes and braces are stripped, the
                        // text is split on commas, and fixed positions are read. For example, a
                        // body like {"a":1,"b":2,"c":3,"data":{"tmplId":"42","isUser":true}}
                        // flattens to a:1,b:2,c:3,data:tmplId:42,isUser:true. Element 3 then
                        // yields "42" and element 4 yields true.
                        byte[] buffersp = client.GetData(SysConfigInfo.StrSystemIP + "/docty/styleSet/userTemplateId?token=" + SysConfigInfo.StrSystemToken);
                        string strtmp = System.Text.Encoding.UTF8.GetString(buffersp);
                        string[] strtmSplit = strtmp.Replace("\"", "").Replace("{", "").Replace("}", "").Split(',');
                        // At least five parts are required before indices 3 and 4 are read. With
                        // fewer parts, nothing is assigned and the getter returns the old empty
                        // value.
                        if (strtmSplit.Length > 4)
                        {
                            tempId = strtmSplit[3].Replace("data:tmplId:", "");
                            // Only the exact lowercase text "true" counts as true. defaultTempId
                            // is built with bool.ToString, which gives "True" or "False"; for the
                            // example above it becomes "42|True".
                            TemplateIsUse = strtmSplit[4].Replace("isUser:", "") == "true";
                            defaultTempId = tempId + "|" + TemplateIsUse;
                        }
                    }
                    catch (Exception) { }                   

                }
                // May still be null or empty after a failed or short reply. Every caller here
                // checks IsNullOrEmpty and shows the fetch-failure message.
                return tempId;
            }
            set
            {
                // Only the combined defaultTempId string itself ("id|True") is ignored, since it is
                // not a template id. Any id, the default one included, replaces the chosen template.
                // Empty or null is always accepted, which is how logout clears the cache.
                if (!string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(defaultTempId) && defaultTempId.Equals(value))
                    return;
                // An empty value clears the cache, which makes the next getter call fetch from the
                // server again.
                tempId = value;
            }
        }

        public static string TemplateName
        {
            get
            {
                // Because the getter stores the default name here, it never returns null or empty.
                if (string.IsNullOrEmpty(templateName))
                    templateName = "默认模版";

                return templateName;
            }
            set
            {
                // Setting null or empty is allowed; the next read turns it back into the default
                // name.
                templateName = value;
            }
        }
        /// <summary>
        /// Set only by the TemplateId fetch in this file. more_Click passes it on to the style
        /// pane, while RunStyleSet passes a fixed true instead.
        /// </summary>
        public static bool TemplateIsUse { get; set; } //是否使用模板
        private void btnjc_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin()))
            {
                return;
            }

            //关闭之前的所有纠错窗口
            foreach (var item in SysConfigInfo.TaskPanelListHistory)
            {
                // Earlier check panes in the history list are removed or hidden first, so they do
                // not remain beside the pane opened below.
                SysConfigInfo.RemoveOrHideTaskPanel(SysConfigInfo.CHECKKEY, item);
            }
            try
            {
                ThisAddIn.clickType = RibbonInfo.gwjc.ToString();
                // Case ids are looked up by document Name, not full path. Two open files with the
                // same name in different folders therefore share one stored case id.
                string wordDocText = Globals.ThisAddIn.Application.ActiveDocument.Name;
                //根据名称获取存储的对应纠错ID
                string wordDocCaseId = string.Empty;
                if (!Globals.ThisAddIn.DocDicInfo.TryGetValue(wordDocText, out wordDocCaseId))
                {
                    // A fresh id is created when none is stored. This method does not add it to
                    // DocDicInfo, so another click without a stored id creates a different one.
                    wordDocCaseId = SysConfigInfo.CreateID();
                }

                string sPageUrl = SysConfigInfo.GetJCLink() + "&caseId=" + wordDocCaseId;
                // The pane id ties the pane to the active document via GuidDStr, followed by the
                // check key.
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.CHECKKEY;   //自动纠错ID
                SysConfigInfo.AddDebugLog("WordCheck-PannelID=" + paneId);
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "校验结果", "right", true);
            }
            catch (Exception eee)
            {
                SysConfigInfo.AddErrorLog("纠错操作Error：" + eee.Message + "  " + eee.ToString());
            }


        }

        //Log调试  浏览目录
        private void ShowPath()
        {
            // Debug helper that shows configuration values and process paths in message boxes. It
            // also creates the TempFile\tran folder under SysBasePath if that folder is missing.
            MessageBox.Show("SysBasePath=" + SysConfigInfo.SysBasePath);
            MessageBox.Show("StrSystemToken=" + SysConfigInfo.StrSystemToken);
            MessageBox.Show("StrSystemIP=" + SysConfigInfo.StrSystemIP);
            MessageBox.Show("ServiceIP=" + SysConfigInfo.ServiceIP);
            MessageBox.Show("CurrentToken=" + SysConfigInfo.CurrentToken + "---CurrentUser=" + SysConfigInfo.CurrentUser);

            if (!Directory.Exists(SysConfigInfo.SysBasePath + "TempFile\\tran/"))
            {
                Directory.CreateDirectory(SysConfigInfo.SysBasePath + "TempFile\\tran/");
            }
            MessageBox.Show("AppD、" + AppDomain.CurrentDomain.BaseDirectory);
            string cmdtype = RibbonInfo.gwjc.ToString();  //文档校验
            string cmdWSTYPE = Enum.GetName(typeof(RibbonInfo), RibbonInfo.wspb); //文档自动排版
            MessageBox.Show("1、" + System.Windows.Forms.Application.StartupPath);//应用程序启动路径，这个方法得到是bin\debug目录。若是部署后的程序，则会得到安装目录。
            MessageBox.Show("2、" + System.Windows.Forms.Application.ExecutablePath);//启动路径下可执行文件的路径，及可执行文件.exe路径
            MessageBox.Show("3、" + Environment.CurrentDirectory);//当前执行程序的目录
            MessageBox.Show("4、" + Directory.GetCurrentDirectory());//获取或设置应用程序的当前工作目录，Directlory类中的方法
        }
        private void btncuoci_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            try
            {
                // This handler and the next two share the same page link and pane id. Only
                // clickType differs, and it is set before the pane is shown.
                ThisAddIn.clickType = RibbonInfo.cuoci.ToString();

                string sPageUrl = SysConfigInfo.GetMiddleModelLink();

                // The same MIDDLEKEY pane id is also used by the whitelist, sensitive-word,
                // feedback and convert-to-template handlers. All of them target one floating pane
                // per document.
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.MIDDLEKEY; //文档ID/2000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "中间页面", "float", false);
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("错别字管理操作Error：" + eee.Message + "  " + eee.ToString());
            }
        }

        private void btnxinci_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            try
            {
                ThisAddIn.clickType = RibbonInfo.xinci.ToString();

                string sPageUrl = SysConfigInfo.GetMiddleModelLink();

                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.MIDDLEKEY; //文档ID/2000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "中间页面", "float", false);
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("白名单管理操作Error：" + eee.Message + "  " + eee.ToString());
            }
        }

        private void btnmgc_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            try
            {
                ThisAddIn.clickType = RibbonInfo.mgci.ToString();

                string sPageUrl = SysConfigInfo.GetMiddleModelLink();

                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.MIDDLEKEY; //文档ID/2000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "中间页面", "float", false);
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("敏感词管理操作Error：" + eee.Message + "  " + eee.ToString());
            }
        }

        private void btnfk_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            // btnwtfk_Click checks the login itself as well. When a token exists, this path
            // therefore makes two login-check requests.
            btnwtfk_Click(sender, e);
        }

        private void btnUsers_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;

            // The resized user-info form is shown first. If a new form is created, ShowDialog
            // blocks until it is closed, so the tick below refreshes the buttons afterwards. If an
            // existing form is only activated, the tick runs at once.
            ShowLogingFrm(true);
            // Calls the timer handler directly so labels and button states update without waiting
            // up to 800 ms for the next tick.
            timer1_Tick(sender, null);
        }

        private void btnwsbd_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            CompareWordTest();
        }

        private void ClearOriginHighlight(Document doc)
        {
            if (doc != null)
            {
                //清除黄色标记
                int strLength = doc.Content.Text.Length;
                //在wps中获取文档长度，和word不同，为避免出现选取越界情况，需进行判断，wps中不是文档长度需获取范围长度
                if (doc.Range().End < strLength)
                {
                    strLength = doc.Range().End;
                }

                // Walks the document one character at a time with two COM range calls per
                // character, so the time grows linearly with document length.
                for (int i = 0; i < strLength; i++)
                {
                    //获取当前字体高亮颜色
                    if (doc.Range(i, i + 1).HighlightColorIndex.ToString().Equals("wdYellow"))
                    {
                        doc.Range(i, i + 1).HighlightColorIndex = WdColorIndex.wdAuto; //还原为无颜色
                    }
                }
            }
        }

        /// <summary>
        /// 文书比对：选择另一份文书，复制到临时目录后在Word中打开，两份文书中对方没有的段落标记为黄色
        /// </summary>
        private void CompareWordTest()
        {
            try
            {
                // Captured before Documents.Open below, because the newly opened file becomes the
                // active document.
                Document activeDoc = Globals.ThisAddIn.wordapp.ActiveDocument;
                OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = "选择比对文书";
                fileDialog.Filter = "Word文档|*.docx;*.doc";
                if (fileDialog.ShowDialog() != DialogResult.OK)
                {
                    // Cancelling the dialog leaves both documents untouched.
                    return;
                }
                compareFilePath = fileDialog.FileName;
                //比对标记只在复制的文书上，不影响原文件
                string comparePath = SysConfigInfo.TempFileComparePath + Path.GetFileName(compareFilePath);
                // Copy does not overwrite. If the compare folder already holds a file with this
                // name, it throws, the catch below logs it, and no marking happens.
                File.Copy(compareFilePath, comparePath);
                SysConfigInfo.AddDebugLog("CompareWordTest---compareFilePath=" + compareFilePath + " comparePath=" + comparePath);
                TmpCompareDoc = Globals.ThisAddIn.Application.Documents.Open(comparePath);

                //清除上次比对的标记
                ClearOriginHighlight(activeDoc);
                // Marking runs in both directions: each call highlights, in its first document,
                // the paragraphs missing from the second. Each side therefore shows what the other
                // lacks.
                MarkDifferentParagraphs(activeDoc, TmpCompareDoc);
                MarkDifferentParagraphs(TmpCompareDoc, activeDoc);
            }
            catch (Exception ex)
            {
                SysConfigInfo.AddErrorLog("CompareWordTest Error!" + ex);
            }
        }

        /// <summary>
        /// doc 中 other 没有的段落（Word 文本中每段以 '\r' 结尾）标记为黄色
        /// </summary>
        private void MarkDifferentParagraphs(Document doc, Document other)
        {
            // Paragraphs are split on '\r' and matched by exact whole text. A single changed
            // character marks the whole paragraph, paragraph order is ignored, and a repeated
            // paragraph matches whenever any copy exists in the other document.
            List<string> otherParagraphs = other.Content.Text.Split('\r').ToList();
            // Running character offset of the current paragraph within the document text.
            int start = 0;
            foreach (string paragraph in doc.Content.Text.Split('\r'))
            {
                // Empty pieces, such as the one after the final '\r', are never marked.
                if (paragraph.Length > 0 && !otherParagraphs.Contains(paragraph))
                {
                    doc.Range(start, start + paragraph.Length).HighlightColorIndex = WdColorIndex.wdYellow;
                }
                // Adds one for the '\r' that Split removed. For example, "Ab\rCde\r" marks "Ab" at
                // 0–2, then start becomes 3, "Cde" spans 3–6, and start becomes 7.
                start += paragraph.Length + 1;
            }
        }

        private void btnxzmb_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;

            try
            {
                Document doc = Globals.ThisAddIn.wordapp.ActiveDocument;
                // A new document that has never been saved has no file on disk, so the user is
                // asked to save first.
                if (!System.IO.File.Exists(doc.FullName))
                {
                    MessageBox.Show("监测到当前文书为新建文档，请保存文档后再进行操作。");
                    return;
                }
                //判断当前文件是否保存
                SysConfigInfo.AddAllLog("ZWMBListNoSave=" + string.Join(",", SysConfigInfo.ZWMBListNoSave.ToArray<string>()));
                // A document still in the unsaved list of the convert-to-template flow is refused
                // until that template is saved.
                if (SysConfigInfo.ZWMBListNoSave.Contains(SysConfigInfo.GetGuidDStr()))
                {
                    MessageBox.Show("监测到当前文书正在转为模板，请保存模板后再进行操作。");
                    return;
                }

                if (defaultTempId == null)
                {
                    // Read only to run the lazy fetch that fills defaultTempId; the value itself
                    // is discarded. If tempId is already set, no fetch runs and defaultTempId
                    // stays null.
                    var tmp = TemplateId;
                }

                ThisAddIn.clickType = RibbonInfo.xzmb.ToString();
                string sPageUrl = SysConfigInfo.GetMiddleModelLink(); //选择模板
                // Uses PAGEMIDDLE, so this pane id differs from the MIDDLEKEY pane used by the
                // other floating pages.
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.PAGEMIDDLE; //文档ID/7000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "选择模板", "float", false);
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("选择模版处理失败!ex=" + eee + " Detail=" + eee.Message);
            }

        }
        private void btnzwmb_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;

            try
            {
                //判断当前文件是否保存
                SysConfigInfo.AddAllLog("ZWMBListNoSave=" + string.Join(",", SysConfigInfo.ZWMBListNoSave.ToArray()));
                if (SysConfigInfo.ZWMBListNoSave.Contains(SysConfigInfo.GetGuidDStr()))
                {
                    MessageBox.Show("监测到当前文书正在转为模板，请保存模板后再进行操作。");
                    return;
                }

                // Warms the template id so defaultTempId is filled before the conversion page
                // opens, following the same rule as in btnxzmb_Click.
                if (defaultTempId == null) { var tmp = TemplateId; }

                ThisAddIn.clickType = RibbonInfo.zwmb.ToString();
                string paneStyleId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.STYLEMOREKEY; //文档ID_3000
                // An open more-styles pane for this document is hidden, not removed. This happens
                // before the already-converted check below, so it is hidden even when that check
                // then refuses.
                if (SysConfigInfo.dicJcTaskPane.TryGetValue(paneStyleId, out Microsoft.Office.Tools.CustomTaskPane oldStylePane))
                {
                    if (oldStylePane.Visible)
                    {
                        oldStylePane.Visible = false;
                    }
                }

                SysConfigInfo.AddAllLog("ZWMBList=" + string.Join(",", SysConfigInfo.ZWMBList.ToArray()));
                //已经转存过的模板不可以继续转存
                if (SysConfigInfo.ZWMBList.Contains(SysConfigInfo.GetGuidDStr()))
                {
                    MessageBox.Show("监测到当前文书已经转为模板，无法再次转为模板。\r\n 如需继续转为模板，请退出Word后重试。");
                    return;
                }

                SysConfigInfo.AddDebugLog("zwmb---DocID=" + SysConfigInfo.GetGuidDStr());
                string sPageUrl = SysConfigInfo.GetMiddleModelLink(); //转为模板3000
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.MIDDLEKEY; //文档ID/2000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "中间页面", "float", false);

            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("转为模版处理失败!ex=" + eee + " Detail=" + eee.Message);
                // Unlike the other handlers, this failure is also shown to the user as well as
                // logged.
                MessageBox.Show("转为模版处理失败！" + eee.Message);
            }
        }
        private void more_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;

            // Reading TemplateId here may trigger the server fetch. An empty result stops the
            // action with a message.
            if (string.IsNullOrEmpty(TemplateId))
            {
                MessageBox.Show("样式模版信息获取失败！");
                return;
            }

            try
            {
                string wordDocFullName = Globals.ThisAddIn.wordapp.ActiveDocument.FullName;
                //判断是否存在，存在即关闭之前打开的页面.根据栏目GuidStr存放页面
                if (SysConfigInfo.DicStylePageList.TryGetValue(wordDocFullName, out Dictionary<string, string> dicTempPageList))
                {

                    // DicGuidStr[item] throws if a key is missing. The outer catch then logs the
                    // error and no pane is opened.
                    foreach (var item in dicTempPageList.Keys)
                    {
                        string docID = SysConfigInfo.DicGuidStr[item].ToString();
                        var paneIdHistory = docID + "_" + SysConfigInfo.STYLEMOREKEY;
                        if (SysConfigInfo.dicJcTaskPane.TryGetValue(paneIdHistory, out Microsoft.Office.Tools.CustomTaskPane taskPane))
                        {
                            // Each old pane is removed from Word's pane collection and from
                            // dicJcTaskPane together, so the two stay consistent.
                            Globals.ThisAddIn.CustomTaskPanes.Remove(taskPane);
                            SysConfigInfo.dicJcTaskPane.Remove(paneIdHistory);
                        }
                    }
                }
                ThisAddIn.clickType = RibbonInfo.more.ToString();
                string sPageUrl = SysConfigInfo.GetStyleSetLink();  //页面-更多
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.STYLEMOREKEY; //文档ID_3000
                string tmpId = TemplateId;//模板ID
                //提取模板名
                string tmpName = string.IsNullOrEmpty(TemplateName) ? "默认模版" : TemplateName;
                // This call passes TemplateIsUse and a different pair of flags than RunStyleSet.
                // It also uses the STYLEMOREKEY id, so it does not replace the style-list pane.
                Globals.ThisAddIn.ShowStyleTaskPanes(sPageUrl, paneId, "样式列表", tmpId, tmpName, TemplateIsUse, true, true, null, "left");
            }
            catch (Exception exx)
            {
                SysConfigInfo.AddErrorLog("更多样式操作Error：" + exx.Message + "  " + exx.ToString());
            }
        }
        private void title_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            // The seven style handlers differ only in the RibbonInfo name passed to RunStyleSet.
            // Their buttons stay disabled until timer1_Tick enables them.
            RunStyleSet(RibbonInfo.title.ToString());
        }

        private void firsttitle_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;

            RunStyleSet(RibbonInfo.firsttitle.ToString());
        }

        private void secondtitle_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            RunStyleSet(RibbonInfo.secondtitle.ToString());
        }

        private void thirdtitle_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            RunStyleSet(RibbonInfo.thirdtitle.ToString());
        }
        private void content_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            RunStyleSet(RibbonInfo.content.ToString());
        }

        private void luokuan_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            RunStyleSet(RibbonInfo.luokuan.ToString());
        }

        private void time_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            RunStyleSet(RibbonInfo.time.ToString());
        }

        private void btnwtfk_Click(object sender, RibbonControlEventArgs e)
        {
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            // GetMiddleModelLink is called once for this log line and again below for the pane.
            SysConfigInfo.AddLog("btnwtfk_Click SysConfigInfo.GetMiddleModelLink()=" + SysConfigInfo.GetMiddleModelLink());
            try
            {
                ThisAddIn.clickType = RibbonInfo.wtfk.ToString();

                string sPageUrl = SysConfigInfo.GetMiddleModelLink();

                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.MIDDLEKEY; //文档ID/2000
                Globals.ThisAddIn.ShowSysTaskPanes(sPageUrl, paneId, "中间页面", "float", false);
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("问题反馈操作Error：" + eee.Message + "  " + eee.ToString());
            }
        }

        private void btnUser_Click(object sender, RibbonControlEventArgs e)
        {
            // Has no login check of its own; btnUsers_Click performs it.
            btnUsers_Click(sender, e);
        }

        //登录并显示登录信息 U：窗体大小
        private void ShowLogingFrm(bool resize = false)
        {
            // Only one UserLogin form is reused. If the login form opened by CheckIsLogin is still
            // open, that form is brought forward instead of a user-info form being created.
            bool isHas = false;
            foreach (System.Windows.Forms.Form item in System.Windows.Forms.Application.OpenForms)
            {
                if (item is UserLogin)
                {
                    item.Activate();
                    if (item.WindowState.Equals(FormWindowState.Minimized))
                    {
                        item.WindowState = FormWindowState.Normal;
                    }
                    // 570 by 428 is the client size applied in both branches when resize is true.
                    if (resize) item.ClientSize = new Size(570, 428);
                    isHas = true;
                    break;
                }
            }
            if (!isHas)
            {
                SysConfigInfo.AddDebugLog("ShowLogInfo: U=" + SysConfigInfo.CurrentUser);
                // The user-info page receives the system token in the URL and the current user
                // name as the second argument.
                UserLogin userLogin = new UserLogin(SysConfigInfo.StrSystemIP + "/docty/ty/officeUserInfo?path=office&token=" + SysConfigInfo.StrSystemToken, SysConfigInfo.CurrentUser);
                userLogin.Text = "用户信息";
                if (resize) userLogin.ClientSize = new Size(570, 428);
                // Shown modally, so the caller waits here until the form is closed.
                userLogin.ShowDialog();
            }
        }

        public void RunStyleSet(string clickType)
        {
            //判断是否含有模版ID:再判断模板是否可用
            if (string.IsNullOrEmpty(TemplateId))
            {
                MessageBox.Show("样式模版信息获取失败！");
                return;
            }

            try
            {
                ThisAddIn.clickType = clickType;

                string sPageUrl = SysConfigInfo.GetStyleSetLink();

                // STYLELISTKEY keeps one style-list pane per document, separate from the
                // more-styles pane.
                string paneId = SysConfigInfo.GetGuidDStr() + "_" + SysConfigInfo.STYLELISTKEY; //文档ID_5000

                string tmpId = TemplateId;//模板ID
                //提取模板名
                string tmpName = string.IsNullOrEmpty(TemplateName) ? "默认模版" : TemplateName;
                // The fixed flags differ from those in more_Click; this call always passes true
                // where more_Click passes TemplateIsUse.
                Globals.ThisAddIn.ShowStyleTaskPanes(sPageUrl, paneId, "样式列表", tmpId, tmpName, true, false, true, null, "left");
            }
            catch (System.Exception eee)
            {
                SysConfigInfo.AddErrorLog("执行样式设置命令Error：clickType=" + clickType + "  " + eee.Message + "  " + eee.ToString());
            }
        }

        /// <summary>
        /// Returns the current token when it is usable and an empty string otherwise. Every handler
        /// that calls it stops on an empty result.
        /// </summary>
        public string CheckIsLogin()
        {
            //必须先获取到Token
            string strResult = string.Empty;
            try
            {
                // With no token, either an open login form is brought forward or a new one is
                // shown. The result stays empty, so the user has to click the button again after
                // logging in.
                if (string.IsNullOrEmpty(SysConfigInfo.CurrentToken))
                {
                    bool isHas = false;
                    foreach (System.Windows.Forms.Form item in System.Windows.Forms.Application.OpenForms)
                    {
                        if (item is UserLogin)
                        {
                            item.Activate();
                            if (item.WindowState.Equals(FormWindowState.Minimized))
                            {
                                item.WindowState = FormWindowState.Normal;
                            }
                            isHas = true;
                            break;
                        }
                    }
                    if (!isHas)
                    {
                        // The response of this request is discarded. It is made before the login
                        // form opens.
                        new WebClient().GetHtml(SysConfigInfo.StrSystemIP + "/docty/wx/user/login?path=office");
                        UserLogin userLogin = new UserLogin(SysConfigInfo.StrSystemIP + "/docty/ty/loginRegister/html?path=office", "");
                        userLogin.Text = "登录";
                        // Show is non-modal, so this method returns at once with an empty result
                        // while the form stays open.
                        userLogin.Show();
                    }

                }
                else
                {
                    // The result is set before the request below. If that request throws, the
                    // catch runs but the token is still returned, and the caller continues.
                    strResult = SysConfigInfo.CurrentToken;
                    string strTemp = new WebClient().GetHtml(SysConfigInfo.GetMiddleModelLink());
                    // Each check with a token makes one request to the middle page. A reply
                    // containing "未知账户" is treated as an expired login.
                    if (strTemp.Contains("未知账户"))
                    {
                        SysConfigInfo.CurrentToken = "";
                        // Clearing TemplateId makes the next read fetch the id for whoever logs in
                        // next.
                        TemplateId = string.Empty;
                        MessageBox.Show("当前用户登录信息失效，请重新登录。");
                        return "";

                    }
                }
            }
            catch (Exception e)
            {
                SysConfigInfo.AddErrorLog("CheckIsLogin Error!" + e.Message + " \r\r D=" + e);
                MessageBox.Show("网络异常或连接超时，请联系管理员！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Question);
                IPConfig ipcCheck = new IPConfig();
                // Shown modally after any exception. In the no-token branch the method then
                // returns empty; in the token branch it returns the token, as traced above.
                ipcCheck.ShowDialog();
            }
            return strResult;
        }


        /// <summary>
        /// Runs every 800 ms while timer1 is enabled, on the UI thread.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            bool isLoggedOut = string.IsNullOrEmpty(SysConfigInfo.CurrentToken);
            // While logged out, the cached template id is cleared on every tick, so a later login
            // always fetches it fresh.
            if (isLoggedOut) TemplateId = string.Empty;
            btnUser.Enabled = !isLoggedOut;
            btnUsers.Enabled = !isLoggedOut;
            // The label shows the user name between a leading space and a trailing '\r', matching
            // the designer labels. Without a name, it shows the default label.
            string tmpLabel = string.IsNullOrEmpty(SysConfigInfo.CurrentUser) ? " 用户\r" : " " + SysConfigInfo.CurrentUser + "\r";
            btnUser.Label = tmpLabel;
            btnUsers.Label = tmpLabel;

            // When logged out, the style buttons are not reset here and keep whatever state they
            // last had.
            if (!isLoggedOut)
            {
                string defaultTypeFormat = SysConfigInfo.DefaultTypeFormat;
                bool isSelect = !string.IsNullOrEmpty(defaultTypeFormat);
                if (isSelect)
                {
                    // All style buttons are disabled first, so a type that drops out of the list
                    // is disabled on this tick.
                    ResetButtonState(false);//清空样式按钮
                    // The trailing comma is trimmed first. For example, "文档标题,正文格式," becomes two
                    // items that enable title and content, while the other five stay disabled.
                    defaultTypeFormat = defaultTypeFormat.TrimEnd(',');
                    var types= defaultTypeFormat.Split(',');
                    foreach (var item in types)
                    {
                        switch (item) 
                        {
                            case "文档标题":
                                title.Enabled = isSelect;
                                break;
                            case "一级标题":
                                firsttitle.Enabled = isSelect;
                                break;
                            case "二级标题":
                                secondtitle.Enabled = isSelect;
                                break;
                            case "三级标题":
                                thirdtitle.Enabled = isSelect;
                                break;
                            case "正文格式":
                                content.Enabled = isSelect;
                                break;
                            case "日期格式":
                                time.Enabled = isSelect;
                                break;
                            case "落款":
                                luokuan.Enabled = isSelect;
                                break;
                            // Unknown names are ignored. The more button is never changed here.
                            default:
                                break;
                        }
                    }
                }
                else
                {
                    ResetButtonState(false);//清空样式按钮
                }
            }
        }

        /// <summary>
        /// Sets only the seven style buttons; the more button and all other buttons are not
        /// touched.
        /// </summary>
        public void ResetButtonState(bool bSelect = false)
        {
            title.Enabled = bSelect;
            firsttitle.Enabled = bSelect;
            secondtitle.Enabled = bSelect;
            thirdtitle.Enabled = bSelect;
            content.Enabled = bSelect;
            time.Enabled = bSelect;
            luokuan.Enabled = bSelect;
        }

        private void btnzdpb_Click(object sender, RibbonControlEventArgs e)
        {
            // Both the check pane and the more-styles pane are closed before formatting starts.
            if (string.IsNullOrEmpty(CheckIsLogin())) return;
            //关闭纠错面板
            SysConfigInfo.RemoveOrHideTaskPanel(SysConfigInfo.CHECKKEY, "");
            //关闭样式面板
            SysConfigInfo.RemoveOrHideTaskPanel(SysConfigInfo.STYLEMOREKEY, "");
            //自动带格式带纠错排版
            openStyleSetFile();
        }

        public _Document wordDoc
        {//获取当前word文档
            get
            {
                // Read fresh on every access. After SaveAs in openStyleSetFile, it refers to the
                // saved copy, which is why all reads of wordDoc there come before that call.
                return Globals.ThisAddIn.wordapp.ActiveDocument;
            }
        }

        /// <summary>
        /// 排版处理
        /// </summary>
        private void openStyleSetFile()
        {
            try
            {

                try
                {
                    //全选word文件选择文档的开始位置
                    wordDoc.Application.Selection.WholeStory();
                    //把针对文档的特定颜色标识取消
                    wordDoc.Application.Selection.Range.HighlightColorIndex = Word.WdColorIndex.wdAuto;
                    wordDoc.Application.Selection.SetRange(0, 0);
                    //上传文件的真实名称
                    string baseName = Path.GetFileNameWithoutExtension(wordDoc.Name);
                    SysConfigInfo.AddDebugLog("openStyleSetFile---wordDoc.Name=" + baseName);
                    string tmNames = baseName;
                    string originFilePath = wordDoc.FullName;
                    SysConfigInfo.AddDebugLog("openStyleSetFile---tmNames=" + tmNames + "---originFilePath=" + originFilePath);
                    // For a file on disk, the original extension is kept. For example, "报告.doc"
                    // stays "报告.doc", while an unsaved "文档1" gets no extension here and becomes
                    // "文档1.docx" below.
                    if (File.Exists(originFilePath))
                    {
                        if (wordDoc.Name.Contains("."))
                        {
                            tmNames = baseName + Path.GetExtension(wordDoc.Name);
                        }
                        SysConfigInfo.AddDebugLog("openStyleSetFile---wordDoc.Name--tmNames=" + tmNames);
                    }
                    if (!tmNames.Contains(".")) tmNames = tmNames + ".docx";
                    originFilePath = SysConfigInfo.TempFileTemp2Path + tmNames;
                    object fileName = originFilePath;
                    object missing = System.Reflection.Missing.Value;

                    object format = Word.WdSaveFormat.wdFormatDocumentDefault;
                    //另存为指定路径  
                    Globals.ThisAddIn.Application.ActiveDocument.SaveAs(ref fileName, ref format, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
                    string uploadFilePath = SysConfigInfo.TempFileTempPath + tmNames;
                    // Copy does not overwrite. If a file with this name is already in the upload
                    // folder, it throws, the inner catch shows the message, and nothing is
                    // uploaded.
                    System.IO.File.Copy(originFilePath, uploadFilePath);
                    // The URL-encoded base name is used both as the form file name and in the
                    // query string; the extension is passed separately.
                    string encodedName = HttpUtility.UrlEncode(Path.GetFileNameWithoutExtension(tmNames));
                    FileStream fileStream = new FileStream(uploadFilePath, FileMode.Open);
                    byte[] byteFileData = new byte[fileStream.Length];//根据文件大小设置缓冲字节大小  
                    // The whole file is read into memory in one call before it is added to the
                    // multipart form.
                    fileStream.Read(byteFileData, 0, (int)fileStream.Length);//使用文件阅读方法Read读取文件  
                    fileStream.Close();
                    fileStream.Dispose();
                    MultipartForm mf = new MultipartForm();
                    mf.AddFile("file", encodedName, byteFileData, byteFileData.Length, Path.GetExtension(tmNames));
                    string uploadUrl = SysConfigInfo.StrSystemIP + "/docty/styleSet/wps/autoStyleSet?token=" + SysConfigInfo.StrSystemToken + "&filename=" + encodedName + "&filetype=" + Path.GetExtension(tmNames);

                    // The response body is treated as the formatted document and written out as
                    // is.
                    byte[] data = new WebClient().PostArray(uploadUrl, mf, "POST");

                    // Each run gets its own new subfolder, so repeated runs on the same file name
                    // do not collide.
                    string strDir = SysConfigInfo.TempFilePath + SysConfigInfo.CreateID() + "/";
                    if (!Directory.Exists(strDir))
                    {
                        Directory.CreateDirectory(strDir);
                    }
                    // tmNames always contains a dot at this point, so this branch applies. For
                    // example, "报告.docx" becomes "排版结果_报告.docx", and formatting that result again
                    // keeps the same name.
                    if (tmNames.Contains("."))
                    {
                        if (!tmNames.Contains(preStyleExtName))
                            tmNames = preStyleExtName + tmNames;
                    }
                    else if (tmNames.Contains(preStyleExtName))
                        tmNames = tmNames + ".docx";
                    else
                    {
                        tmNames = preStyleExtName + tmNames + ".docx";
                    }
                    SysConfigInfo.AddDebugLog("openStyleSetFile---tmNames=" + tmNames);
                    string showDocFileName = strDir + tmNames;
                    SysConfigInfo.AddDebugLog("openStyleSetFile---showDocFileName=" + showDocFileName);
                    // FileMode.Create replaces any file of the same name in the new folder.
                    using (FileStream FDoc = new FileStream(showDocFileName, FileMode.Create, FileAccess.Write))
                    {
                        FDoc.Write(data, 0, data.Length);
                        FDoc.Close();
                    }
                    // open this file
                    try
                    {
                        object pathOpen = showDocFileName;
                        object isVisible = true;
                        // In this call, the twelfth positional argument of Documents.Open is
                        // Visible.
                        Globals.ThisAddIn.Application.Documents.Open(
                        ref pathOpen, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref isVisible, ref missing, ref missing, ref missing,
                        ref missing);
                    }
                    catch (Exception ex)
                    {
                        SysConfigInfo.AddErrorLog("OpenFileError!" + ex.Message + " " + ex.ToString());
                        object pathOpen = showDocFileName;
                        object isVisible = true;
                        object openAndRepair = true;
                        object revert = true;
                        // The retry sets Revert, the seventh argument, and OpenAndRepair, the
                        // thirteenth, to true. If the retry also throws, the inner catch below
                        // reports it.
                        Globals.ThisAddIn.Application.Documents.Open(
                        ref pathOpen, ref missing, ref missing, ref missing, ref missing,
                        ref missing, ref revert, ref missing, ref missing, ref missing,
                        ref missing, ref isVisible, ref openAndRepair, ref missing, ref missing, ref missing);
                    }
                }
                catch (Exception ex)
                {
                    // Catches failures in any step from highlighting to opening. The user sees the
                    // raw exception message.
                    SysConfigInfo.AddErrorLog("openStyleSetFile Error!" + ex);
                    MessageBox.Show(ex.Message);

                }
            }
            catch (Exception ex)
            {
                // Reached only when something in the inner catch block itself throws.
                SysConfigInfo.AddErrorLog("openStyleSetFile DownError!" + ex);
                MessageBox.Show(ex.Message);
            }
        }

    }
}
