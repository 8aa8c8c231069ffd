// Stand-in for the Q-SYS audio core (a device, not rebuilt). It takes the JSON-RPC 2.0 frames the
// program sends on TCP 127.0.0.1:1710 and the media uploads it sends on HTTP 127.0.0.1:80, keeps
// what its loop players were told to play, and prints each thing it is told.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QsysCoreStandIn
{
    public class QsysCore
    {
        private readonly string _mediaFolder;
        private readonly Action<string> _print;
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _playing = new Dictionary<string, string>();
        private readonly List<string> _players = new List<string>();

        public QsysCore(string mediaFolder, Action<string> print)
        {
            _mediaFolder = mediaFolder;
            _print = print;
        }

        /// <summary>What each loop player output plays now, keyed "PLAYER OUTPUT".</summary>
        public Dictionary<string, string> Playing { get { lock (_lock) return new Dictionary<string, string>(_playing); } }

        public void Start()
        {
            var rpc = new TcpListener(IPAddress.Loopback, 1710);
            rpc.Start();
            var http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:80/");
            http.Start();
            Background(() => { while (true) { var client = rpc.AcceptTcpClient(); Background(() => Serve(client)); } });
            Background(() => { while (true) Upload(http.GetContext()); });
        }

        private static void Background(ThreadStart work)
        {
            new Thread(work) { IsBackground = true }.Start();
        }

        /// <summary>Answers one connection's frames until the program closes or drops it.</summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (var stream = client.GetStream())
                {
                    var frame = new List<byte>();
                    int b;
                    while ((b = stream.ReadByte()) >= 0)
                    {
                        if (b != 0) { frame.Add((byte)b); continue; }
                        var answer = Answer(Encoding.UTF8.GetString(frame.ToArray()));
                        frame.Clear();
                        var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None) + "\0");
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch (IOException)
            {
            }
        }

        /// <summary>Answers one request with its result, or a JSON-RPC error.</summary>
        private JObject Answer(string json)
        {
            _print("<- " + json);
            var request = JObject.Parse(json);
            var answer = new JObject { ["jsonrpc"] = "2.0", ["id"] = request["id"] };
            var parameters = request["params"] as JObject ?? new JObject();
            string player = (string)parameters["Name"];
            lock (_lock)
            {
                switch ((string)request["method"])
                {
                    case "NoOp":
                        answer["result"] = true;
                        break;
                    case "Component.GetComponents":
                        answer["result"] = new JArray(_players.Select(name => new JObject { ["Name"] = name, ["Type"] = "loop_player" }));
                        break;
                    case "LoopPlayer.Start":
                        if (!_players.Contains(player)) _players.Add(player);
                        foreach (var file in parameters["Files"])
                        {
                            // Each file's Mode is ignored here, whereas a real core uses it to
                            // play the file as mono or stereo on its output.
                            string playing = (string)file["Name"] + ((bool)parameters["Loop"] ? " (loop)" : " (once)");
                            _playing[player + " " + (int)file["Output"]] = playing;
                            _print(player + " output " + (int)file["Output"] + " plays " + playing);
                        }
                        answer["result"] = true;
                        break;
                    case "LoopPlayer.Cancel":
                        foreach (int output in parameters["Outputs"])
                        {
                            _playing.Remove(player + " " + output);
                            _print(player + " output " + output + " stopped");
                        }
                        answer["result"] = true;
                        break;
                    default:
                        answer["error"] = new JObject { ["code"] = -32601, ["message"] = "Method not found" };
                        break;
                }
            }
            return answer;
        }

        /// <summary>
        /// PUT /cgi-bin/media_put?file=NAME stores the uploaded file as NAME in the media folder;
        /// a multipart form body is unwrapped to its file.
        /// </summary>
        private void Upload(HttpListenerContext context)
        {
            string name = context.Request.QueryString["file"];
            if (context.Request.HttpMethod != "PUT" || context.Request.Url.AbsolutePath != "/cgi-bin/media_put" || string.IsNullOrEmpty(name))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            var body = new MemoryStream();
            context.Request.InputStream.CopyTo(body);
            var text = Encoding.Latin1.GetString(body.ToArray());
            string type = context.Request.ContentType ?? "";
            int boundary = type.IndexOf("boundary=", StringComparison.Ordinal);
            if (boundary >= 0)
            {
                int start = text.IndexOf("\r\n\r\n", StringComparison.Ordinal) + 4;
                int end = text.LastIndexOf("\r\n--" + type.Substring(boundary + 9), StringComparison.Ordinal);
                text = text.Substring(start, end - start);
            }
            string path = Path.Combine(_mediaFolder, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Encoding.Latin1.GetBytes(text));
            _print("media " + name + " " + text.Length + " bytes");
            context.Response.Close();
        }

        public static void Main()
        {
            new QsysCore("media", Console.WriteLine).Start();
            Console.WriteLine("Core stand-in on 127.0.0.1:1710 (JSON-RPC) and 127.0.0.1:80 (media)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
