/*
 * Speaks JSON-RPC 2.0 to an audio core over one shared TCP connection on port 1710, where each
 * message is UTF-8 JSON ended by a zero byte. Initialize opens that connection and must run before
 * any member that writes to _tcp_stream. It then starts a timer that polls the core and a
 * background thread that reads and prints every incoming frame. The play and stop methods build
 * command objects and hand them to the nested Rpc class, which numbers each request from a shared
 * counter and writes under a lock. Rpc also offers a one-off send on a fresh connection that logs
 * on first, and setFile uploads one fixed WAV file over HTTP PUT.
 */
using System;
using Newtonsoft.Json;
using System.Text;
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

namespace AudioTheme {
    public static class QSYSClient {
        /// <summary>
        /// Set by Initialize and shared by the poll timer, the reader thread and every command
        /// method; it stays null until Initialize runs.
        /// </summary>
        public static NetworkStream _tcp_stream;
        /// <summary>
        /// Kept in a field so the timer stays referenced after Initialize returns.
        /// </summary>
        private static System.Threading.Timer _poll;

        /// <summary>
        /// The core's address, from the QSYS_CORE_ADDRESS environment variable, else 192.168.20.19.
        /// </summary>
        private static string CoreAddress {
            get { return Environment.GetEnvironmentVariable("QSYS_CORE_ADDRESS") ?? "192.168.20.19"; }
        }

        public static void Initialize() {
            // Connects synchronously, so an unreachable core throws here, and then neither the
            // timer nor the reader thread is started.
            var tcp = new TcpClient(CoreAddress, 1710);
            _tcp_stream = tcp.GetStream();

            // Fires at once and then every 5000 ms, each time sending a NoOp and then a
            // GetComponents request on the shared stream. A failed write, such as on a dropped
            // connection, is printed and the timer keeps running.
            _poll = new System.Threading.Timer((o) => {
                try {
                    Rpc.Send(_tcp_stream, new NoOp());
                    Rpc.Send(_tcp_stream, new GetComponents());
                } catch (Exception ex) {
                    Console.WriteLine("Poll exception {0}", ex.Message);
                }
            }, null, 0, 5000);


            // This is the only reader of the shared stream. It stops when ReadResponseObject
            // returns null, which happens at end of stream, on a read error, or when a frame is
            // not a JSON object. It is a background thread, so it does not keep the program
            // running.
            var watcher = new System.Threading.Thread(() => {
                try {
                    var obj = Rpc.ReadResponseObject(_tcp_stream);
                    while (obj != null) {
                        try {
                            Console.WriteLine(obj.ToString());

                            JToken method;
                            if (obj.TryGetValue("method", out method))
                                method.ToString();

                        } catch (System.Threading.ThreadAbortException) {
                            Console.WriteLine("Read Thread LOOP Aborted");
                            break;
                        } catch (System.Threading.ThreadInterruptedException) {
                            Console.WriteLine("Read Thread LOOP Interrupted");
                            break;
                        } catch (Exception ex) {
                            Console.WriteLine("Read Thread LOOP Exception (Continuing on) {0}", ex.Message);
                        }

                        obj = Rpc.ReadResponseObject(_tcp_stream);
                    }
                } catch (System.Threading.ThreadAbortException) {
                    Console.WriteLine("Read Thread Aborted");
                } catch (System.Threading.ThreadInterruptedException) {
                    Console.WriteLine("Read Thread Interrupted");
                } catch (Exception ex) {
                    Console.WriteLine("Read Thread generic exception (bailing out) {0}", ex.Message);
                }

                Console.WriteLine("LEFT WATCHER THREAD");

            }) { IsBackground = true };
            watcher.Start();
        }


        /// <summary>
        /// Wraps one file, in mono mode on the given output, in a LoopPlaySingle command for the
        /// named player and writes it on the shared stream, so Initialize must have run first.
        /// </summary>
        public static void LoopPlayerPlayFile(string playername, string filename, int output) {
            Rpc.Send(_tcp_stream, new LoopPlaySingle() {
                Files = new[]{ new QsysFile() { Name = filename, Mode="mono", Output = output } },
                Name = playername,
            });
        }

        /// <summary>
        /// Same as LoopPlayerPlayFile except that it sends a LoopPlayLoop command.
        /// </summary>
        public static void LoopPlayerPlayFileLoop(string playername, string filename, int output) {
            Rpc.Send(_tcp_stream, new LoopPlayLoop() {
                Files = new[] { new QsysFile() { Name = filename, Mode = "mono", Output = output } },
                Name = playername,
            });
        }

