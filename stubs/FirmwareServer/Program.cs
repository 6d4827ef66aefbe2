// Stand-in for the vendor's firmware server (not reachable from here): serves, on 127.0.0.1 only,
// GET /app/v1/device/firmware/getDevice/history?model=M as the list of the files
// <folder>/<M>/<versionCode>_<versionNote>.bin (createTime = the file's last-write time),
// and those files for download.
// Usage: mono FirmwareServer.exe <folder> [port]
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace FirmwareServer
{
    public static class Program
    {
        private const string HistoryPath = "/app/v1/device/firmware/getDevice/history";

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: FirmwareServer.exe <folder> [port]");
                Environment.Exit(2);
            }
            string folder = Path.GetFullPath(args[0]);
            int port = args.Length > 1 ? int.Parse(args[1], CultureInfo.InvariantCulture) : 8080;
            string baseUrl = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(baseUrl);
            listener.Start();
            Console.WriteLine("Firmware server on " + baseUrl + " serving " + folder);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context, folder, baseUrl);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private static void Handle(HttpListenerContext context, string folder, string baseUrl)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
            if (path == HistoryPath)
            {
                string model = request.QueryString["model"] ?? "";
                Write(response, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(History(folder, model, baseUrl)));
                return;
            }
            // /<model>/<file>.bin
            string[] parts = path.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length == 2 && IsPlainName(parts[0]) && IsPlainName(parts[1]) && parts[1].EndsWith(".bin", StringComparison.OrdinalIgnoreCase))
            {
                string file = Path.Combine(folder, parts[0], parts[1]);
                if (File.Exists(file))
                {
                    Write(response, "application/octet-stream", File.ReadAllBytes(file));
                    return;
                }
            }
            response.StatusCode = 404;
        }

        private static string History(string folder, string model, string baseUrl)
        {
            var entries = new List<string>();
            string dir = Path.Combine(folder, model);
            if (IsPlainName(model) && Directory.Exists(dir))
            {
                var files = Directory.GetFiles(dir, "*.bin")
                    .Select(f => new { Path = f, Name = Path.GetFileNameWithoutExtension(f) })
                    .Where(f => f.Name.IndexOf('_') > 0 && f.Name.Substring(0, f.Name.IndexOf('_')).All(char.IsDigit))
                    .OrderByDescending(f => long.Parse(f.Name.Substring(0, f.Name.IndexOf('_')), CultureInfo.InvariantCulture));
                foreach (var f in files)
                {
                    int cut = f.Name.IndexOf('_');
                    string url = baseUrl + Uri.EscapeDataString(model) + "/" + Uri.EscapeDataString(Path.GetFileName(f.Path));
                    entries.Add("{\"versionCode\":" + Json(f.Name.Substring(0, cut))
                        + ",\"versionNote\":" + Json(f.Name.Substring(cut + 1))
                        + ",\"upgradeUrl\":" + Json(url)
                        + ",\"createTime\":" + Json(File.GetLastWriteTime(f.Path).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture))
                        + "}");
                }
            }
            return "{\"code\":\"200\",\"result\":[" + string.Join(",", entries) + "]}";
        }

        private static bool IsPlainName(string name)
        {
            return name != "" && name != "." && name != ".." && name.IndexOfAny(new[] { '/', '\\' }) < 0;
        }

        private static string Json(string value)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in value)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
        }
    }
}
