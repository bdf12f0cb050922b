// 替身（stand-in）：Word 的 Microsoft.Office.Interop.Word。Word 在此不可得，这里只给出插件调用的成员，
// 接口按 COM 接口声明（插件既用 ref 实参也用不带 ref 的命名实参调用），由普通托管类实现。
// 文档即各段文本（每段以 '\r' 结尾，与 Word 的 Content.Text 相同）加每个字符的高亮色；
// 打开与另存为读写 .docx 中 word/document.xml 的段落。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml;

namespace Microsoft.Office.Interop.Word
{
    public enum WdColorIndex { wdAuto = 0, wdYellow = 7 }

    public enum WdSaveFormat { wdFormatDocumentDefault = 16 }

    [ComImport, Guid("0002096B-0000-0000-C000-000000000046")]
    public interface _Document
    {
        string Name { get; }
        string FullName { get; }
        Range Content { get; }
        Application Application { get; }
        Range Range([Optional] ref object Start, [Optional] ref object End);
        void SaveAs([Optional] ref object FileName, [Optional] ref object FileFormat, [Optional] ref object LockComments,
            [Optional] ref object Password, [Optional] ref object AddToRecentFiles, [Optional] ref object WritePassword,
            [Optional] ref object ReadOnlyRecommended, [Optional] ref object EmbedTrueTypeFonts, [Optional] ref object SaveNativePictureFormat,
            [Optional] ref object SaveFormsData, [Optional] ref object SaveAsAOCELetter, [Optional] ref object Encoding,
            [Optional] ref object InsertLineBreaks, [Optional] ref object AllowSubstitutions, [Optional] ref object LineEnding,
            [Optional] ref object AddBiDiMarks);
        void Activate();
    }

    [ComImport, Guid("00020906-0000-0000-C000-000000000046")]
    public interface Document : _Document
    {
    }

    [ComImport, Guid("00020970-0000-0000-C000-000000000046")]
    public interface Application
    {
        Document ActiveDocument { get; }
        Documents Documents { get; }
        Selection Selection { get; }
    }

    [ComImport, Guid("0002096C-0000-0000-C000-000000000046")]
    public interface Documents
    {
        Document Open([Optional] ref object FileName, [Optional] ref object ConfirmConversions, [Optional] ref object ReadOnly,
            [Optional] ref object AddToRecentFiles, [Optional] ref object PasswordDocument, [Optional] ref object PasswordTemplate,
            [Optional] ref object Revert, [Optional] ref object WritePasswordDocument, [Optional] ref object WritePasswordTemplate,
            [Optional] ref object Format, [Optional] ref object Encoding, [Optional] ref object Visible, [Optional] ref object OpenAndRepair,
            [Optional] ref object DocumentDirection, [Optional] ref object NoEncodingDialog, [Optional] ref object XMLTransform);
        Document OpenNoRepairDialog([Optional] ref object FileName, [Optional] ref object ConfirmConversions, [Optional] ref object ReadOnly,
            [Optional] ref object AddToRecentFiles, [Optional] ref object PasswordDocument, [Optional] ref object PasswordTemplate,
            [Optional] ref object Revert, [Optional] ref object WritePasswordDocument, [Optional] ref object WritePasswordTemplate,
            [Optional] ref object Format, [Optional] ref object Encoding, [Optional] ref object Visible, [Optional] ref object OpenAndRepair,
            [Optional] ref object DocumentDirection, [Optional] ref object NoEncodingDialog, [Optional] ref object XMLTransform);
    }

    [ComImport, Guid("0002095E-0000-0000-C000-000000000046")]
    public interface Range
    {
        string Text { get; }
        int End { get; }
        WdColorIndex HighlightColorIndex { get; set; }
    }

    [ComImport, Guid("00020975-0000-0000-C000-000000000046")]
    public interface Selection
    {
        Range Range { get; }
        void WholeStory();
        void SetRange(int Start, int End);
    }