        /// <summary>
        /// Sends a LoopPlayCancel for the named player covering the listed outputs.
        /// </summary>
        public static void StopPlayer(string playername, int[] outputs) {
            Rpc.Send(_tcp_stream, new LoopPlayCancel() {
                Outputs = outputs,
                Name = playername,
            });
        }


        private static class Rpc {
            /// <summary>
            /// Request id counter shared by every connection; the first request gets 100.
            /// </summary>
            public static int id = 100;
            private static object _writeLocker = new object();

            public static JObject ReadResponseObject(NetworkStream stream) {
                try {
                    // We don't know how long the response will be, so just read one character at a time.
                    var buf = new System.Collections.Generic.List<byte>();
                    int b;
                    // Frames end with a zero byte, so the loop stops on 0 at the end of a frame or
                    // on -1 at the end of the stream; on -1 any partial bytes are dropped and null
                    // is returned.
                    while ((b = stream.ReadByte()) > 0)
                        buf.Add((byte)b);
                    if (b < 0)
                        return null;

                    var line = Encoding.UTF8.GetString(buf.ToArray());

                    Console.WriteLine("FROM CORE : {0}", line);
                    return JsonConvert.DeserializeObject(line) as JObject;
                } catch (ArgumentException ex) {
                    Console.WriteLine("  parse error : {0}\r\n", ex.Message);
                    return null;
                } catch (Exception) {
                    return null;
                }
            }

            /// <summary>
            /// Reads one frame the same way as ReadResponseObject but only reports whether to keep
            /// reading: true after a frame, even one that fails to parse with an ArgumentException,
            /// and false at end of stream or on any other error, such as a receive timeout.
            /// </summary>
            public static bool ReadResponse(NetworkStream stream) {
                try {
                    // We don't know how long the response will be, so just read one character at a time.
                    var buf = new System.Collections.Generic.List<byte>();
                    int b;
                    while ((b = stream.ReadByte()) > 0)
                        buf.Add((byte)b);
                    if (b < 0)
                        return false;

                    var line = Encoding.UTF8.GetString(buf.ToArray());

                    Console.WriteLine("FROM CORE : {0}", line);
                    JsonConvert.DeserializeObject(line);

                    return true;
                } catch (ArgumentException ex) {
                    Console.WriteLine("  parse error : {0}\r\n", ex.Message);

                    return true;
                } catch (Exception) {
                    return false;
                }
            }
            public static void Send(NetworkStream stream, string method, object data) {
                var payload = new {
                    jsonrpc = "2.0",
                    method = method,
                    @params = data,
                    id = System.Threading.Interlocked.Increment(ref Rpc.id) - 1
                };
                var json = JsonConvert.SerializeObject(payload);
                Console.WriteLine("TO CORE : {0}", json);
                var bytes = Encoding.UTF8.GetBytes(json);
                // The body and its zero terminator are written under one lock, so a frame from the
                // poll timer cannot land between them or inside another caller's frame.
                lock (_writeLocker) {
                    stream.Write(bytes, 0, bytes.Length);
                    stream.WriteByte((byte)'\0');
                }

            }
            /// <summary>
            /// Opens a separate connection for each call, sends a Logon and then the request, and
            /// keeps reading frames until ReadResponse returns false; the 1000 ms receive timeout
            /// ends the loop once the core goes quiet. A null or empty ip does nothing.
            /// </summary>
            public static void Send(string ip, string method, object data) {
                if (!string.IsNullOrEmpty(ip)) {
                    using (var client = new TcpClient(ip, 1710) {
                        ReceiveTimeout = 1000
                    }) {
                        var stream = client.GetStream();
                        Send(stream, "Logon", new {
                            User = "NewUser",
                            Password = "YOUR_PASSWORD"
                        });
                        Send(stream, method, data);

                        bool read;
                        do {
                            read = ReadResponse(stream);
                        }
                        while (read) ;
                    }
                }
            }
            public static void Send(NetworkStream stream, IRPCCommand command) {
                // The command object itself is serialized as params, and its Method property names
                // the RPC method.
                Send(stream, command.Method, command);
            }
        }

        public static void setFile() {
            // The source is a fixed WAV under the working directory's user/AudioThemes folder,
            // sent to the core's media_put endpoint under Audio/ with the same file name.
            string uploadingfile = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "user", "AudioThemes", "Klaxon_Endofsession_EOS.wav");
            using (var client = new PreAuthWebClient()) {
                client.AllowStreamBuffering = true;
                client.Credentials = new System.Net.NetworkCredential("Guest", "");
                string name = "Audio/Klaxon_Endofsession_EOS.wav";
                client.UploadFile("http://" + CoreAddress + "/cgi-bin/media_put?file=" + name, "PUT", uploadingfile);
            }
        }
    }
}
