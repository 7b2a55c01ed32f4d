using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider.SmartFace;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// HTTP server the push terminals call (/iclock/registry, push, getrequest, devicecmd, cdata,
    /// querydata, ping). Devices are known by serial number through the Mb360Object map: every
    /// request of a known device counts as keep-alive (watchConnectEvent), getrequest hands out
    /// the device's queued commands, devicecmd completes them (onCommandStatusEvent), and
    /// uploads of access events, templates and faces raise their own events. Requests of unknown
    /// serial numbers are answered and otherwise ignored.
    /// </summary>
    public class ZKAIPushListener
    {
        public delegate void DelWatchConnect(int watchID, TcpClient watchConnection);
        public delegate void DelMessageEvent(int watchID, IMessageData message, TcpClient watchConnection);
        public delegate void DelRealTimeEvent(int id, RealTimeEvTypeEnum typeEnum, object data);
        public delegate void DelCommandStatusEvent(int id, CommandTypeEnum commandType, int status, object data);
        public delegate void DelNewBiometricsEvent(int id, BiometricDataCollect data);
        public delegate void DelNewFaceEvent(int id, ZKAIFaceData data);

        public event DelWatchConnect watchConnectEvent;
        public event DelMessageEvent messageEvent;
        public event DelRealTimeEvent onRealTimeEvent;
        public event DelCommandStatusEvent onCommandStatusEvent;
        public event DelNewBiometricsEvent onNewBiometricsEvent;
        public event DelNewFaceEvent onNewFaceEvent;

        private readonly IPAddress _listenAddress;
        private readonly int _listenPort;
        private readonly Dictionary<string, Mb360Object> _serialNumberAndMb360Object;
        private readonly ProtocolTypeEnum _hardwareType;
        private TcpListener _socketListener;
        private Thread _listeningThread;
        private volatile bool _listeningThreadStop;

        public ZKAIPushListener(string listenAddress, int listenPort, Dictionary<string, Mb360Object> serialNumberAndMb360Object, ProtocolTypeEnum hardwareType)
        {
            _listenAddress = IPAddress.Parse(listenAddress);
            _listenPort = listenPort;
            _serialNumberAndMb360Object = serialNumberAndMb360Object;
            _hardwareType = hardwareType;
        }

        /// <summary>
        /// Binds the port at once, so a port in use throws here; connections are then accepted on
        /// a background thread.
        /// </summary>
        public void Listening()
        {
            _listeningThreadStop = false;
            _socketListener = new TcpListener(_listenAddress, _listenPort);
            _socketListener.Start();
            _listeningThread = new Thread(ListeningThread) { IsBackground = true };
            _listeningThread.Start();
        }

        public void StopListening()
        {
            _listeningThreadStop = true;
            _socketListener?.Stop();
            _socketListener = null;
            _listeningThread = null;
        }

        private void ListeningThread()
        {
            var listener = _socketListener;
            while (!_listeningThreadStop)
            {
                try
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => ClientThread(client)) { IsBackground = true }.Start();
                }
                catch (Exception)
                {
                    if (_listeningThreadStop)
                        return;
                }
            }
        }

        /// <summary>
        /// Serves the requests of one connection until the device closes it (HTTP keep-alive).
        /// </summary>
        private void ClientThread(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                string text;
                while (!_listeningThreadStop && (text = ReadRequest(stream)) != null)
                {
                    var request = ZKAIPushRequestData.Parse(text);
                    var response = new ZKAIPushResponseData(request == null ? "OK" : ProcessRequest(request, client));
                    byte[] bytes = Encoding.UTF8.GetBytes(response.ToString());
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
            catch (Exception ex)
            {
                Logger.CommunicationLogger.Log("DefaultFileLogger", Logger.LogType.Error, nameof(ZKAIPushListener), null, ex);
            }
            finally
            {
                client.Close();
            }
        }

        private static string ReadRequest(NetworkStream stream)
        {
            var buffer = new MemoryStream();
            int b;
            while (true)
            {
                b = stream.ReadByte();
                if (b < 0)
                    return null;
                buffer.WriteByte((byte)b);
                long n = buffer.Length;
                byte[] data = buffer.GetBuffer();
                if (n >= 4 && data[n - 4] == '\r' && data[n - 3] == '\n' && data[n - 2] == '\r' && data[n - 1] == '\n')
                    break;
            }
            string header = Encoding.ASCII.GetString(buffer.ToArray());
            int length = ZKAIPushRequestData.GetContentLength(header);
            var body = new byte[length];
            for (int read = 0; read < length;)
            {
                int count = stream.Read(body, read, length - read);
                if (count == 0)
                    return null;
                read += count;
            }
            return header + Encoding.UTF8.GetString(body);
        }

        private string ProcessRequest(ZKAIPushRequestData request, TcpClient client)
        {
            string serialNumber = request.SerialNumber;
            Mb360Object device;
            if (serialNumber == null || _serialNumberAndMb360Object == null || !_serialNumberAndMb360Object.TryGetValue(serialNumber, out device))
                return "OK";

            device.Conected = true;
            watchConnectEvent?.Invoke(device.Id, client);

            switch (request.Api)
            {
                case PushApiType.registry:
                case PushApiType.push:
                    device.Configs = device.Configs ?? new ZKAIPushData();
                    foreach (var field in ParseBody(request.Body).SelectMany(row => row))
                        device.Configs.Options[field.Key] = field.Value;
                    device.pushDateTimeUpdate = DateTime.Now;
                    return request.Api == PushApiType.registry
                        ? "RegistryCode=" + serialNumber
                        : "ServerVersion=3.0.1\nPushProtVer=3.0.1\nErrorDelay=30\nRequestDelay=3\nTransTimes=00:00\nTransInterval=1\nTransTables=User Transaction\nRealtime=1\nSessionID=" + serialNumber + "\nTimeoutSec=10\n";

                case PushApiType.getrequest:
                    return GetPendingCommands(device);

                case PushApiType.devicecmd:
                    foreach (string line in SplitLines(request.Body))
                        CompleteCommand(device, line);
                    return "OK";

                case PushApiType.querydata:
                    StoreQueryData(device, request);
                    return "OK";

                case PushApiType.cdata:
                    if (request.Method == "POST")
                        ProcessUpload(device, request);
                    return "OK";

                default:
                    return "OK";
            }
        }

        private static string GetPendingCommands(Mb360Object device)
        {
            lock (device.Commands)
            {
                var pending = device.Commands.Where(c => !c.Sent).ToList();
                if (pending.Count == 0)
                    return "OK";
                pending.ForEach(c => c.Sent = true);
                return string.Join("\r\n", pending.Select(c => c.Command)) + "\r\n";
            }
        }

        private static ZKAIPushCommand FindCommand(Mb360Object device, string cmdId)
        {
            int seq;
            if (!int.TryParse(cmdId, out seq))
                return null;
            lock (device.Commands)
                return device.Commands.FirstOrDefault(c => c.SeqCommand == seq);
        }

        /// <summary>
        /// A result line is "ID=12&amp;Return=0&amp;CMD=DATA". Query commands report what the device
        /// sent on querydata, converted to the data type of the matching event.
        /// </summary>
        private void CompleteCommand(Mb360Object device, string line)
        {
            var fields = line.Split('&').Select(p => p.Split(new[] { '=' }, 2)).Where(p => p.Length == 2)
                             .ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase);
            string id, ret;
            if (!fields.TryGetValue("ID", out id) || !fields.TryGetValue("Return", out ret))
                return;
            ZKAIPushCommand command = FindCommand(device, id);
            if (command == null)
                return;

            int status = int.Parse(ret, CultureInfo.InvariantCulture);
            CommandTypeEnum type = command.CommandType;
            object data = command.Data;

            switch (command.CommandType)
            {
                case CommandTypeEnum.GetAllFaces:
                    type = CommandTypeEnum.GetFaceByIdPerson;
                    data = command.QueryResult as ZKAIFaceDataCollect ?? new ZKAIFaceDataCollect();
                    break;
                case CommandTypeEnum.GetAllTemplates:
                    type = CommandTypeEnum.GetBiometrics;
                    data = command.QueryResult as BiometricDataCollect ?? new BiometricDataCollect();
                    break;
                case CommandTypeEnum.PersonCount:
                case CommandTypeEnum.SupervisorCount:
                case CommandTypeEnum.BiometricCount:
                case CommandTypeEnum.FaceCount:
                case CommandTypeEnum.TransactionCount:
                    SetCount(device, command.CommandType, command.QueryResult as int? ?? 0);
                    break;
                case CommandTypeEnum.GetConfig:
                    type = CommandTypeEnum.ConfigData;
                    data = GetConfigData(device, command.QueryResult as Dictionary<string, string>);
                    break;
            }

            onCommandStatusEvent?.Invoke(device.Id, type, status, data);

            lock (device.Commands)
                device.Commands.Remove(command);
        }

        private static void SetCount(Mb360Object device, CommandTypeEnum type, int count)
        {
            if (type == CommandTypeEnum.PersonCount) device.UserCount = count;
            else if (type == CommandTypeEnum.SupervisorCount) device.SupervisorCount = count;
            else if (type == CommandTypeEnum.BiometricCount) device.FingerCount = count;
            else if (type == CommandTypeEnum.FaceCount) device.FaceCount = count;
            else device.TransactionCount = count;
        }

        private static ZKAIConfigData GetConfigData(Mb360Object device, Dictionary<string, string> options)
        {
            options = options ?? new Dictionary<string, string>();
            Func<string, string> get = name => options.ContainsKey(name) ? options[name] : null;
            Func<string, int> getInt = name => { int v; return int.TryParse(get(name), out v) ? v : 0; };
            long dateTime;
            return new ZKAIConfigData
            {
                SerialNumber = get("~SerialNumber"),
                FirmVersion = get("FirmVer"),
                CurrentDateTime = long.TryParse(get("DateTime"), out dateTime) ? ZKAIPushProtocol.DecodeDateTime(dateTime) : DateTime.Now,
                MaxUserCount = getInt("~MaxUserCount"),
                MaxBioPhotoCount = getInt("~MaxBioPhotoCount"),
                UserCount = device.UserCount,
                SupervisorCount = device.SupervisorCount,
                BioPhotoCount = device.FaceCount
            };
        }

        /// <summary>
        /// querydata carries the answer to a command (cmdid): type=count with count=N,
        /// type=options with "name=value,..." or type=tabledata with rows of a table.
        /// </summary>
        private static void StoreQueryData(Mb360Object device, ZKAIPushRequestData request)
        {
            ZKAIPushCommand command = FindCommand(device, request.GetParameter("cmdid"));
            if (command == null)
                return;

            string type = request.GetParameter("type");
            if (type == "count")
            {
                int count;
                command.QueryResult = int.TryParse(request.GetParameter("count"), out count) ? count : 0;
            }
            else if (type == "options")
            {
                var options = command.QueryResult as Dictionary<string, string> ?? new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                foreach (string option in request.Body.Split(new[] { ',', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] nameValue = option.Split(new[] { '=' }, 2);
                    if (nameValue.Length == 2)
                        options[nameValue[0].Trim()] = nameValue[1].Trim();
                }
                command.QueryResult = options;
            }
            else
            {
                string table = request.GetParameter("tablename");
                if (string.Equals(table, "biophoto", StringComparison.OrdinalIgnoreCase))
                {
                    var faces = command.QueryResult as ZKAIFaceDataCollect ?? new ZKAIFaceDataCollect();
                    faces.AddRange(ParseBody(request.Body).Select(ToFace));
                    command.QueryResult = faces;
                }
                else
                {
                    var biometrics = command.QueryResult as BiometricDataCollect ?? new BiometricDataCollect();
                    biometrics.AddRange(ParseBody(request.Body).Select(row => ToBiometric(table, row)));
                    command.QueryResult = biometrics;
                }
            }
        }

        /// <summary>
        /// cdata POST: table=rtlog holds access events; table=tabledata holds templates or faces
        /// enrolled on the device (tablename=biodata, templatev10 or biophoto).
        /// </summary>
        private void ProcessUpload(Mb360Object device, ZKAIPushRequestData request)
        {
            string table = request.GetParameter("table");
            if (string.Equals(table, "rtlog", StringComparison.OrdinalIgnoreCase))
            {
                var events = new ZKAIRealTimeEventDataCollect();
                events.AddRange(ParseBody(request.Body).Select(ToRealTimeEvent));
                onRealTimeEvent?.Invoke(device.Id, RealTimeEvTypeEnum.LogAccess, events);
            }
            else if (string.Equals(table, "rtstate", StringComparison.OrdinalIgnoreCase))
            {
                onRealTimeEvent?.Invoke(device.Id, RealTimeEvTypeEnum.LogStatus, request.Body);
            }
            else if (string.Equals(table, "tabledata", StringComparison.OrdinalIgnoreCase))
            {
                string tableName = request.GetParameter("tablename");
                if (string.Equals(tableName, "biophoto", StringComparison.OrdinalIgnoreCase))
                {
                    foreach (var row in ParseBody(request.Body))
                        onNewFaceEvent?.Invoke(device.Id, ToFace(row));
                }
                else
                {
                    var biometrics = new BiometricDataCollect();
                    biometrics.AddRange(ParseBody(request.Body).Select(row => ToBiometric(tableName, row)));
                    onNewBiometricsEvent?.Invoke(device.Id, biometrics);
                }
            }
        }

        private static IEnumerable<string> SplitLines(string body)
        {
            return (body ?? string.Empty).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static List<Dictionary<string, string>> ParseBody(string body)
        {
            string tableName;
            return SplitLines(body).Select(line => ZKAIPushRequestData.ParseRow(line, out tableName)).ToList();
        }

        private static string Field(Dictionary<string, string> row, string name)
        {
            string value;
            return row.TryGetValue(name, out value) ? value : string.Empty;
        }

        private static int IntField(Dictionary<string, string> row, string name)
        {
            int value;
            return int.TryParse(Field(row, name), out value) ? value : 0;
        }

        private static decimal DecimalField(Dictionary<string, string> row, string name)
        {
            decimal value;
            return decimal.TryParse(Field(row, name), NumberStyles.Number, CultureInfo.InvariantCulture, out value) ? value : 0;
        }

        private static ZKAIFaceData ToFace(Dictionary<string, string> row)
        {
            return new ZKAIFaceData
            {
                Pin = DecimalField(row, "pin"),
                FileName = Field(row, "filename"),
                Type = IntField(row, "type"),
                Size = IntField(row, "size"),
                Content = Field(row, "content")
            };
        }

        /// <summary>
        /// templatev10 rows are fingerprints (fingerid, template); biodata rows carry their type.
        /// </summary>
        private static ZKAIBiometricData ToBiometric(string table, Dictionary<string, string> row)
        {
            bool isTemplateV10 = string.Equals(table, "templatev10", StringComparison.OrdinalIgnoreCase);
            int type = isTemplateV10 ? (int)BiopetricDataTypeEnum.Fingerprint : IntField(row, "type");
            string template = isTemplateV10 ? Field(row, "template") : Field(row, "tmp");
            return new ZKAIBiometricData
            {
                Pin = DecimalField(row, "pin"),
                No = isTemplateV10 ? IntField(row, "fingerid") : IntField(row, "no"),
                Index = IntField(row, "index"),
                Valid = Field(row, "valid") != "0",
                Duress = Field(row, "duress") == "1",
                Type = type,
                MajorVerion = IntField(row, "majorver"),
                MinorVersion = IntField(row, "minorver"),
                Format = IntField(row, "format"),
                Template = template,
                Size = template.Length,
                BiopetricDataType = Enum.IsDefined(typeof(BiopetricDataTypeEnum), type) ? (BiopetricDataTypeEnum)type : BiopetricDataTypeEnum.NotSupported
            };
        }

        private static ZKAIRealTimeEventData ToRealTimeEvent(Dictionary<string, string> row)
        {
            DateTime time;
            return new ZKAIRealTimeEventData
            {
                DateTimeAccess = DateTime.TryParseExact(Field(row, "time"), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? time : DateTime.Now,
                Pin = DecimalField(row, "pin"),
                CardNumber = DecimalField(row, "cardno"),
                Event = IntField(row, "event"),
                MaskFlag = IntField(row, "maskflag"),
                Temperature = DecimalField(row, "temperature")
            };
        }
    }
}
