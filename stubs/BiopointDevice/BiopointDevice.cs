// Stand-in for a Biopoint-family terminal (the device that 009's BiopointCommunication and
// BiopointProtocol drive as a TCP client on port 3000). Written from how that protocol encodes its
// requests and decodes the device's frames: 0xFE, address as 4 BCD digits in 2 bytes, type,
// message number, length high, length low, payload, XOR checksum of address..payload, 0xF0.
// It reads the software's initial ack, polls with 'C' frames, answers every request (numbers
// 128-255) with the '`' ack of the same number, answers the status request '$' with a 'B' status
// frame built from what it was sent and its own clock, and sends an access inquiry 'D' and then
// the end of access 'A' when asked (Inquire). Its settings and lists live in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace BiopointDevice
{
    public class Device
    {
        const byte START = 0xFE, STOP = 0xF0;

        static readonly Dictionary<byte, string> RequestNames = new Dictionary<byte, string>
        {
            { 0x00, "Confirmação/consulta (0x00)" }, { 0x20, "Ack (sofá)" }, { 0x21, "Ack (digital diferente)" }, { 0x22, "Ack (leitor bloqueado)" },
            { (byte)'#', "Resultado" }, { (byte)'&', "Resposta de acesso" }, { (byte)'$', "Solicita status" }, { (byte)'%', "Registro" },
            { 0x01, "Inclui cartão" }, { 0x02, "Programa supervisor" }, { 0x03, "Inclui cartão com validade" }, { 0x04, "Data/hora" },
            { 0x05, "Parâmetros diversos" }, { 0x06, "Configuração de leitura" }, { 0x0B, "Item de mensagem/função" },
            { 0x0C, "Item de mensagem/função (40)" }, { 0x0D, "Limpa todas as programações" }, { 0x0E, "Limpa cartões" },
            { 0x0F, "Solicita lista de cartões" }, { 0x11, "Limpa supervisores" }, { 0x12, "Criptografia de cartões barras" },
            { 0x13, "Envia digital" }, { 0x14, "Limpa funções e mensagens de sistema" }, { 0x15, "Ativa ou desativa equipamento" },
            { 0x17, "Verifica comunicação" }, { 0x18, "Acionamento temporizado" }, { 0x19, "Confirmação de resposta de acesso" },
            { 0x1A, "Biometria em batch" }, { 0x1B, "Reinicia equipamento" }, { 0x1C, "Remove acesso" },
            { 0x1D, "Solicita pacote da base biométrica" }, { 0x85, "Repete atualização da base biométrica" },
            { 0x93, "Inclui cartão alfanumérico" }, { 0xCE, "Limpa digitais" }, { (byte)'S', "Confirmação de digital" },
        };

        readonly IPAddress _ip;
        readonly int _port;
        readonly int _pollMs;
        readonly TextWriter _log;
        TcpListener _listener;
        Thread _acceptThread;
        volatile bool _running;
        readonly object _sendLock = new object();
        Socket _client;
        byte _number;
        Timer _pollTimer;

        // What the device holds (kept across connections).
        public int Address { get; private set; }
        bool _activated = true, _controlledAccess;
        string _actuation = "00", _checker = "00", _direction = "00", _maxDigits = "16";
        readonly HashSet<string> _credentials = new HashSet<string>();
        readonly HashSet<string> _fingerprints = new HashSet<string>();
        int _records;

        // The access inquiry waiting for the software's answer.
        byte _inquiryNumber = 0xFF;
        readonly AutoResetEvent _answered = new AutoResetEvent(false);
        bool _granted;

        public Device(IPAddress ip, int port, int address, int pollMs, TextWriter log)
        {
            _ip = ip; _port = port; Address = address; _pollMs = pollMs; _log = log;
        }

        public void Start()
        {
            _listener = new TcpListener(_ip, _port);
            _listener.Start();
            _running = true;
            Log("Escutando em {0}:{1} (endereço {2}, varredura a cada {3} ms)", _ip, _port, Address, _pollMs);
            _acceptThread = new Thread(AcceptLoop) { IsBackground = true };
            _acceptThread.Start();
        }

        public void Stop()
        {
            _running = false;
            _pollTimer?.Dispose();
            _listener?.Stop();
            _client?.Close();
        }

        void AcceptLoop()
        {
            while (_running)
            {
                Socket s;
                try { s = _listener.AcceptSocket(); }
                catch { return; }
                _client?.Close();
                _client = s;
                Log("Software conectado de {0}", s.RemoteEndPoint);
                _pollTimer?.Dispose();
                _pollTimer = new Timer(_ => Poll(), null, _pollMs, _pollMs);
                new Thread(() => ReceiveLoop(s)) { IsBackground = true }.Start();
            }
        }

        void ReceiveLoop(Socket s)
        {
            var buffer = new List<byte>();
            var chunk = new byte[4096];
            try
            {
                int read;
                while ((read = s.Receive(chunk)) > 0)
                {
                    buffer.AddRange(chunk.Take(read));
                    byte[] frame;
                    while ((frame = TakeFrame(buffer)) != null)
                        Handle(frame);
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            Log("Software desconectado");
            if (_client == s) { _pollTimer?.Dispose(); _pollTimer = null; }
        }

        /// <summary>Removes one whole frame (address..payload) from the buffer, or returns null.</summary>
        byte[] TakeFrame(List<byte> buffer)
        {
            while (true)
            {
                int start = buffer.IndexOf(START);
                if (start < 0) { buffer.Clear(); return null; }
                if (start > 0) buffer.RemoveRange(0, start);
                if (buffer.Count < 7) return null;
                int length = buffer[5] * 256 + buffer[6];
                int total = 1 + 6 + length + 2;
                if (buffer.Count < total) return null;
                var body = buffer.Skip(1).Take(6 + length).ToArray();
                byte checksum = body.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
                if (buffer[total - 2] != checksum || buffer[total - 1] != STOP)
                {
                    Log("Quadro inválido descartado (checksum/fim)");
                    buffer.RemoveAt(0);
                    continue;
                }
                buffer.RemoveRange(0, total);
                return body;
            }
        }

        void Handle(byte[] body)
        {
            int address = int.Parse(Bcd(body, 0, 2));
            byte type = body[2], number = body[3];
            var payload = body.Skip(6).ToArray();
            string name;
            if (!RequestNames.TryGetValue(type, out name)) name = "Tipo desconhecido";
            bool ack = payload.Length == 0 && (type == 0x00 || type == 0x20 || type == 0x21 || type == 0x22);
            if (ack) name = "Ack";
            Log("<- [{0:X2} {1}] nº {2} endereço {3} dados {4}{5}", type, name, number, address, Hex(payload), Describe(type, payload));

            if (ack)
                return; // the software's initial ack (nº 255) or its ack of a frame of ours
            Address = address;
            if (type == (byte)'&')
            {
                if (number == _inquiryNumber)
                {
                    string response = Bcd(payload, 0, 1);
                    _granted = response == "02" || response == "03";
                    _answered.Set();
                }
                return; // an answer to our frame, not a request
            }
            if (number < 128)
                return;

            Apply(type, payload);
            if (type == (byte)'$')
                Send((byte)'B', number, StatusPayload());
            else
                Send((byte)'`', number, new byte[0]);
        }

        /// <summary>Keeps what a request sets, so the status frame shows it.</summary>
        void Apply(byte type, byte[] payload)
        {
            string d = Bcd(payload, 0, payload.Length);
            switch (type)
            {
                case 0x15:
                    _activated = d.Substring(0, 2) == "01";
                    _controlledAccess = d.Substring(2, 2) == "01";
                    break;
                case 0x05:
                    _actuation = d.Substring(0, 2);
                    _maxDigits = d.Substring(16, 2);
                    _checker = d.Substring(18, 2);
                    _direction = d.Substring(20, 2);
                    break;
                case 0x01:
                case 0x03:
                    _credentials.Add(d.Substring(0, 16));
                    break;
                case 0x13:
                    _fingerprints.Add(d.Substring(0, 20));
                    break;
                case 0x0D:
                    _credentials.Clear(); _fingerprints.Clear(); _records = 0;
                    break;
                case 0x0E:
                    _credentials.Clear();
                    break;
                case 0xCE:
                    _fingerprints.Clear();
                    if (d == "01") _credentials.Clear();
                    break;
            }
        }

        string Describe(byte type, byte[] p)
        {
            string d = Bcd(p, 0, p.Length);
            try
            {
                switch (type)
                {
                    case 0x15: return string.Format(" -> ativado={0} acesso controlado={1}", d.Substring(0, 2), d.Substring(2, 2));
                    case 0x02: return string.Format(" -> supervisor {0} senha {1} permissões {2}", d.Substring(0, 20), d.Substring(20, 6), d.Length > 26 ? d.Substring(26, 2) : "00");
                    case 0x12: return " -> criptografia " + d;
                    case 0x05: return string.Format(" -> acionamento {0} tempo {1} entrada {2} saída {3} dígitos {4} verificador {5} sentido {6} criptografia {7} biometria {8}",
                        d.Substring(0, 2), d.Substring(2, 4), d.Substring(6, 2), d.Substring(8, 2), d.Substring(16, 2), d.Substring(18, 2), d.Substring(20, 2), d.Substring(22, 2), d.Substring(24, 2));
                    case 0x0B:
                    case 0x0C: return string.Format(" -> item {0} código {1} texto \"{2}\"", d.Substring(0, 2), d.Substring(2, 2), Latin1(p, 2, type == 0x0B ? 20 : 40));
                    case 0x0D: case 0x0E: case 0x11: case 0x14: case 0xCE: return " -> opção " + d;
                    case 0x06: return " -> parâmetros " + Hex(p);
                    case (byte)'&': return string.Format(" -> resposta {0} bip {1} mensagem \"{2}\"", d.Substring(0, 2), d.Substring(2, 2), Latin1(p, 2, 20));
                }
            }
            catch (ArgumentOutOfRangeException) { }
            return string.Empty;
        }

        /// <summary>26 BCD bytes, laid out as BiopointProtocol decodes StatusResponseData.</summary>
        byte[] StatusPayload()
        {
            string d = _records.ToString("000000") + "010000" + _credentials.Count.ToString("000000") + "005000" + _maxDigits
                + DateTime.Now.ToString("ddMMyyHHmmss") + _actuation + _checker + _direction
                + (_activated ? "01" : "00") + (_controlledAccess ? "01" : "00") + "0100";
            return ToBcd(d);
        }

        void Poll()
        {
            string d = (_records > 0 ? "01" : "00") + "01" + (_fingerprints.Count > 0 ? "01" : "00") + _fingerprints.Count.ToString("0000");
            Send((byte)'C', NextNumber(), ToBcd(d));
        }

        /// <summary>Sends an access inquiry for the badge, waits for the software's answer, then sends the end of access.</summary>
        public bool Inquire(string badge, string endEvent = null)
        {
            badge = new string(badge.Where(char.IsDigit).ToArray());
            if (badge.Length == 0 || badge.Length > 16 || _client == null)
            {
                Log("Consulta não enviada (crachá de 1 a 16 dígitos, software conectado)");
                return false;
            }
            _answered.Reset();
            string code = badge.PadLeft(16, '0');
            _inquiryNumber = NextNumber();
            // code, inquiry type 00, direction 02 (entrada), function 00, finger 12, date and time
            Send((byte)'D', _inquiryNumber, ToBcd(code + "00" + "02" + "00" + "12" + DateTime.Now.ToString("ddMMyyHHmmss")));
            if (!_answered.WaitOne(5000))
            {
                Log("Sem resposta do software para a consulta nº {0}", _inquiryNumber);
                _inquiryNumber = 0xFF;
                return false;
            }
            _inquiryNumber = 0xFF;
            if (_granted) _records++;
            Thread.Sleep(300);
            Send((byte)'A', NextNumber(), ToBcd(code + (endEvent ?? (_granted ? "03" : "09")) + "00" + DateTime.Now.ToString("ddMMyyHHmmss")));
            return true;
        }

        byte NextNumber()
        {
            lock (_sendLock)
            {
                _number = (byte)((_number + 1) % 128);
                return _number;
            }
        }

        void Send(byte type, byte number, byte[] payload)
        {
            var body = new List<byte>(ToBcd(Address.ToString().PadLeft(4, '0')));
            body.Add(type);
            body.Add(number);
            body.Add((byte)(payload.Length / 256));
            body.Add((byte)(payload.Length % 256));
            body.AddRange(payload);
            byte checksum = body.Aggregate((byte)0, (a, b) => (byte)(a ^ b));
            var frame = new List<byte> { START };
            frame.AddRange(body);
            frame.Add(checksum);
            frame.Add(STOP);

            // The software's decoder drops the byte that follows two 0x01 in a row: put a filler there.
            var wire = new List<byte>();
            int ones = 0;
            foreach (byte b in frame)
            {
                wire.Add(b);
                ones = b == 0x01 ? ones + 1 : 0;
                if (ones == 2) { wire.Add(0x00); ones = 0; }
            }

            lock (_sendLock)
            {
                var s = _client;
                if (s == null) return;
                try { s.Send(wire.ToArray()); }
                catch (Exception ex) { Log("Falha ao enviar: {0}", ex.Message); return; }
            }
            Log("-> [{0}] nº {1} dados {2}", (char)type, number, Hex(payload));
        }

        static byte[] ToBcd(string digits)
        {
            if (digits.Length % 2 != 0) digits += "0";
            var r = new byte[digits.Length / 2];
            for (int i = 0; i < r.Length; i++)
                r[i] = (byte)(((digits[2 * i] & 0x0F) << 4) | (digits[2 * i + 1] & 0x0F));
            return r;
        }

        static string Bcd(byte[] data, int index, int count)
        {
            var sb = new StringBuilder();
            for (int i = index; i < index + count && i < data.Length; i++)
                sb.Append((char)('0' + (data[i] >> 4))).Append((char)('0' + (data[i] & 0x0F)));
            return sb.ToString();
        }

        static string Latin1(byte[] data, int index, int count)
            => index >= data.Length ? string.Empty : new string(data.Skip(index).Take(count).Select(b => (char)b).ToArray());

        static string Hex(byte[] data) => BitConverter.ToString(data).Replace("-", "");

        void Log(string format, params object[] args)
        {
            lock (_log)
                _log.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff ") + string.Format(format, args));
        }
    }

    public static class Program
    {
        /// <summary>BiopointDevice.exe [ip=127.0.0.1] [port=3000] [address=1] [poll ms=10000]; each line typed is a badge to inquire ("badge [end event code]").</summary>
        public static void Main(string[] args)
        {
            var ip = IPAddress.Parse(args.Length > 0 ? args[0] : "127.0.0.1");
            int port = args.Length > 1 ? int.Parse(args[1]) : 3000;
            int address = args.Length > 2 ? int.Parse(args[2]) : 1;
            int poll = args.Length > 3 ? int.Parse(args[3]) : 10000;
            var log = Console.Out;
            var device = new Device(ip, port, address, poll, log);
            device.Start();

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length > 0)
                    device.Inquire(parts[0], parts.Length > 1 ? parts[1] : null);
            }
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
