// A plain stand-in for the product's middle tier, which can't be had here: a whole server program
// that is not rebuilt. It only lets the library in src/ run: an HttpListener on BRITEZA_MIDDLE_URL
// (default http://127.0.0.1:5080/) that answers every fun the library sends, from the request and
// from what earlier requests stored in an in-memory SQLite database. The README names it.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MiddleTier
{
    public class MiddleTierServer : IDisposable
    {
        private readonly HttpListener m_listener = new HttpListener();
        private readonly Store m_store = new Store();
        private readonly Rules m_rules;
        private readonly object m_lock = new object();

        public MiddleTierServer(string _strUrl)
        {
            m_rules = new Rules(m_store);
            m_listener.Prefixes.Add(_strUrl.EndsWith("/") ? _strUrl : _strUrl + "/");
            m_listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public static void Main(string[] _args)
        {
            string strUrl = Environment.GetEnvironmentVariable("BRITEZA_MIDDLE_URL");
            strUrl = string.IsNullOrEmpty(strUrl) ? "http://127.0.0.1:5080/" : strUrl;
            using (new MiddleTierServer(strUrl))
            {
                Console.WriteLine("Stand-in middle tier listening on " + strUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        public void Dispose()
        {
            m_listener.Close();
            m_store.Dispose();
        }

        private void Listen()
        {
            while (m_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext _context)
        {
            int nStatus = 200;
            byte[] arrBody;
            try
            {
                string strPath = _context.Request.Url.AbsolutePath;
                int nFiles = strPath.IndexOf("/files/", StringComparison.Ordinal);
                if (_context.Request.HttpMethod == "GET" && nFiles >= 0)
                {
                    arrBody = File.ReadAllBytes(FilePath(Uri.UnescapeDataString(strPath.Substring(nFiles + 7))));
                }
                else
                {
                    string strJson = new StreamReader(_context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    object objAnswer;
                    lock (m_lock)
                    {
                        objAnswer = m_rules.Handle(new Request(JsonConvert.DeserializeObject<JObject>(strJson, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None }), m_store));
                    }
                    arrBody = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(objAnswer));
                }
            }
            catch (Exception ex)
            {
                nStatus = 500;
                arrBody = Encoding.UTF8.GetBytes(ex.Message);
            }
            _context.Response.StatusCode = nStatus;
            _context.Response.OutputStream.Write(arrBody, 0, arrBody.Length);
            _context.Response.Close();
        }

        /// <summary>
        /// A file below files/, the served folder.
        /// </summary>
        public static string FilePath(string _strPath)
        {
            string strRoot = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "files")) + Path.DirectorySeparatorChar;
            string strFile = Path.GetFullPath(Path.Combine(strRoot, _strPath));
            if (!strFile.StartsWith(strRoot, StringComparison.Ordinal) || !File.Exists(strFile))
            {
                throw new FileNotFoundException("文件不存在: " + _strPath);
            }
            return strFile;
        }
    }
}
