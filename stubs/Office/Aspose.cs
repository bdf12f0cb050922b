// 替身（stand-in）：Aspose.Words（付费授权，不可得）中 SysConfigInfo.GetDocxFile 调用的成员。
// 不做格式转换：保存读入的文档本身。
using System.IO;

namespace Aspose.Words
{
    public enum SaveFormat { Docx = 20 }

    public class Document
    {
        private readonly byte[] data;

        public Document(Stream stream)
        {
            MemoryStream copy = new MemoryStream();
            stream.Position = 0;
            stream.CopyTo(copy);
            data = copy.ToArray();
        }

        /// <summary>
        /// saveFormat is ignored here; Aspose.Words converts to the requested format.
        /// </summary>
        public void Save(string fileName, SaveFormat saveFormat)
        {
            File.WriteAllBytes(fileName, data);
        }
    }
}
