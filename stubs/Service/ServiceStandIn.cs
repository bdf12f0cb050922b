// 替身（stand-in）：插件的 Web 服务（<服务地址>/docty/...），绑定 127.0.0.1 上命令行给出的端口。
// 只服务插件 C# 代码请求的地址；页面（WebBrowser 在 Mono 下无法显示）不写。
// 登录不重建：已知 token 与用户名来自命令行。排版引擎不重建：自动排版返回上传的文档本身。
// 用法：mono MelroVik.Service.exe <端口> <token>=<用户名> [<token>=<用户名> ...]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace MelroVik.Service
{
    public class ServiceStandIn
    {
        /// <summary>
        /// 中间页面路由，与 SysConfig.xml 的 middlecommon 相同；插件以它校验 token
        /// </summary>
        public const string MiddleRoute = "/docty/ty/middlePage";

        /// <summary>
        /// 用户尚无自己的模板时的默认模板ID
        /// </summary>
        public const string DefaultTemplateId = "1";

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> users;
        private readonly Dictionary<string, KeyValuePair<string, byte[]>> templates = new Dictionary<string, KeyValuePair<string, byte[]>>();
        private readonly Dictionary<string, string> userTemplates = new Dictionary<string, string>();

        public ServiceStandIn(int port, IDictionary<string, string> users)
        {
            this.users = new Dictionary<string, string>(users);
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public static void Main(string[] args)
        {
            Dictionary<string, string> users = args.Skip(1).Select(a => a.Split(new[] { '=' }, 2))
                .ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : a[0]);
            ServiceStandIn service = new ServiceStandIn(int.Parse(args[0]), users);
            service.Start();
            Console.WriteLine("服务替身已启动：http://127.0.0.1:" + args[0] + "  用户：" + string.Join(", ", users.Values));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(Run) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Run()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(ex.Message), null);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string token = request.QueryString["token"] ?? "";
            Console.WriteLine(request.HttpMethod + " " + path);
            if (path == "/docty/wx/user/login")
            {
                ReplyText(context, "<html><body>登录</body></html>");
                return;
            }
            if (!users.ContainsKey(token))
            {
                ReplyText(context, "{\"code\":401,\"success\":false,\"msg\":\"未知账户\"}");
                return;
            }
            if (path == MiddleRoute)
            {
                ReplyText(context, "<html><body>" + HttpUtility.HtmlEncode(users[token]) + "</body></html>");
            }
            else if (path == "/docty/styleSet/userTemplateId")
            {
                string id;
                bool isUser = userTemplates.TryGetValue(token, out id);
                ReplyText(context, "{\"code\":0,\"success\":true,\"msg\":\"成功\",\"data\":{\"tmplId\":\""
                    + (isUser ? id : DefaultTemplateId) + "\",\"isUser\":" + (isUser ? "true" : "false") + "}}");
            }
            else if (path == "/docty/styleSet/file/userTemplate" && request.HttpMethod == "PUT")
            {
                string id = string.IsNullOrEmpty(request.QueryString["tempId"]) ? Guid.NewGuid().ToString("N") : request.QueryString["tempId"];
                templates[id] = new KeyValuePair<string, byte[]>(request.QueryString["filename"] + request.QueryString["filetype"], ReadFile(request));
                userTemplates[token] = id;
                ReplyText(context, "{\"code\":0,\"success\":true,\"msg\":\"保存成功\",\"data\":{\"tmplId\":\"" + id + "\"}}");
            }
            else if (path == "/docty/styleSet/wps/downTemplate")
            {
                KeyValuePair<string, byte[]> template;
                if (templates.TryGetValue(request.QueryString["tmplId"] ?? "", out template))
                {
                    Reply(context, 200, "application/octet-stream", template.Value, template.Key);
                }
                else
                {
                    Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("模板不存在"), null);
                }
            }
            else if (path == "/docty/styleSet/wps/autoStyleSet" && request.HttpMethod == "POST")
            {
                Reply(context, 200, "application/octet-stream", ReadFile(request), request.QueryString["filename"] + request.QueryString["filetype"]);
            }
            else
            {
                Reply(context, 404, "text/plain", Encoding.UTF8.GetBytes("未找到"), null);
            }
        }

        /// <summary>
        /// multipart/form-data 请求中第一个文件的内容；分隔符取自 Content-Type
        /// </summary>
        private static byte[] ReadFile(HttpListenerRequest request)
        {
            string contentType = request.ContentType ?? "";
            int index = contentType.IndexOf("boundary=", StringComparison.Ordinal);
            if (index < 0)
            {
                throw new InvalidDataException("不是 multipart/form-data 请求");
            }
            byte[] boundary = Encoding.ASCII.GetBytes("\r\n--" + contentType.Substring(index + 9).Trim('"'));
            MemoryStream data = new MemoryStream();
            data.Write(boundary, 0, 2);
            request.InputStream.CopyTo(data);
            byte[] body = data.ToArray();
            byte[] headEnd = Encoding.ASCII.GetBytes("\r\n\r\n");
            for (int start = IndexOf(body, boundary, 0); start >= 0; start = IndexOf(body, boundary, start + boundary.Length))
            {
                int contentStart = IndexOf(body, headEnd, start) + headEnd.Length;
                int contentEnd = IndexOf(body, boundary, start + boundary.Length);
                if (contentStart < headEnd.Length || contentEnd < contentStart)
                {
                    break;
                }
                if (Encoding.UTF8.GetString(body, start, contentStart - start).Contains("filename="))
                {
                    byte[] file = new byte[contentEnd - contentStart];
                    Array.Copy(body, contentStart, file, 0, file.Length);
                    return file;
                }
            }
            throw new InvalidDataException("表单中没有文件");
        }

        private static int IndexOf(byte[] data, byte[] value, int from)
        {
            for (int i = from; i <= data.Length - value.Length; i++)
            {
                int j = 0;
                while (j < value.Length && data[i + j] == value[j])
                {
                    j++;
                }
                if (j == value.Length)
                {
                    return i;
                }
            }
            return -1;
        }

        private static void ReplyText(HttpListenerContext context, string text)
        {
            Reply(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(text), null);
        }

        private static void Reply(HttpListenerContext context, int status, string contentType, byte[] body, string fileName)
        {
            HttpListenerResponse response = context.Response;
            response.StatusCode = status;
            response.ContentType = contentType;
            if (fileName != null)
            {
                response.AddHeader("Content-Disposition", "attachment; filename=" + HttpUtility.UrlEncode(fileName));
            }
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }
    }
}
