using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// One HTTP request of a push terminal, e.g. "POST /iclock/cdata?SN=123&amp;table=rtlog".
    /// Api is the last path part (cdata, getrequest, devicecmd, ...).
    /// </summary>
    public class ZKAIPushRequestData
    {
        public string Method { get; private set; }
        public PushApiType Api { get; private set; }
        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string Body { get; private set; }

        public string SerialNumber { get { return GetParameter("SN"); } }

        public string GetParameter(string name)
        {
            string value;
            return Parameters.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Null when the text holds no request line or is not a complete request.
        /// </summary>
        public static ZKAIPushRequestData Parse(string text)
        {
            int headerEnd = text?.IndexOf("\r\n\r\n") ?? -1;
            if (headerEnd < 0)
                return null;

            string[] lines = text.Substring(0, headerEnd).Split(new[] { "\r\n" }, StringSplitOptions.None);
            string[] requestLine = lines[0].Split(' ');
            if (requestLine.Length < 2)
                return null;

            var request = new ZKAIPushRequestData();
            request.Method = requestLine[0];
            string[] url = requestLine[1].Split(new[] { '?' }, 2);
            string api = url[0].Substring(url[0].LastIndexOf('/') + 1);
            PushApiType apiType;
            request.Api = Enum.TryParse(api, true, out apiType) ? apiType : PushApiType.none;
            if (url.Length > 1)
            {
                foreach (string pair in url[1].Split('&'))
                {
                    string[] nameValue = pair.Split(new[] { '=' }, 2);
                    request.Parameters[nameValue[0]] = nameValue.Length > 1 ? Uri.UnescapeDataString(nameValue[1]) : string.Empty;
                }
            }
            request.Body = text.Substring(headerEnd + 4);
            return request;
        }

        /// <summary>
        /// Length of the body the header announces (Content-Length), 0 when there is none.
        /// </summary>
        public static int GetContentLength(string header)
        {
            foreach (string line in header.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    return int.Parse(line.Substring(15).Trim(), CultureInfo.InvariantCulture);
            }
            return 0;
        }

        /// <summary>
        /// Splits a body row "name a=1\tb=2" (or "a=1\tb=2") into its fields; the table name, when
        /// present, is returned in tableName.
        /// </summary>
        public static Dictionary<string, string> ParseRow(string row, out string tableName)
        {
            var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            tableName = null;
            int space = row.IndexOf(' ');
            int equal = row.IndexOf('=');
            if (space > 0 && (equal < 0 || space < equal))
            {
                tableName = row.Substring(0, space);
                row = row.Substring(space + 1);
            }
            foreach (string field in row.Split('\t'))
            {
                string[] nameValue = field.Split(new[] { '=' }, 2);
                if (nameValue[0].Length > 0)
                    fields[nameValue[0].Trim()] = nameValue.Length > 1 ? nameValue[1].Trim() : string.Empty;
            }
            return fields;
        }
    }

    /// <summary>
    /// The server's answer to a push request: a plain-text HTTP 200 response.
    /// </summary>
    public class ZKAIPushResponseData
    {
        public string Body { get; private set; }

        public ZKAIPushResponseData(string body)
        {
            Body = body ?? string.Empty;
        }

        public override string ToString()
        {
            return "HTTP/1.1 200 OK\r\nContent-Type: text/plain\r\nContent-Length: " + Encoding.UTF8.GetByteCount(Body)
                   + "\r\nDate: " + DateTime.UtcNow.ToString("r") + "\r\n\r\n" + Body;
        }
    }
}
