// Stand-in for the program's servers: the HTTP listener, its routing to the [Route] handlers of the partial
// StubServer.*.cs files, and the data folder's files.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LanleVia.Server
{
    /// <summary>
    /// Marks a handler of the server: the HTTP method and the path it answers (a path ending in * answers
    /// every path under it).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string method, string path) { Method = method; Path = path; }
        public string Method { get; }
        public string Path { get; }
    }

    public class Request
    {
        public string Method;
        public string Path;
        public NameValueCollection Query;
        public NameValueCollection Form = new NameValueCollection();
        public JToken Json;
        public NameValueCollection Headers;
        public byte[] Body;

        /// <summary>A value from the form, the JSON body or the query, in that order.</summary>
        public string this[string name]
        {
            get
            {
                if (Form[name] != null) return Form[name];
                if (Json is JObject o && o[name] != null) return o[name].Type == JTokenType.Null ? null : o[name].ToString();
                return Query[name];
            }
        }
    }

    public class Response
    {
        public int Status = 200;
        public string ContentType = "application/json; charset=utf-8";
        public byte[] Body = new byte[0];
        public Dictionary<string, string> Headers = new Dictionary<string, string>();

        public static Response Json(object value) => new Response { Body = Encoding.UTF8.GetBytes(value is JToken t ? t.ToString(Formatting.None) : JsonConvert.SerializeObject(value)) };
        public static Response Bytes(string contentType, byte[] body) => new Response { ContentType = contentType, Body = body };
        public static Response Text(int status, string text) => new Response { Status = status, ContentType = "text/plain; charset=utf-8", Body = Encoding.UTF8.GetBytes(text) };
    }

    /// <summary>
    /// The server stand-in: each area of the protocol is a partial file of this class whose handlers
    /// carry [Route]; a GET that no handler takes is served from the data folder's www/ (with ranges).
    /// </summary>
    public partial class StubServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, MethodInfo> routes = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly object sync = new object();

        public StubServer(int port, string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir);
            BaseUrl = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(BaseUrl);
            foreach (var method in GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                foreach (RouteAttribute route in method.GetCustomAttributes(typeof(RouteAttribute), false))
                {
                    routes[route.Method + " " + route.Path] = method;
                }
            }
        }

        public string DataDir { get; }
        public string BaseUrl { get; }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        /// <summary>Writes a line for a person or a test to read (codes sent, requests refused).</summary>
        protected void WriteLog(string line)
        {
            Console.WriteLine(line);
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }
            Response response;
            try
            {
                response = Handle(ReadRequest(context.Request), context.Request.Headers["Range"]);
            }
            catch (Exception e)
            {
                response = Response.Text(500, e.ToString());
            }
            try
            {
                context.Response.StatusCode = response.Status;
                context.Response.ContentType = response.ContentType;
                foreach (var header in response.Headers)
                    context.Response.Headers[header.Key] = header.Value;
                context.Response.ContentLength64 = response.Body.Length;
                context.Response.OutputStream.Write(response.Body, 0, response.Body.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
            }
        }

        private static Request ReadRequest(HttpListenerRequest http)
        {
            var request = new Request
            {
                Method = http.HttpMethod.ToUpperInvariant(),
                Path = http.Url.AbsolutePath,
                Query = HttpUtility.ParseQueryString(http.Url.Query),
                Headers = http.Headers
            };
            using (var body = new MemoryStream())
            {
                http.InputStream.CopyTo(body);
                request.Body = body.ToArray();
            }
            string text = Encoding.UTF8.GetString(request.Body);
            string type = http.ContentType ?? "";
            if (type.StartsWith("application/x-www-form-urlencoded"))
                request.Form = HttpUtility.ParseQueryString(text);
            else if (text.TrimStart().StartsWith("{") || text.TrimStart().StartsWith("["))
                request.Json = JToken.Parse(text);
            return request;
        }

        private Response Handle(Request request, string range)
        {
            MethodInfo handler;
            if (routes.TryGetValue(request.Method + " " + request.Path, out handler)
                || (handler = routes.FirstOrDefault(r => r.Key.EndsWith("*") && (request.Method + " " + request.Path).StartsWith(r.Key.TrimEnd('*'), StringComparison.OrdinalIgnoreCase)).Value) != null)
            {
                lock (sync)
                {
                    try
                    {
                        return (Response)handler.Invoke(this, new object[] { request });
                    }
                    catch (TargetInvocationException e)
                    {
                        throw e.InnerException;
                    }
                }
            }
            if (request.Method == "GET")
            {
                return ServeFile(request.Path, range);
            }
            return Response.Text(404, "no handler for " + request.Method + " " + request.Path);
        }

        /// <summary>A file under www/, the whole or the byte range asked for.</summary>
        private Response ServeFile(string path, string range)
        {
            string root = Path.Combine(DataDir, "www");
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
            if (!file.StartsWith(root) || !File.Exists(file))
                return Response.Text(404, "not found: " + path);
            byte[] bytes = File.ReadAllBytes(file);
            var response = Response.Bytes(MimeMapping.GetMimeMapping(file), bytes);
            response.Headers["Accept-Ranges"] = "bytes";
            if (!string.IsNullOrEmpty(range) && range.StartsWith("bytes="))
            {
                var parts = range.Substring(6).Split('-');
                long from = parts[0].Length > 0 ? long.Parse(parts[0]) : 0;
                long to = parts.Length > 1 && parts[1].Length > 0 ? Math.Min(long.Parse(parts[1]), bytes.Length - 1) : bytes.Length - 1;
                if (from >= bytes.Length)
                {
                    var refused = Response.Text(416, "range not satisfiable");
                    refused.Headers["Content-Range"] = "bytes */" + bytes.Length;
                    return refused;
                }
                response.Status = 206;
                response.Body = bytes.Skip((int)from).Take((int)(to - from + 1)).ToArray();
                response.Headers["Content-Range"] = "bytes " + from + "-" + to + "/" + bytes.Length;
            }
            return response;
        }

        /// <summary>Reads a JSON file of the data folder.</summary>
        protected JToken ReadData(string name)
        {
            string file = Path.Combine(DataDir, name);
            return File.Exists(file) ? JToken.Parse(File.ReadAllText(file)) : null;
        }

        /// <summary>Writes a JSON file of the data folder whole (a reader never sees it half written).</summary>
        protected void WriteData(string name, JToken value)
        {
            string file = Path.Combine(DataDir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file + ".tmp", value.ToString(Formatting.Indented));
            if (File.Exists(file)) File.Replace(file + ".tmp", file, null); else File.Move(file + ".tmp", file);
        }
    }
}
