/*
 * Runs BasePortingRestService end to end against a small in-process HTTP server built on
 * HttpListener, covering token auth, JSON unwrapping and error reporting. The constructor picks a
 * free loopback port, starts the listener, runs Ascolta on a background task and points
 * WebApiAddress at it. Dispose closes the listener, which ends that loop. Records created through
 * POST are kept in _imposte, shared by the POST and GET handlers, so a record created by one
 * request can be found by the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Imposta;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.MainConfig;
using Xunit;

namespace VelroVel.Tests.Services
{
    public class BasePortingRestServiceTests : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        /// <summary>
        /// Records created by POST /api/Imposte; the count before each add gives the next Id, so
        /// ids start at 1.
        /// </summary>
        private readonly List<JObject> _imposte = new List<JObject>();
        private readonly RestService _service;

        public BasePortingRestServiceTests()
        {
            var port = LiberaPorta();
            _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            _listener.Start();
            // GetContext blocks, so the loop runs on a pool thread and the constructor returns
            // while the server keeps serving.
            Task.Run(Ascolta);
            var config = new RootConfig();
            config.VelroVelCloud.WebApi.WebApiAddress = $"http://127.0.0.1:{port}/";
            _service = new RestService(new OptionManagerIdentifier { Config = config });
        }

        [Fact]
        public void CreatedEntity_GetsItsId_AndIsFoundByChiaveRaccordo()
        {
            var post = Richiesta("/api/Imposte", Method.POST);
            post.AddJsonBody(new ImpostaDto { ChiaveRaccordo = "tabAliquoteIva.Codice:22" });
            // The returned object is the data part of the response, the stored record carrying the
            // Id the server assigned.
            var creata = _service.SendRequest<ImpostaDto>(post, new DueKeyWrapper { StringKey = "22" });

            var get = Richiesta("/api/Imposte", Method.GET);
            // The filter text must fit the server's regex exactly, including the EqualTo casing
            // and the parenthesised, quoted key.
            get.AddOrUpdateParameter("$filter", "ChiaveRaccordo EqualTo ('tabAliquoteIva.Codice:22')", ParameterType.QueryString);
            var trovate = _service.SendRequestForQueryResult<ImpostaDto>(get);

            Assert.NotNull(creata.Id);
            Assert.Equal(creata.Id, Assert.Single(trovate.Items).Id);
        }

        [Fact]
        public void Errors_AreRaisedWithTheirCode_ConflictsAndMissingRecordsAreNot()
        {
            // For the 403 reply with a JSON error body, the exception message is expected to hold
            // the status in brackets and the raw body.
            var httpError = Assert.Throws<FwkException>(() => _service.SendRequest(Richiesta("/api/Disabilitato", Method.GET), null));
            // The conflict replies 200 with result_code IndexUnique. SendRequest still throws,
            // with the code in brackets at the start of the message, while
            // SendRequestForApiResponse returns the same payload without throwing.
            var resultCode = Assert.Throws<FwkException>(() => _service.SendRequest<ImpostaDto>(Richiesta("/api/Conflitto", Method.POST), null));

            Assert.Contains("[403]", httpError.Message);
            Assert.Contains("\"error\":\"UserDisabled\"", httpError.Message);
            Assert.StartsWith("[IndexUnique]", resultCode.Message);
            Assert.Equal("IndexUnique", _service.SendRequestForApiResponse<ImpostaDto>(Richiesta("/api/Conflitto", Method.POST), null).result_code);
            // /api/Imposte/999 matches no handled path, so the server replies 404 with an empty
            // body and SendRequest is expected to return null rather than throw.
            Assert.Null(_service.SendRequest<ImpostaDto>(Richiesta("/api/Imposte/999", Method.GET), null));
        }

        /// <summary>
        /// Closing the listener makes the pending GetContext throw, which lets Ascolta return.
        /// </summary>
        public void Dispose() => _listener.Close();

        private static RestRequest Richiesta(string resource, Method method) =>
            new RestRequest(resource, method) { RequestFormat = DataFormat.Json, JsonSerializer = NewtonsoftJsonSerializer.Default };

        private static int LiberaPorta()
        {
            // Binding to port 0 lets the operating system choose a free port, which is read back
            // and released for HttpListener to take.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }

        /// <summary>
        /// Il cloud in piccolo: il token, la creazione e la ricerca per ChiaveRaccordo, un utente disabilitato e un conflitto.
        /// </summary>
        private void Ascolta()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                // A closed listener shows up as one of these two exceptions; either one ends the
                // loop quietly.
                try { context = _listener.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                var path = context.Request.Url.AbsolutePath;
                var body = new StreamReader(context.Request.InputStream).ReadToEnd();
                var status = 200;
                object risposta;
                // /token is checked first because it is the only path served without
                // Authorization; every other path needs the Bearer header with that token,
                // otherwise it gets 401 and an empty body.
                if (path == "/token")
                    risposta = new { access_token = "token" };
                else if (context.Request.Headers["Authorization"] != "Bearer token")
                    (status, risposta) = (401, null);
                else if (path == "/api/Imposte" && context.Request.HttpMethod == "POST")
                {
                    var imposta = JObject.Parse(body);
                    // Ids follow creation order: the first record gets 1, the second 2.
                    imposta["Id"] = _imposte.Count + 1;
                    _imposte.Add(imposta);
                    risposta = new { data = imposta };
                }
                else if (path == "/api/Imposte" && context.Request.HttpMethod == "GET")
                {
                    // Group 1 captures the text between the quotes, and records are returned only
                    // where ChiaveRaccordo equals it exactly.
                    var chiave = Regex.Match(context.Request.QueryString["$filter"], @"ChiaveRaccordo EqualTo \('(.*)'\)").Groups[1].Value;
                    risposta = new { data = new { Items = _imposte.Where(x => (string)x["ChiaveRaccordo"] == chiave) } };
                }
                else if (path == "/api/Disabilitato")
                    (status, risposta) = (403, new { error = "UserDisabled" });
                else if (path == "/api/Conflitto")
                    risposta = new { result_code = "IndexUnique", error_message = "duplicato" };
                else
                    (status, risposta) = (404, null);

                // A null answer is sent as an empty body, which is what the 401 and 404 branches
                // produce.
                var bytes = Encoding.UTF8.GetBytes(risposta == null ? string.Empty : JsonConvert.SerializeObject(risposta));
                context.Response.StatusCode = status;
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        /// <summary>
        /// The subclass adds only a constructor, giving the tests direct access to the base class's
        /// send methods.
        /// </summary>
        private class RestService : BasePortingRestService
        {
            public RestService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
            {
            }
        }
    }
}
