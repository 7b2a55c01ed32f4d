using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Ini;
using Newtonsoft.Json;

namespace MonitorProveu
{
    /// <summary>
    /// Client of the TotalPass check-in service: finds the pending check-in of a member by CPF, then
    /// confirms it at the endpoint the service returns. The service address is read from
    /// Termcontrol.ini beside the executable, section [TOTALPASS], key URL.
    /// </summary>
    public class Totalpass
    {
        public TotalpassRetorno retJson;
        public int httpResponseCode;
        string chaveApi = "";
        string nserie = "";

        public async Task ValidarTotalPass(string chave_api, string numSerie, string cpf)
        {
            chaveApi = chave_api;
            nserie = numSerie;
            string url = new IniFile(Ixveren.Functions.getExePath() + "Termcontrol.ini").IniReadValue("TOTALPASS", "URL");
            await Envia(url.TrimEnd('/') + "/v1/checkins/search", JsonConvert.SerializeObject(new { document = cpf })).ConfigureAwait(false);
        }

        public async Task ValidarEndpoint(string endpoint)
        {
            await Envia(endpoint, "{}").ConfigureAwait(false);
        }

        async Task Envia(string url, string corpo)
        {
            using (HttpClient client = new HttpClient())
            {
                HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url);
                req.Headers.Add("x-api-key", chaveApi);
                req.Headers.Add("x-serial-number", nserie);
                req.Content = new StringContent(corpo, Encoding.UTF8, "application/json");
                HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false);
                httpResponseCode = (int)resp.StatusCode;
                retJson = JsonConvert.DeserializeObject<TotalpassRetorno>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }

    public class TotalpassRetorno
    {
        public List<TotalpassCheckin> Data;
        public List<TotalpassErro> Errors;
    }

    public class TotalpassCheckin
    {
        public int Id;
        public string Endpoint;
        public string Created_at;
        public string Body;
    }

    public class TotalpassErro
    {
        public TotalpassErroSource Source;
    }

    public class TotalpassErroSource
    {
        public string Message;
    }
}
