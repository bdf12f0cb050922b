/*
 * Builds a multipart/form-data body in memory. Each AddFile appends one part delimited by a
 * boundary made from the creation time's ticks in hex. ContentType carries that same boundary, and
 * FormData returns the parts followed by the closing delimiter.
 */
using System;
using System.IO;
using System.Text;

namespace MelroVik
{
    /// <summary>
    /// multipart/form-data 表单
    /// </summary>
    public class MultipartForm
    {
        private readonly string boundary = "----MelroVik" + DateTime.Now.Ticks.ToString("x");
        private readonly MemoryStream body = new MemoryStream();

        /// <summary>
        /// 请求的 Content-Type，含分隔符
        /// </summary>
        public string ContentType
        {
            get { return "multipart/form-data; boundary=" + boundary; }
        }

        /// <summary>
        /// 表单内容，以结束分隔符结尾
        /// </summary>
        public byte[] FormData
        {
            get
            {
                MemoryStream data = new MemoryStream();
                // Copying into a fresh stream leaves body without the terminator, so reading
                // FormData twice gives the same bytes and later AddFile calls still yield a valid
                // form.
                body.WriteTo(data);
                Write(data, "--" + boundary + "--\r\n");
                return data.ToArray();
            }
        }

        /// <summary>
        /// 添加文件，文件名为 fileName + extension
        /// </summary>
        public void AddFile(string name, string fileName, byte[] data, int length, string extension)
        {
            Write(body, "--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + name + "\"; filename=\"" + fileName + extension
                + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            // Only the first length bytes of data are written; a length greater than data.Length
            // throws.
            body.Write(data, 0, length);
            Write(body, "\r\n");
        }

        private static void Write(MemoryStream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
