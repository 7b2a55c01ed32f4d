// Stand-in for the GymPass access validation service and the TotalPass check-in service (outside
// HTTP servers), answering on 127.0.0.1 from the people it was told about (command line, or
// AdicionarGympass / AdicionarTotalpass when used in-process):
//   POST /access/v1/validate   (Bearer token, X-Gym-Id, {"gympass_id"}) -> 200 metadata/results,
//                              404 errors[] for an unknown member, 403 Message without token or gym.
//   POST /v1/checkins/search   (x-api-key, {"document": cpf}) -> 200 data[] with a new check-in and
//                              its confirmation endpoint, 404 errors[] for an unknown CPF.
//   POST /v1/checkins/{id}/confirm -> 200 data[], 422 errors[].source.message when already confirmed
//                              or unknown.
// Usage: PassServices.exe <port> [gympass:<uid>[:<product id>:<product>]]... [totalpass:<cpf>]...
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PassServices
{
    public class ServicoPasses
    {
        readonly HttpListener listener = new HttpListener();
        readonly Dictionary<string, KeyValuePair<int, string>> gympass = new Dictionary<string, KeyValuePair<int, string>>();
        readonly HashSet<string> totalpass = new HashSet<string>();
        readonly Dictionary<int, bool> checkins = new Dictionary<int, bool>();
        readonly object trava = new object();
        int ultimoCheckin = 0;
        public string Prefixo { get; private set; }

        public ServicoPasses(int porta)
        {
            Prefixo = "http://127.0.0.1:" + porta + "/";
            listener.Prefixes.Add(Prefixo);
        }

        public void AdicionarGympass(string uid, int produtoId, string produto)
        {
            lock (trava) gympass[uid] = new KeyValuePair<int, string>(produtoId, produto);
        }

        public void AdicionarTotalpass(string cpf)
        {
            lock (trava) totalpass.Add(cpf);
        }

        public void Iniciar()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try { Atender(listener.GetContext()); }
                    catch (Exception ex) { if (listener.IsListening) Console.WriteLine(ex.Message); }
                }
            }) { IsBackground = true }.Start();
        }

        public void Parar()
        {
            listener.Stop();
        }

        void Atender(HttpListenerContext ctx)
        {
            string corpo = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            JObject req = corpo.Trim() == "" ? new JObject() : JObject.Parse(corpo);
            string caminho = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            int status;
            object resp;
            lock (trava)
            {
                if (caminho == "/access/v1/validate") resp = Gympass(ctx.Request, req, out status);
                else if (caminho == "/v1/checkins/search") resp = BuscaTotalpass(ctx.Request, req, out status);
                else if (caminho.StartsWith("/v1/checkins/") && caminho.EndsWith("/confirm")) resp = ConfirmaTotalpass(caminho, out status);
                else { status = 404; resp = new { errors = new[] { new { message = "Not found" } } }; }
            }
            Console.WriteLine(ctx.Request.HttpMethod + " " + caminho + " " + corpo + " -> " + status);
            byte[] b = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(resp));
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = "application/json";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }

        object Gympass(HttpListenerRequest r, JObject req, out int status)
        {
            string auth = r.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || auth.Substring(7).Trim() == "" || (r.Headers["X-Gym-Id"] ?? "").Trim() == "")
            {
                status = 403;
                return new { Message = "User is not authorized to access this resource" };
            }
            string uid = (string)req["gympass_id"] ?? "";
            KeyValuePair<int, string> produto;
            if (!gympass.TryGetValue(uid, out produto))
            {
                status = 404;
                return new { metadata = new { total = 0, errors = 1 }, errors = new[] { new { message = "No check-in found for gympass_id " + uid, key = "checkin.not.found" } } };
            }
            status = 200;
            return new
            {
                metadata = new { total = 1, errors = 0 },
                results = new
                {
                    user = new { gympass_id = uid },
                    gym = new { id = r.Headers["X-Gym-Id"], product = new { id = produto.Key, description = produto.Value } },
                    validated_at = DateTime.UtcNow.ToString("o")
                }
            };
        }

        object BuscaTotalpass(HttpListenerRequest r, JObject req, out int status)
        {
            string cpf = (string)req["document"] ?? "";
            if ((r.Headers["x-api-key"] ?? "").Trim() == "" || !totalpass.Contains(cpf))
            {
                status = 404;
                return new { errors = new[] { new { source = new { message = "Nenhum check-in encontrado para o documento " + cpf } } } };
            }
            int id = ++ultimoCheckin;
            checkins[id] = false;
            status = 200;
            return new { data = new[] { new { id = id, endpoint = Prefixo + "v1/checkins/" + id + "/confirm", created_at = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), body = JsonConvert.SerializeObject(new { document = cpf }) } } };
        }

        object ConfirmaTotalpass(string caminho, out int status)
        {
            int id;
            bool confirmado;
            int.TryParse(caminho.Split('/')[3], out id);
            if (!checkins.TryGetValue(id, out confirmado) || confirmado)
            {
                status = 422;
                return new { errors = new[] { new { source = new { message = confirmado ? "Check-in já confirmado" : "Check-in inexistente" } } } };
            }
            checkins[id] = true;
            status = 200;
            return new { data = new[] { new { id = id, status = "confirmed" } } };
        }

        public static void Main(string[] args)
        {
            ServicoPasses s = new ServicoPasses(args.Length > 0 ? int.Parse(args[0]) : 8088);
            for (int i = 1; i < args.Length; i++)
            {
                string[] v = args[i].Split(':');
                if (v[0] == "gympass") s.AdicionarGympass(v[1], v.Length > 2 ? int.Parse(v[2]) : 0, v.Length > 3 ? v[3] : "");
                else if (v[0] == "totalpass") s.AdicionarTotalpass(v[1]);
            }
            s.Iniciar();
            Console.WriteLine("Servindo em " + s.Prefixo);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
