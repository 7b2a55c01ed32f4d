// Stand-in for the RtspClientSharp library (RTSP client; not served by the package registry).
// Only what 011 calls: ConnectionParameters(Uri) and RtspClient.ConnectAsync. The connect does a real
// RTSP OPTIONS + DESCRIBE exchange over TCP, enough to tell whether the camera answers.
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace RtspClientSharp
{
    public class ConnectionParameters
    {
        public ConnectionParameters(Uri connectionUri)
        {
            ConnectionUri = connectionUri ?? throw new ArgumentNullException(nameof(connectionUri));
        }

        public Uri ConnectionUri { get; }
    }

    public class RtspClientException : Exception
    {
        public RtspClientException(string message) : base(message) { }
    }

    public class RtspClient : IDisposable
    {
        private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(30);

        private readonly ConnectionParameters _parameters;
        private TcpClient _tcpClient;
        private int _cseq;

        public RtspClient(ConnectionParameters connectionParameters)
        {
            _parameters = connectionParameters ?? throw new ArgumentNullException(nameof(connectionParameters));
        }

        public async Task ConnectAsync(CancellationToken token)
        {
            Uri uri = _parameters.ConnectionUri;
            _tcpClient = new TcpClient();
            Task connect = _tcpClient.ConnectAsync(uri.Host, uri.Port > 0 ? uri.Port : 554);
            if (await Task.WhenAny(connect, Task.Delay(ConnectTimeout, token)) != connect)
                throw new RtspClientException("Connection timeout: " + uri.Host);
            await connect;

            NetworkStream stream = _tcpClient.GetStream();
            await RequestAsync(stream, "OPTIONS", uri, token);
            await RequestAsync(stream, "DESCRIBE", uri, token, "Accept: application/sdp\r\n");
        }

        private async Task RequestAsync(NetworkStream stream, string method, Uri uri, CancellationToken token, string headers = "")
        {
            string request = method + " " + uri.GetLeftPart(UriPartial.Path) + " RTSP/1.0\r\nCSeq: " + (++_cseq) + "\r\n"
                + headers + "User-Agent: RtspClientSharp\r\n\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(request);
            await stream.WriteAsync(bytes, 0, bytes.Length, token);

            string response = await ReadHeaderAsync(stream, token);
            string[] status = response.Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(' ');
            if (status.Length < 2 || !status[0].StartsWith("RTSP/") || !int.TryParse(status[1], out int code))
                throw new RtspClientException("Invalid RTSP response: " + status[0]);
            if (code != 200)
                throw new RtspClientException(method + " failed: " + code);

            int length = 0;
            foreach (string line in response.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                    int.TryParse(line.Substring(15).Trim(), out length);
            byte[] body = new byte[length];
            for (int read = 0; read < length;)
            {
                int n = await stream.ReadAsync(body, read, length - read, token);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
        }

        private static async Task<string> ReadHeaderAsync(NetworkStream stream, CancellationToken token)
        {
            var header = new StringBuilder();
            byte[] one = new byte[1];
            while (!header.ToString().EndsWith("\r\n\r\n"))
            {
                if (await stream.ReadAsync(one, 0, 1, token) == 0)
                    throw new EndOfStreamException("Connection closed by the camera");
                header.Append((char)one[0]);
            }
            return header.ToString();
        }

        public void Dispose()
        {
            _tcpClient?.Close();
        }
    }
}
