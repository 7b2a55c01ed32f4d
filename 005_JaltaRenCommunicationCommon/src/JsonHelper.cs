using Newtonsoft.Json;

namespace JaltaRen.Communication.Common
{
    /// <summary>
    /// JSON conversion through Json.NET.
    /// </summary>
    public static class JsonHelper
    {
        public static T ConvertJsonStringToObject<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