    /// <summary>
    /// Word 应用程序替身：打开的文档与当前活动文档
    /// </summary>
    public class WordApplication : Application, Selection
    {
        private readonly WordDocuments documents;
        internal WordDocument active;

        public WordApplication()
        {
            documents = new WordDocuments(this);
        }

        /// <summary>
        /// This is null here when no document is open, whereas Word raises a COM error instead.
        /// </summary>
        public Document ActiveDocument { get { return active; } }
        public WordDocuments Documents { get { return documents; } }
        Documents Application.Documents { get { return documents; } }
        public Selection Selection { get { return this; } }

        // 选区属于活动文档
        Range Selection.Range { get { return new WordRange(active, active.selStart, active.selEnd); } }

        void Selection.WholeStory()
        {
            active.selStart = 0;
            active.selEnd = active.Text.Length;
        }

        void Selection.SetRange(int Start, int End)
        {
            active.selStart = Start;
            active.selEnd = End;
        }
    }

    /// <summary>
    /// 打开的文档集合；打开的文档成为活动文档
    /// </summary>
    public class WordDocuments : Documents, IEnumerable<WordDocument>
    {
        private readonly WordApplication app;
        private readonly List<WordDocument> items = new List<WordDocument>();
        private int newCount;

        internal WordDocuments(WordApplication app)
        {
            this.app = app;
        }

        /// <summary>
        /// 新建空白文档（文档1、文档2……），尚无文件
        /// </summary>
        public WordDocument Add()
        {
            string name = "文档" + (++newCount);
            return Add(new WordDocument(app, name, name, new string[0]));
        }

        private WordDocument Add(WordDocument doc)
        {
            items.Add(doc);
            doc.Activate();
            return doc;
        }

        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            // Only FileName is read here. Word also applies ReadOnly, Visible, Format,
            // PasswordDocument and the other arguments.
            string path = Docx.FullPath((string)FileName);
            // 已打开的文件只激活，与 Word 相同
            WordDocument doc = items.FirstOrDefault(d => d.FullName == path);
            if (doc != null)
            {
                doc.Activate();
                return doc;
            }
            return Add(new WordDocument(app, Path.GetFileName(path), path, Docx.Read(path)));
        }

        public Document OpenNoRepairDialog(ref object FileName, ref object ConfirmConversions, ref object ReadOnly, ref object AddToRecentFiles,
            ref object PasswordDocument, ref object PasswordTemplate, ref object Revert, ref object WritePasswordDocument,
            ref object WritePasswordTemplate, ref object Format, ref object Encoding, ref object Visible, ref object OpenAndRepair,
            ref object DocumentDirection, ref object NoEncodingDialog, ref object XMLTransform)
        {
            return Open(ref FileName, ref ConfirmConversions, ref ReadOnly, ref AddToRecentFiles, ref PasswordDocument, ref PasswordTemplate,
                ref Revert, ref WritePasswordDocument, ref WritePasswordTemplate, ref Format, ref Encoding, ref Visible, ref OpenAndRepair,
                ref DocumentDirection, ref NoEncodingDialog, ref XMLTransform);
        }

        public IEnumerator<WordDocument> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// 文档：文本与每个字符的高亮色
    /// </summary>
    public class WordDocument : Document
    {
        private readonly WordApplication app;
        private readonly WdColorIndex[] marks;
        internal int selStart, selEnd;

        public WordDocument(WordApplication app, string name, string fullName, IEnumerable<string> paragraphs)
        {
            this.app = app;
            Name = name;
            FullName = fullName;
            Text = string.Concat(paragraphs.Select(p => p + "\r"));
            if (Text.Length == 0)
            {
                Text = "\r";
            }
            marks = new WdColorIndex[Text.Length];
        }

        public string Name { get; private set; }
        public string FullName { get; private set; }
        public string Text { get; private set; }
        public Range Content { get { return new WordRange(this, 0, Text.Length); } }
        public Application Application { get { return app; } }

        /// <summary>
        /// 第 i 个字符的高亮色
        /// </summary>
        public WdColorIndex HighlightAt(int i)
        {
            return marks[i];
        }

