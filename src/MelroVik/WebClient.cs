/*
 * Sends HTTP requests with HttpWebRequest and returns the response body as bytes, as UTF-8 text or
 * as a file written to disk. Every public method goes through Send, which writes a MultipartForm's
 * FormData as the body when a form is given. Send reads the whole response into memory and passes
 * out the Content-Disposition header, which only GetDownloadFile uses to name the saved file.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace MelroVik
{
    /// <summary>
    /// 插件访问服务的HTTP请求。连接失败、HTTP错误或地址无效时抛出异常，由调用方处理。
    /// </summary>
    public class WebClient
    {
        /// <summary>
        /// GET 请求，返回应答内容
        /// </summary>
        public byte[] GetData(string url)
        {
            string disposition;
            return Send(url, "GET", null, out disposition);
        }

        /// <summary>
        /// GET 请求，返回 UTF-8 应答文本
        /// </summary>
        public string GetHtml(string url)
        {
            return Encoding.UTF8.GetString(GetData(url));
        }

        /// <summary>
        /// 下载文件到目录：文件名取服务给出的名称（Content-Disposition），否则取地址最后一段
        /// </summary>
        /// <param name="fileName">下载的文件名</param>
        /// <param name="filePath">文件相对于目录的路径</param>
        /// <returns>本地完整路径</returns>
        public string GetDownloadFile(string url, string folder, ref string fileName, ref string filePath)
        {
            string disposition;
            byte[] data = Send(url, "GET", null, out disposition);
            // The header is searched case-insensitively, and 9 is the length of "filename=". For
            // attachment; filename="a%20b.docx" the substring is the quoted "a%20b.docx"; the Trim
            // removes the quotes and spaces, and UrlDecode then gives a b.docx.
            int index = string.IsNullOrEmpty(disposition) ? -1 : disposition.IndexOf("filename=", StringComparison.OrdinalIgnoreCase);
            fileName = index < 0
                ? Path.GetFileName(new Uri(url).AbsolutePath)
                : Path.GetFileName(HttpUtility.UrlDecode(disposition.Substring(index + 9).Trim('"', ' ')));
            filePath = fileName;
            // folder is joined by plain concatenation, so it has to end with a separator. An
            // existing file of that name is overwritten.
            string localPath = folder + fileName;
            File.WriteAllBytes(localPath, data);
            SysConfigInfo.AddDebugLog("GetDownloadFile localPath=" + localPath);
            return localPath;
        }

        /// <summary>
        /// 以给定方法（PUT、POST）提交表单，返回应答文本
        /// </summary>
        public string Post(string url, MultipartForm form, string method)
        {
            return Encoding.UTF8.GetString(PostArray(url, form, method));
        }

        /// <summary>
        /// 以给定方法（PUT、POST）提交表单，返回应答内容
        /// </summary>
        public byte[] PostArray(string url, MultipartForm form, string method)
        {
            string disposition;
            return Send(url, method, form, out disposition);
        }

        private static byte[] Send(string url, string method, MultipartForm form, out string disposition)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            if (form != null)
            {
                byte[] body = form.FormData;
                request.ContentType = form.ContentType;
                // Content type and length must be set before GetRequestStream; after that call the
                // request headers can no longer be changed.
                request.ContentLength = body.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (Stream stream = response.GetResponseStream())
            {
                disposition = response.Headers["Content-Disposition"];
                MemoryStream data = new MemoryStream();
                stream.CopyTo(data);
                return data.ToArray();
            }
        }
    }
}
