/*
 * Holds the add-in's shared settings and helpers as static state. It picks one base folder: the
 * add-in directory when that folder holds SysConfig.xml, and a fixed folder otherwise. The config
 * file, token file, log folder and temp folders are all built from that base. SysConfig.xml is
 * loaded lazily into a cached XmlDocument, and its route attributes are joined with the host text
 * of Config.js, the /docty segment and the current token to form the task pane links. IDs from
 * GetGuidDStr prefix the keys of the open task pane dictionary that RemoveOrHideTaskPanel tears
 * down, and two EventArgs classes carry upload and download byte counts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Microsoft.Office.Tools;

namespace MelroVik
{
    public class SysConfigInfo
    {
        /// <summary>
        /// 当前基础地址,addin插件安装地址
        /// </summary>
        private static string _currentBasePath;
        /// <summary>
        /// Filled on first use of LogPath and reused after that, so the log folder is checked and
        /// created once per process.
        /// </summary>
        private static string _logPath;
        /// <summary>
        /// Filled on first use of TempFilePath and reused after that, so the TempFile folder is
        /// checked and created once per process.
        /// </summary>
        private static string _tempFilePath;
        /// <summary>
        /// Cache behind SysConfigXmlDocument. It is public and can be replaced directly; the getter
        /// reloads from disk only when it is null or its OuterXml is empty.
        /// </summary>
        public static XmlDocument _sysConfigXmlDocument;
        /// <summary>
        /// Backing field for GuidStr, set on its first read.
        /// </summary>
        private static string guidStr;
        /// <summary>
        /// Backing field for ServiceIP. It holds the raw text of Config.js once read, or whatever
        /// the setter assigned.
        /// </summary>
        public static string serviceIP;
        /// <summary>
        /// Token set through the CurrentToken setter; while it is empty, CurrentToken falls back to
        /// the token file.
        /// </summary>
        public static string _currentToken;
        /// <summary>
        /// 文档勾选标记
        /// </summary>
        public static string CHECKKEY = "check";
        public static string MIDDLEKEY = "middle";
        public static string PAGEMIDDLE = "pagemiddle";
        public static string STYLELISTKEY = "stylelist";
        public static string STYLEMOREKEY = "morestyle";

        private static Microsoft.Office.Interop.Word._Document wordtemplateDoc;

        public static Microsoft.Office.Interop.Word._Document WordTemplateDoc
        {
            get { return wordtemplateDoc; }
            set { wordtemplateDoc = value; }
        }

        /// <summary>
        /// 需隐藏菱角符的文档标识
        /// </summary>
        public static List<string> StrHideDocName = new List<string>();

        /// <summary>
        /// 插件部分地址，插件安装IIS地址
        /// </summary>
        private static string configPath = SysConfigInfo.SysBasePath + "Config.js";

        /// <summary>
        /// Static initializers run when the class is first touched, so this path and configPath are
        /// fixed from SysBasePath at that moment. configPath points at Config.js, whose whole text
        /// is used as the server address.
        /// </summary>
        private static string SysConfigXml = SysConfigInfo.SysBasePath + "SysConfig.xml";
        /// <summary>
        /// 获取当前基础地址
        /// </summary>
        /// <value>当前路径</value>
        public static string SysBasePath
        {
            // The choice is made once and cached. If SysConfig.xml sits in the AppDomain base
            // directory, that directory is used; otherwise the fixed C:\addinConfig\ folder is
            // used whether or not the file exists there. Every path here appends names directly,
            // so the base must end in a separator.
            get
            {
                if (string.IsNullOrEmpty(_currentBasePath))
                {
                    _currentBasePath = AppDomain.CurrentDomain.BaseDirectory;
                    if (!File.Exists(_currentBasePath + "SysConfig.xml"))
                    {
                        _currentBasePath = @"C:\addinConfig\";
                    }
                }
                return _currentBasePath;
            }
        }

        /// <summary>
        /// 获取Log目录中专门保存信息的文件路径
        /// </summary>
        private static string LogPath
        {
            get
            {
                // Created on first use; later calls reuse the cached path without checking again
                // that the folder still exists.
                if (string.IsNullOrEmpty(_logPath))
                {
                    _logPath = SysConfigInfo.SysBasePath + "log" + @"\";
                    if (!Directory.Exists(_logPath))
                    {
                        Directory.CreateDirectory(_logPath);
                    }
                }
                return _logPath;
            }
        }

        /// <summary>
        /// Gets 插件的IIS域名
        /// </summary>
        /// <value>IIS域名</value>
        public static string StrSystemIP
        {
            // Not cached: each read reopens Config.js and returns its entire text verbatim as the
            // leading host part of a URL. An absent file gives an empty string, which makes each
            // link builder below return an empty link.
            get
            {
                //初始化窗口地址
                if (File.Exists(configPath))
                {
                    string httpsitetemp = string.Empty;
                    using (StreamReader s = new StreamReader(configPath))
                    {
                        httpsitetemp = s.ReadToEnd();
                        s.Close();
                        s.Dispose();
                    }
                    return httpsitetemp;
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// 获取系统当前token值
        /// </summary>
        /// <value>系统token</value>
        public static string StrSystemToken
        {
            get
            {
                // Logs only whether a token is present, writing asterisks instead of its value.
                AddLog("StrSystemToken=" + (string.IsNullOrEmpty(CurrentToken) ? "" : "***"));
                if (!string.IsNullOrEmpty(CurrentToken))
                {
                    return CurrentToken;
                }
                else
                {
                    // Reached whenever CurrentToken is empty. That includes the case where bExist
                    // is false and CurrentToken skipped the file, so token.txt is still consulted
                    // here.
                    return gettoken();
                }
            }
        }

        /// <summary>
        /// 获取TempFile页面中专门保存临时信息的文件路径
        /// </summary>
        public static string TempFilePath
        {
            get
            {

                if (string.IsNullOrEmpty(_tempFilePath))
                {
                    _tempFilePath = SysConfigInfo.SysBasePath + @"TempFile\";
                    if (!Directory.Exists(_tempFilePath))
                    {
                        Directory.CreateDirectory(_tempFilePath);
                    }
                }
                return _tempFilePath;
            }
        }

        public static string TempTransFilePath
        {
            get
            {
                // Unlike the per-call folders below, the Trans folders are fixed and shared
                // between calls, so files left by one operation are visible to the next.
                string path = SysConfigInfo.SysBasePath + @"TempFile\Trans\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempTrans2FilePath
        {
            get
            {
                string path = SysConfigInfo.SysBasePath + @"TempFile\Trans2\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempTrans3FilePath
        {
            get
            {
                string path = SysConfigInfo.SysBasePath + @"TempFile\Trans3\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempUpdate1FilePath
        {
            get
            {
                // Each read makes a fresh 19-character ID and a new subfolder, so callers must
                // keep the returned path. Reading the property twice gives two different empty
                // folders.
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\Update1\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }
        public static string TempUpdate2FilePath
        {
            get
            {
                // Same per-call unique subfolder scheme as TempUpdate1FilePath, under
                // TempFile\Update2.
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\Update2\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempFileTempPath
        {
            get
            {
                // Same per-call unique subfolder scheme, under TempFile\Temp.
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\Temp\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempFileTemp2Path
        {
            get
            {
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\Temp2\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempFileComparePath
        {
            get
            {
                // Same per-call unique subfolder scheme, under TempFile\Compare, so each
                // comparison gets its own folder.
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\Compare\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }

        public static string TempFeedBackPath
        {
            get
            {
                // Same per-call unique subfolder scheme, under TempFile\FeedBack.
                string guid = CreateID();
                string path = SysConfigInfo.SysBasePath + @"TempFile\FeedBack\" + guid + @"\";

                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                return path;
            }
        }
        /// <summary>
        /// Gets 菱角符本地sysconfig配置
        /// </summary>
        /// <value>菱角符本地sysconfig配置</value>
        public static XmlDocument SysConfigXmlDocument
        {
            get
            {
                try
                {
                    // Reloads when nothing is cached or the cached document is empty. If
                    // SysConfig.xml is missing, the previous value, possibly null, is returned
                    // unchanged.
                    if (_sysConfigXmlDocument == null
                        || string.IsNullOrEmpty(_sysConfigXmlDocument.OuterXml))
                    {
                        if (File.Exists(SysConfigInfo.SysConfigXml))
                        {
                            _sysConfigXmlDocument = new XmlDocument();
                            _sysConfigXmlDocument.Load(SysConfigInfo.SysConfigXml);
                        }
                    }
                }
                catch (Exception)
                {
                    // Load errors such as malformed XML reach the caller unchanged.
                    throw;
                }
                return _sysConfigXmlDocument;
            }
            // A value assigned here is kept until it is null or empty, at which point the getter
            // reloads from disk.
            set { _sysConfigXmlDocument = value; }
        }

        /// <summary>
        /// 获取JC核查链接
        /// </summary>
        /// <returns></returns>
        public static string GetJCLink()
        {
            // Returns an empty string when Config.js gives no host text. Otherwise the link is
            // host text, then SysCallIp, then the route of the btnjc button in the jc tab, then
            // the query; e.g. host text H and route /r give
            // H/docty/r?token=T&state=check&mode=vsto&type=office. A missing route node leaves the
            // route empty instead of failing.
            var GWTYModeLink = string.Empty;
            if (!string.IsNullOrEmpty(SysConfigInfo.StrSystemIP))
            {
                string route = string.Empty;
                var node = SysConfigInfo.SysConfigXmlDocument.SelectSingleNode("//tab[@name='jc']/button[@id='btnjc']/@route");
                if (node != null)
                {
                    route = node.Value;
                }
                // Reading StrSystemToken here also writes a masked entry to the info log each time
                // a link is built.
                GWTYModeLink = SysConfigInfo.StrSystemIP + SysConfigInfo.SysCallIp + route + "?token=" + SysConfigInfo.StrSystemToken + "&state=check&mode=vsto&type=office";
            }
            return GWTYModeLink;
        }

        public static string GetNewWordLink()
        {
            // Built like GetJCLink but from the btnxinci route, with fixed caseId and fileId
            // values placed in the query before the token.
            var GWTYModeLink = string.Empty;
            if (!string.IsNullOrEmpty(SysConfigInfo.StrSystemIP))
            {
                string route = string.Empty;
                var node = SysConfigInfo.SysConfigXmlDocument.SelectSingleNode("//tab[@name='jc']/button[@id='btnxinci']/@route");
                if (node != null)
                {
                    route = node.Value;
                }
                GWTYModeLink = SysConfigInfo.StrSystemIP + SysConfigInfo.SysCallIp + route + "?caseId=1399269144435621888&fileId=1401711303491321856&token=" + SysConfigInfo.StrSystemToken + "&state=check&mode=vsto&type=office";
            }
            return GWTYModeLink;
        }

        /// <summary>
        /// 获取选择模版链接
        /// </summary>
        /// <returns></returns>
        public static string GetXZMBLink()
        {
            // Uses the btnxzmb route under the pb tab and a shorter query of path=office plus the
            // token.
            var GWTYModeLink = string.Empty;
            if (!string.IsNullOrEmpty(SysConfigInfo.StrSystemIP))
            {
                string route = string.Empty;
                var node = SysConfigInfo.SysConfigXmlDocument.SelectSingleNode("//tab[@name='pb']/button[@id='btnxzmb']/@route");
                if (node != null)
                {
                    route = node.Value;
                }
                GWTYModeLink = SysConfigInfo.StrSystemIP + SysConfigInfo.SysCallIp + route + "?path=office&token=" + SysConfigInfo.StrSystemToken;
            }
            return GWTYModeLink;
        }

        public static string GetMiddleModelLink()
        {
            // Same shape as GetXZMBLink, but the route comes from the value attribute of the
            // middlecommon item instead of a button's route.
            var GWTYModeLink = string.Empty;
            if (!string.IsNullOrEmpty(SysConfigInfo.StrSystemIP))
            {
                string route = string.Empty;
                var node = SysConfigInfo.SysConfigXmlDocument.SelectSingleNode("//item[@id='middlecommon']/@value");
                if (node != null)
                {
                    route = node.Value;
                }
                GWTYModeLink = SysConfigInfo.StrSystemIP + SysConfigInfo.SysCallIp + route + "?path=office&token=" + SysConfigInfo.StrSystemToken;
            }
            return GWTYModeLink;
        }

        /// <summary>
        /// 获取样式设定
        /// </summary>
        /// <returns></returns>
        public static string GetStyleSetLink()
        {
            var GWTYModeLink = string.Empty;
            if (!string.IsNullOrEmpty(SysConfigInfo.StrSystemIP))
            {
                // The path is fixed in code rather than read from SysConfig.xml, and it spells out
                // /docty itself instead of using SysCallIp.
                GWTYModeLink = SysConfigInfo.StrSystemIP + "/docty/styleSet/taskPane?path=office&token=" + SysConfigInfo.StrSystemToken;
            }
            return GWTYModeLink;
        }

        /// <summary>
        /// Path segment inserted between the host text and each configured route. It is a mutable
        /// public field, so changing it alters every link built afterwards.
        /// </summary>
        public static string SysCallIp = "/docty";

        public static string GuidStr
        {
            get
            {
                //保证当前启动期间为一次动态生成
                if (string.IsNullOrEmpty(guidStr))
                {
                    // Hyphenated GUID form, generated once and then kept for the life of the
                    // process because the field is static.
                    guidStr = System.Guid.NewGuid().ToString();
                }
                return guidStr;
            }
        }

        /// <summary>
        /// Gets 菱角符的IIS域名
        /// </summary>
        /// <value>IIS域名</value>
        public static string ServiceIP
        {
            get
            {
                //初始化窗口地址
                if (File.Exists(configPath) && string.IsNullOrEmpty(serviceIP))
                {
                    StreamReader s = new StreamReader(configPath);
                    serviceIP = s.ReadToEnd();
                    s.Close();
                    s.Dispose();
                }
                return serviceIP;
            }
            set { serviceIP = value; }
        }

        public static string CurrentUser
        {
            get;
            set;
        }

        public static string CurrentToken
        {
            get
            {
                string token = string.Empty;
                // The file result is not stored in _currentToken, so each read without a set token
                // reopens token.txt. When bExist is false, the result is an empty string.
                if (string.IsNullOrEmpty(_currentToken))
                {
                    if (SysConfigInfo.bExist)
                    {
                        token = gettoken();
                    }
                }
                else
                {
                    token = _currentToken;
                }
                return token;
            }
            set
            {
                _currentToken = value;
            }
        }

        public static string DefaultTypeFormat
        {
            get;
            set;
        }

        /// <summary>
        /// 获取token
        /// </summary>
        /// <returns></returns>
        private static string gettoken()
        {
            string token = string.Empty;
            // The token file counts as stale two days after its last write. A file written three
            // days ago is deleted and an empty token returned; one written a day ago is returned
            // as its full text.
            string tokenpath = SysConfigInfo.SysBasePath+"token.txt";
            if (File.Exists(tokenpath))
            {
                DateTime writetime = new FileInfo(tokenpath).LastWriteTime;
                if(DateTime.Now.AddDays(-2)>writetime)
                {
                    File.Delete(tokenpath);
                }
                else
                {
                    token = File.ReadAllText(tokenpath);
                }
            }
            return token;
        }

        /// <summary>
        /// Aspose写入 文件
        /// </summary>
        /// <returns></returns>
        public static string GetDocxFile(string tempFilePath, string filepath)
        {
            // Loads whatever Aspose.Words can open at tempFilePath and saves it as a .docx at
            // filepath, then returns filepath. Any failure in reading, loading or saving is logged
            // and reported as an empty string, so callers test the result instead of catching.
            try
            {
                byte[] bytes = File.ReadAllBytes(tempFilePath);
                var memoryStream = new MemoryStream();
                memoryStream.Write(bytes, 0, bytes.Length);
                Aspose.Words.Document doc = new Aspose.Words.Document(memoryStream);
                doc.Save(filepath, Aspose.Words.SaveFormat.Docx);
            }
            catch (Exception ex)
            {
                SysConfigInfo.AddErrorLog("GetDocxFile Error! ReadFilePath=" + tempFilePath + " Error=" + ex);
                filepath = string.Empty;
            }
            return filepath;
        }

        public static string GetDefaultStyleName(string sTypeName)
        {
            // Maps the seven known type keys to their default style names. Any other key,
            // including null, falls through to an empty string.
            string res = string.Empty;
            switch (sTypeName)
            {
                case "title":
                    res = "文档标题";
                    break;
                case "firsttitle":
                    res = "一级标题";
                    break;
                case "secondtitle":
                    res = "二级标题";
                    break;
                case "thirdtitle":
                    res = "三级标题";
                    break;
                case "content":
                    res = "正文格式";
                    break;
                case "luokuan":
                    res = "落款";
                    break;
                case "time":
                    res = "日期格式";
                    break;
            }
            return res;
        }

        public static string CreateID()
        {
            // The N format gives 32 hex digits with no hyphens. Only the first 19 are kept, giving
            // the shorter random names used for the temp subfolders above.
            return System.Guid.NewGuid().ToString("N").Substring(0, 19);
        }

        #region docid
        public static string GetGuidDStr()
        {
            // Keyed by the active document's FullName, so the ID stays the same for that document
            // across calls. A document saved under a new path gets a new ID. These IDs form the
            // prefix of dicJcTaskPane keys.
            Microsoft.Office.Interop.Word.Document wordDoc = Globals.ThisAddIn.wordapp.ActiveDocument;
            SysConfigInfo.AddDebugLog("wordDoc.FullName=" + wordDoc.FullName);
            if (!SysConfigInfo.DicGuidStr.ContainsKey(wordDoc.FullName))
            {
                SysConfigInfo.DicGuidStr.Add(wordDoc.FullName, Guid.NewGuid().ToString("N"));
            }
            return SysConfigInfo.DicGuidStr[wordDoc.FullName].ToString();
        }

        public static string GetMarkCompareGuidStr(string fPathId)
        {
            // Same lazily assigned 32-digit ID scheme as GetGuidDStr, but for any caller-supplied
            // key, kept in its own table.
            SysConfigInfo.AddDebugLog("DicMarkCompareGuidHash.FullName=" + fPathId);
            if (!SysConfigInfo.DicMarkCompareGuidHash.ContainsKey(fPathId))
            {
                SysConfigInfo.DicMarkCompareGuidHash.Add(fPathId, Guid.NewGuid().ToString("N"));
            }
            return SysConfigInfo.DicMarkCompareGuidHash[fPathId].ToString();
        }
        #endregion

        #region 日志操作
        private static string _logType;

        private static string LogType
        {
            get
            {
                try
                {
                    // Read once from the record attribute of the logconfig item and lowercased.
                    // While the item is absent or the read fails, the value stays null and the
                    // lookup is retried on every log call.
                    if (string.IsNullOrEmpty(_logType))
                    {
                        var node = SysConfigInfo.SysConfigXmlDocument.SelectSingleNode("//item[@id='logconfig']/@record");
                        if (node != null)
                        {
                            //设置全局变量
                            _logType = node.Value.ToLower();
                        }
                    }
                }
                catch (Exception)
                {

                }
                return _logType;
            }
        }
        /// <summary>
        /// 增加调试时候日志
        /// </summary>
        /// <param name="info"></param>
        public static void AddDebugLog(string info)
        {
            RecordLog(info, "logdebug.txt");
        }

        /// <summary>
        /// 增加正常操作日志
        /// </summary>
        /// <param name="info"></param>
        public static void AddLog(string info)
        {
            RecordLog(info, "loginfo.txt");
        }

        /// <summary>
        /// 增加异常日志
        /// </summary>
        /// <param name="info"></param>
        public static void AddErrorLog(string info)
        {
            RecordLog(info, "logerror.txt");
        }

        /// <summary>
        /// 增加监控日志
        /// </summary>
        /// <param name="info"></param>
        public static void AddAllLog(string info)
        {
            RecordLog(info, "log.txt");
        }

        private static void RecordLog(string info, string filename = "log.txt")
        {
            try
            {
                if (string.IsNullOrEmpty(filename))
                {
                    filename = "log.txt";
                }
                // With a LogType found inside "debug,error", such as debug or error, only files
                // whose name contains it are written: error keeps only logerror.txt and debug
                // keeps only logdebug.txt. A LogType of info drops just the debug file, and an
                // empty or other value writes every file.
                if(!string.IsNullOrEmpty(LogType))
                {
                    if ("debug,error".Contains(LogType) && !filename.Contains(LogType))
                    {
                        return;
                    }
                    if ("info".Equals(LogType) && filename.Contains("debug"))
                    {
                        return;
                    }
                }
                // One file per day and kind: the eight-digit yyyyMMdd day is put in front of the
                // file name inside the log folder.
                string f = SysConfigInfo.LogPath + DateTime.Now.ToString("yyyyMMdd") + filename;
                if (!File.Exists(f))
                {
                    // A new file gets the message alone, while appends start with the current time
                    // and a line break, so the first entry of each day carries no timestamp. A
                    // null info throws here and ends in the message box, whereas the append branch
                    // writes it as empty.
                    StreamWriter sw = File.CreateText(f);
                    sw.WriteLine(info.ToString());
                    sw.Flush();
                    sw.Close();
                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(new FileStream(f, FileMode.Append)))
                    {
                        sw.WriteLine(DateTime.Now + "  \r\n" + info);
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any write failure, such as missing folder permissions, is shown to the user in a
                // blocking message box instead of being thrown.
                MessageBox.Show("请设置文件夹:" + SysConfigInfo.SysBasePath + "权限 \r\n " + ex.Message);
            }

        }
        #endregion


        #region 操作者
        public static Dictionary<string, Dictionary<string, int>> DicOperateMarkInfo = new Dictionary<string, Dictionary<string, int>>();
        #endregion

        #region
        /// <summary>
        /// 已经打开的窗体
        /// </summary>
        public static Dictionary<string, CustomTaskPane> dicJcTaskPane = new Dictionary<string, CustomTaskPane>();

        /// <summary>
        /// 已经打开的文档
        /// </summary>
        public static List<string> ZWMBList = new List<string>();

        /// <summary>
        /// 不保存任务窗体文档地址
        /// </summary>
        public static List<string> ZWMBListNoSave = new List<string>();

 
        public static List<string> TaskPanelListHistory = new List<string>();

        /// <summary>
        /// 是否有自己添加的文档
        /// </summary>
        public static bool bExist = true;

        /// <summary>
        /// Synchronized wrapper that serializes writes from several threads. It maps a document's
        /// FullName to its ID from GetGuidDStr.
        /// </summary>
        public static Hashtable DicGuidStr = Hashtable.Synchronized(new Hashtable());

        public static Dictionary<string, Dictionary<string, string>> DicStylePageList = new Dictionary<string, Dictionary<string, string>>();

        /// <summary>
        /// Maps the keys given to GetMarkCompareGuidStr to their generated IDs.
        /// </summary>
        public static Hashtable DicMarkCompareGuidHash = Hashtable.Synchronized(new Hashtable());

        public static void RemoveOrHideTaskPanel(string titleMarkInfo, string activeDocID = "")
        {
            try
            {
                // Pane keys are the document ID, an underscore and the title; e.g. ID abc and
                // title jc give abc_jc. With no activeDocID, the active Word document's ID from
                // GetGuidDStr is used.
                string checkkey = activeDocID + "_" + titleMarkInfo;
                if (string.IsNullOrEmpty(activeDocID))
                {
                    SysConfigInfo.AddDebugLog("RemoveOrHideTaskPanel NameInfo=" + titleMarkInfo);
                    checkkey = SysConfigInfo.GetGuidDStr() + "_" + titleMarkInfo;
                }

                SysConfigInfo.AddDebugLog("GetTransToTemplate taskTemPaneCheck_CHECKKEY.Info=" + checkkey);
                CustomTaskPane ctp;
                // Despite the name, a found pane is always removed. It is hidden first if visible,
                // then detached from the add-in's CustomTaskPanes, disposed, and finally dropped
                // from the dictionary so later lookups no longer find it. A missing key does
                // nothing.
                if (SysConfigInfo.dicJcTaskPane.TryGetValue(checkkey, out ctp))
                {
                    if (ctp.Visible)
                    {
                        ctp.Visible = false;
                    }
                    Globals.ThisAddIn.CustomTaskPanes.Remove(ctp);
                    ctp.Dispose();
                    SysConfigInfo.dicJcTaskPane.Remove(checkkey);
                }
            }
            catch (Exception ex)
            {
                // Errors, including those from GetGuidDStr, are logged and not rethrown.
                SysConfigInfo.AddErrorLog("RemoveOrHideTaskPanel.Dispose()Error=" + ex);
            }
        }
        #endregion
    }

    #region 文件加载监听

    /// <summary>
    /// Progress data for an upload: bytes sent so far against the total. Both are Int32, so the
    /// reported sizes stop at Int32.MaxValue bytes.
    /// </summary>
    public class UploadEventArgs : EventArgs
    {
        /// <summary>
        /// 已发送字节数
        /// </summary>
        private Int32 bytesSent;
        public Int32 BytesSent
        {
            get
            {
                return bytesSent;
            }
            set
            {
                bytesSent = value;
            }
        }
        /// <summary>
        /// 总字节数
        /// </summary>
        private Int32 totalBytes;
        public Int32 TotalBytes
        {
            get
            {
                return totalBytes;
            }
            set
            {
                totalBytes = value;
            }
        }
    }
    /// <summary>
    /// Summary description for DownloadEventArgs
    /// </summary>
    public class DownloadEventArgs : EventArgs
    {
        /// <summary>
        /// 已接收字节数
        /// </summary>
        private Int32 bytesReceived;
        /// <summary>
        /// Download progress is BytesReceived over TotalBytes; e.g. 512 of 2048 means a quarter is
        /// done.
        /// </summary>
        public Int32 BytesReceived
        {
            get
            {
                return bytesReceived;
            }
            set
            {
                bytesReceived = value;
            }
        }
        /// <summary>
        /// 总字节数
        /// </summary>
        private Int32 totalBytes;
        public Int32 TotalBytes
        {
            get
            {
                return totalBytes;
            }

            set
            {
                totalBytes = value;
            }
        }
        /// <summary>
        /// 接收的字节数,做这个变量是为了确保Download Event
        /// Args Class里能保存完整的字节，供Download事
        /// 件调用。
        /// </summary>
        private Byte[] receivedData;
        /// <summary>
        /// Holds the whole downloaded payload, so event handlers can read the complete bytes and
        /// not only the counts.
        /// </summary>
        public Byte[] ReceivedData
        {
            get
            {
                return receivedData;
            }
            set
            {
                receivedData = value;
            }
        }
    }
    #endregion
}