        internal void SetHighlight(int start, int end, WdColorIndex color)
        {
            for (int i = start; i < end; i++)
            {
                marks[i] = color;
            }
        }

        public Range Range(ref object Start, ref object End)
        {
            return new WordRange(this, Start is int ? (int)Start : 0, End is int ? (int)End : Text.Length);
        }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended, ref object EmbedTrueTypeFonts,
            ref object SaveNativePictureFormat, ref object SaveFormsData, ref object SaveAsAOCELetter, ref object Encoding,
            ref object InsertLineBreaks, ref object AllowSubstitutions, ref object LineEnding, ref object AddBiDiMarks)
        {
            string path = Docx.FullPath((string)FileName);
            // Only the paragraph text is written, and FileFormat is ignored. Highlights set
            // through HighlightColorIndex and any formatting of the opened file are lost, unlike
            // Word, which keeps them in the saved file.
            Docx.Write(path, Text.TrimEnd('\r').Split('\r'));
            FullName = path;
            Name = Path.GetFileName(path);
        }

        public void Activate()
        {
            app.active = this;
        }
    }

    internal class WordRange : Range
    {
        private readonly WordDocument doc;
        private readonly int start, end;

        internal WordRange(WordDocument doc, int start, int end)
        {
            this.doc = doc;
            this.end = Math.Max(0, Math.Min(end, doc.Text.Length));
            this.start = Math.Max(0, Math.Min(start, this.end));
        }

        public string Text { get { return doc.Text.Substring(start, end - start); } }
        public int End { get { return end; } }

        /// <summary>
        /// 读取时为区域第一个字符的高亮色
        /// </summary>
        public WdColorIndex HighlightColorIndex
        {
            // Word gives wdUndefined for a range with mixed highlighting. This stub gives the
            // first character's color in that case, and wdAuto for an empty range.
            get { return start < end ? doc.HighlightAt(start) : WdColorIndex.wdAuto; }
            set { doc.SetHighlight(start, end, value); }
        }
    }

    /// <summary>
    /// .docx 的段落文本：word/document.xml 中每个 w:p 的 w:t
    /// </summary>
    public static class Docx
    {
        private const string W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// 与 Word 相同，完整路径按给出的写法保留
        /// </summary>
        internal static string FullPath(string path)
        {
            return Path.IsPathRooted(path) ? path : Path.GetFullPath(path);
        }

        public static List<string> Read(string path)
        {
            // A file that is not a zip package, such as a .doc, throws here; Word opens such a
            // file.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(path), ZipArchiveMode.Read))
            {
                ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                if (entry == null)
                {
                    throw new InvalidDataException("不是有效的 Word 文档：" + path);
                }
                XmlDocument xml = new XmlDocument();
                using (Stream s = entry.Open())
                {
                    xml.Load(s);
                }
                // Only w:t text is kept, so tabs and breaks (w:tab, w:br) vanish, while Word's
                // Content.Text shows a tab as '\t'.
                return xml.GetElementsByTagName("p", W).Cast<XmlElement>()
                    .Select(p => string.Concat(p.GetElementsByTagName("t", W).Cast<XmlElement>().Select(t => t.InnerText)))
                    .ToList();
            }
        }

        public static void Write(string path, IEnumerable<string> paragraphs)
        {
            // 与 Word 的另存为相同，已有文件被覆盖
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                Put(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"xml\" ContentType=\"application/xml\"/>"
                    + "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>");
                Put(zip, "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">"
                    + "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>");
                Put(zip, "word/document.xml", "<w:document xmlns:w=\"" + W + "\"><w:body>"
                    + string.Concat(paragraphs.Select(p => "<w:p><w:r><w:t xml:space=\"preserve\">" + SecurityElement.Escape(p) + "</w:t></w:r></w:p>"))
                    + "</w:body></w:document>");
            }
        }

        private static void Put(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter w = new StreamWriter(zip.CreateEntry(name).Open()))
            {
                w.Write("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" + xml);
            }
        }
    }
}
