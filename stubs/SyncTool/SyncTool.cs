// Stand-in for the SyncTool SOAP web service (Modules/SyncTool/WebServices/Due_SyncToolWS.asmx), listening on
// 127.0.0.1. Written from the generated client in VelroVel.Cloud.Porting.Init/VelroVelSyncToolWS: SOAP 1.1,
// operations in the namespace http://synctool.example/. It answers only the operations Init calls:
// - Login(username, password): checked against users.txt beside the exe; a success opens a session, kept by the
//   ASP.NET_SessionId cookie (the client's binding has allowCookies="true").
// - IsAuthenticated(): whether the cookie names an open session.
// - UpgradeServer(data, clientVersion, dataKind): in an open session, stores the zip of scripts it receives under
//   Received/ beside the exe and answers Due_UpgradeServerResponse (Success, or Error with Title/Message/ExtendedMessage).
// Any other operation gets a SOAP fault. Start: mono VelroVel.Stubs.SyncTool.exe [port] (port 5090 by default).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace VelroVel.Stubs.SyncTool
{
    public static class Program
    {
        private const string SoapNamespace = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string ServiceNamespace = "http://synctool.example/";
        private const string TypesNamespace = "http://syncservice.example/";
        private const string SessionCookie = "ASP.NET_SessionId";

        private static readonly string BaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>Open sessions: cookie value -> user name.</summary>
        private static readonly ConcurrentDictionary<string, string> Sessions = new ConcurrentDictionary<string, string>();

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5090;

            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"SyncTool stand-in on http://127.0.0.1:{port}/Modules/SyncTool/WebServices/Due_SyncToolWS.asmx");

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception exception)
                {
                    Console.WriteLine(exception);
                    try
                    {
                        WriteEnvelope(context.Response, 500, writer => WriteFault(writer, "soap:Server", exception.Message));
                    }
                    catch (Exception)
                    {
                        // The answer was already under way; the client sees the connection close.
                    }
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            var request = new XmlDocument();
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                request.Load(reader);
            }

            var namespaces = new XmlNamespaceManager(request.NameTable);
            namespaces.AddNamespace("soap", SoapNamespace);
            var operation = request.SelectSingleNode("/soap:Envelope/soap:Body/*", namespaces) as XmlElement;
            if (operation == null || operation.NamespaceURI != ServiceNamespace)
            {
                WriteEnvelope(context.Response, 500, writer => WriteFault(writer, "soap:Client", "The request holds no operation of " + ServiceNamespace));
                return;
            }

            string sessionId = context.Request.Cookies[SessionCookie]?.Value;
            string user = null;
            bool isAuthenticated = sessionId != null && Sessions.TryGetValue(sessionId, out user);
            Console.WriteLine($"{DateTime.Now:s} {operation.LocalName} (session of {user ?? "nobody"})");

            switch (operation.LocalName)
            {
                case "Login":
                    bool isLogged = ReadUsers().TryGetValue(Parameter(operation, "username") ?? "", out string password)
                                    && password == Parameter(operation, "password");
                    if (isLogged)
                    {
                        sessionId = Guid.NewGuid().ToString("N");
                        Sessions[sessionId] = Parameter(operation, "username");
                        context.Response.Headers.Add(HttpResponseHeader.SetCookie, $"{SessionCookie}={sessionId}; path=/; HttpOnly");
                    }
                    WriteResult(context.Response, "Login", isLogged ? "true" : "false");
                    break;
                case "IsAuthenticated":
                    WriteResult(context.Response, "IsAuthenticated", isAuthenticated ? "true" : "false");
                    break;
                case "UpgradeServer":
                    UpgradeServer(context.Response, operation, isAuthenticated);
                    break;
                default:
                    WriteEnvelope(context.Response, 500, writer => WriteFault(writer, "soap:Client", $"The operation {operation.LocalName} is not served by the SyncTool stand-in."));
                    break;
            }
        }

        private static void UpgradeServer(HttpListenerResponse response, XmlElement operation, bool isAuthenticated)
        {
            string[] error = null;
            if (!isAuthenticated)
            {
                error = new[] { "Upgrade refused", "Not authenticated.", "Call Login first, in the same session." };
            }
            else
            {
                byte[] data = Convert.FromBase64String(Parameter(operation, "data") ?? "");
                string clientVersion = Parameter(operation, "clientVersion");
                string dataKind = Parameter(operation, "dataKind");
                try
                {
                    List<string> scripts;
                    using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    {
                        scripts = zip.Entries.Where(e => e.Name.Length > 0).Select(e => e.FullName).ToList();
                    }

                    string receivedDirectory = Path.Combine(BaseDirectory, "Received");
                    Directory.CreateDirectory(receivedDirectory);
                    string path = Path.Combine(receivedDirectory, $"{dataKind}_{clientVersion}_{DateTime.Now:yyyyMMddHHmmssfff}.zip");
                    File.WriteAllBytes(path, data);
                    Console.WriteLine($"  stored {path}: {string.Join(", ", scripts)}");
                }
                catch (InvalidDataException exception)
                {
                    error = new[] { "Upgrade failed", "The data is not a zip archive.", exception.Message };
                }
            }

            WriteEnvelope(response, 200, writer =>
            {
                writer.WriteStartElement("UpgradeServerResponse", ServiceNamespace);
                writer.WriteStartElement("UpgradeServerResult", ServiceNamespace);
                writer.WriteElementString("Success", TypesNamespace, error == null ? "true" : "false");
                if (error != null)
                {
                    writer.WriteStartElement("Error", TypesNamespace);
                    writer.WriteElementString("Title", TypesNamespace, error[0]);
                    writer.WriteElementString("Message", TypesNamespace, error[1]);
                    writer.WriteElementString("ExtendedMessage", TypesNamespace, error[2]);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            });
        }

        /// <summary>users.txt beside the exe: one "username password" a line, # starts a comment line.</summary>
        private static Dictionary<string, string> ReadUsers()
        {
            return File.ReadAllLines(Path.Combine(BaseDirectory, "users.txt"))
                .Select(line => line.Trim())
                .Where(line => line.Length > 0 && !line.StartsWith("#"))
                .Select(line => line.Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .ToDictionary(parts => parts[0], parts => parts.Length > 1 ? parts[1].Trim() : "");
        }

        private static string Parameter(XmlElement operation, string name)
        {
            return operation[name, ServiceNamespace]?.InnerText;
        }

        private static void WriteResult(HttpListenerResponse response, string operation, string result)
        {
            WriteEnvelope(response, 200, writer =>
            {
                writer.WriteStartElement(operation + "Response", ServiceNamespace);
                writer.WriteElementString(operation + "Result", ServiceNamespace, result);
                writer.WriteEndElement();
            });
        }

        private static void WriteFault(XmlWriter writer, string code, string message)
        {
            writer.WriteStartElement("soap", "Fault", SoapNamespace);
            writer.WriteElementString("faultcode", code);
            writer.WriteElementString("faultstring", message);
            writer.WriteEndElement();
        }

        private static void WriteEnvelope(HttpListenerResponse response, int statusCode, Action<XmlWriter> writeBody)
        {
            var body = new MemoryStream();
            using (var writer = XmlWriter.Create(body, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", SoapNamespace);
                writer.WriteStartElement("soap", "Body", SoapNamespace);
                writeBody(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }

            response.StatusCode = statusCode;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
            response.OutputStream.Close();
        }
    }
}
