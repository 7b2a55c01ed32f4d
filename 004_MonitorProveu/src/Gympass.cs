using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Ini;
using Newtonsoft.Json;

namespace MonitorProveu
{
    /// <summary>
    /// Client of the GymPass access validation service: validates the check-in of a GymPass member at
    /// the gym. The service address is read from Termcontrol.ini beside the executable, section
    /// [GYMPASS], key URL (as ConfigBanco reads [Config_BD]).
    /// </summary>
    public class Gympass
    {
        public GympassRetorno retJson;
        public int httpResponseCode;

        public async Task ValidarGymPass(string gymNumber, string bearerToken, string gympassId)
        {
            string url = new IniFile(Ixveren.Functions.getExePath() + "Termcontrol.ini").IniReadValue("GYMPASS", "URL");
            using (HttpClient client = new HttpClient())
            {
                HttpRequestMessage req = new HttpRequestMessage(HttpMethod.Post, url.TrimEnd('/') + "/access/v1/validate");
                req.Headers.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
                req.Headers.Add("X-Gym-Id", gymNumber);
                req.Content = new StringContent(JsonConvert.SerializeObject(new { gympass_id = gympassId }), Encoding.UTF8, "application/json");
                HttpResponseMessage resp = await client.SendAsync(req).ConfigureAwait(false);
                httpResponseCode = (int)resp.StatusCode;
                retJson = JsonConvert.DeserializeObject<GympassRetorno>(await resp.Content.ReadAsStringAsync().ConfigureAwait(false));
            }
        }
    }

    public class GympassRetorno
    {
        public GympassMetadata metadata;
        public GympassResults results;
        public List<GympassErro> errors;
        public string Message;
    }

    public class GympassMetadata
    {
        public int errors;
    }

    public class GympassResults
    {
        public GympassGym gym;
    }

    public class GympassGym
    {
        public GympassProduct product;
    }

    public class GympassProduct
    {
        public int id;
        public string description;
    }

    public class GympassErro
    {
        public string message;
    }
}
