// Stand-in for the device maker's WatchComm SDK, org.cesar.dmplight.watchComm.impl: WatchComm (the
// functions of a PrintPoint, MiniPrint, REP-C or InBio device over a real TCP link), WatchListener
// (devices that connect to the software) and WatchDevice, the device's memory. Every command is
// written as one line to the device's socket (and to MonitoringSendReceiveMessageEvent); what it
// sends is kept in the device's memory (one per host:port) and the inquiries answer from there.
// Records and real-time events come from marks made at the device (WatchDevice.Mark).
// WatchComm derives from org.pelravio.brividex.watchComm.impl.WatchComm (see Pelravio.cs).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using org.cesar.dmplight.watchComm.api;
using org.cesar.dmplight.watchComm.business;
using org.cesar.dmplight.watchComm.impl.printpoint;
using org.cesar.dmplight.watchComm.impl.RepC;
using EFingerPrintType = org.pelravio.brividex.watchComm.impl.printpoint.EFingerPrintType;
using FingerprintTypeEnum = JaltaRen.SharedTypes.Enums.FingerprintTypeEnum;
using OpenDoorType = JaltaRen.SharedTypes.Enums.OpenDoorType;

namespace org.cesar.dmplight.watchComm.impl
{
    public enum MonitoringSendReceiveType { Send }

    /// <summary>The memory of one device, kept under its host:port.</summary>
    public class WatchDevice
    {
        private static readonly Dictionary<string, WatchDevice> Devices = new Dictionary<string, WatchDevice>();

        public static WatchDevice Of(string endpoint)
        {
            lock (Devices)
            {
                if (!Devices.TryGetValue(endpoint, out var device))
                {
                    device = Devices[endpoint] = new WatchDevice { SerialNumber = endpoint };
                }
                return device;
            }
        }

        public string SerialNumber { get; set; }
        internal TimeSpan ClockOffset;
        internal int TimeZoneGmt;
        internal object[] Employer;
        internal readonly Dictionary<int, object[]> Settings = new Dictionary<int, object[]>();
        internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
        internal readonly Dictionary<string, PrintPointEmployee> Employees = new Dictionary<string, PrintPointEmployee>();
        internal readonly Dictionary<string, string> Credentials = new Dictionary<string, string>();
        internal readonly Dictionary<string, object[]> Masters = new Dictionary<string, object[]>();
        internal readonly List<PrintPointFingerPrintMessage> FingerPrints = new List<PrintPointFingerPrintMessage>();
        internal readonly List<PrintPointFaceTemplateMessage> Faces = new List<PrintPointFaceTemplateMessage>();
        internal int FingerPrintsRead, FacesRead;
        // InBio
        internal readonly Dictionary<string, PersonAllDataF300AC> Persons = new Dictionary<string, PersonAllDataF300AC>();
        internal readonly List<PersonAuthorize> Authorizes = new List<PersonAuthorize>();
        internal readonly List<PrintPointLiFingerPrint> LiFingerPrints = new List<PrintPointLiFingerPrint>();
        internal readonly Dictionary<int, InBioTimeZone> TimeZones = new Dictionary<int, InBioTimeZone>();
        // Marks made at the device, in order; the pointers say how far they were collected.
        internal readonly List<Tuple<string, DateTime, int, int>> Marks = new List<Tuple<string, DateTime, int, int>>();
        internal int MrpPointer, RtLogPointer;

        internal DateTime Now => DateTime.Now + ClockOffset;

        /// <summary>Device side: the person with this PIS, CPF or InBio number marks at the device (door 1).</summary>
        public void Mark(string document)
        {
            lock (this)
            {
                Marks.Add(Tuple.Create(document, Now, 1, 0));
            }
        }

        internal Transaction ToTransaction(Tuple<string, DateTime, int, int> mark)
        {
            Persons.TryGetValue(mark.Item1, out var person);
            var byFinger = LiFingerPrints.Any(x => x.EmployeeID.ToString() == mark.Item1);
            return new Transaction
            {
                Time = mark.Item2, PersonId = mark.Item1, CardNumber = person?.CardData?.CardId?.ToString(), DoorId = mark.Item3, EventType = mark.Item4,
                Verified = (int)(byFinger ? Transaction.VerifiedTypeEnum.OnlyFinger : Transaction.VerifiedTypeEnum.OnlyCard)
            };
        }
    }

    public class WatchComm : org.pelravio.brividex.watchComm.impl.WatchComm
    {
        public delegate void DelMonitoringSendReceiveMessage(MonitoringSendReceiveType monitoringSendReceiveType, string monitoring);

        public delegate void DelRtLog(Transaction rtLog, bool error);

        public event DelMonitoringSendReceiveMessage MonitoringSendReceiveMessageEvent;

        public event DelRtLog OnRtLogCompletedEvent;

        private readonly WatchDevice _device;
        private readonly Dictionary<int, object[]> _pendingSettings = new Dictionary<int, object[]>();
        private readonly List<PrintPointEmployee> _pendingEmployees = new List<PrintPointEmployee>();
        private readonly List<string[]> _pendingCredentials = new List<string[]>();
        private readonly List<object[]> _pendingMasters = new List<object[]>();
        private int _fingerPrintCursor, _faceCursor;

        public WatchComm(WatchProtocolType protocolType, TCPComm comm, int watchId, string key, WatchConnectionType connectionType, string version,
                         string keyRSA = null, string exponent = null, string login = null, string password = null, string cpf = null)
            : base(comm)
        {
            Protocol = new WatchProtocol(protocolType);
            _device = WatchDevice.Of(comm.Endpoint);
        }

        public WatchComm(WatchProtocolType protocolType, TcpClient connection, int watchId, string key, WatchConnectionType connectionType, string version,
                         string keyRSA = null, string exponent = null, string login = null, string password = null, string cpf = null)
            : this(protocolType, new TCPComm(connection), watchId, key, connectionType, version, keyRSA, exponent, login, password, cpf)
        {
        }

        public WatchProtocol Protocol { get; }

        /// <summary>Writes the command to the device and runs its effect on the device's memory.</summary>
        private T Command<T>(Func<WatchDevice, T> effect, string name, params object[] args)
        {
            var line = name + " " + string.Join(";", args.Select(x => x is Array a ? string.Join(",", a.Cast<object>()) : Convert.ToString(x)));
            Comm.Send(line);
            MonitoringSendReceiveMessageEvent?.Invoke(MonitoringSendReceiveType.Send, line);
            lock (_device)
            {
                return effect(_device);
            }
        }

        private void Command(Action<WatchDevice> effect, string name, params object[] args)
        {
            Command(d => { effect(d); return 0; }, name, args);
        }

        // Settings

        public void AddConfiguration(EConfigurationType type, params object[] values)
        {
            _pendingSettings[(int)type] = values;
        }

        public void AddParcialConfiguration(ParcialConfigurationType type, params object[] values)
        {
            _pendingSettings[(int)type] = values;
        }

        public void SendSettings()
        {
            var settings = _pendingSettings.ToList();
            _pendingSettings.Clear();
            Command(d => settings.ForEach(x => d.Settings[x.Key] = x.Value), "SendSettings", settings.Select(x => (EConfigurationType)x.Key + "=" + string.Join(",", x.Value)).ToArray());
        }

        public void SendParcialSettings()
        {
            SendSettings();
        }

        public void SetDateTime(DateTime dateTime, int timeZoneGmt = 0, string cpf = null)
        {
            Command(d => { d.ClockOffset = dateTime - DateTime.Now; d.TimeZoneGmt = timeZoneGmt; }, "SetDateTime", dateTime, timeZoneGmt, cpf);
        }

        public void SetDST(DateTime start, DateTime end)
        {
            Command(d => d.Settings[(int)EConfigurationType.DST] = new object[] { start, end }, "SetDST", start, end);
        }

        public void RemoveDST()
        {
            Command(d => d.Settings.Remove((int)EConfigurationType.DST), "RemoveDST");
        }

        public void ChangeEmployer(EmployeerType type, string registrationNumber, string cei, string name, string address)
        {
            Command(d => d.Employer = new object[] { type, registrationNumber, cei, name, address }, "ChangeEmployer", type, registrationNumber, cei, name, address);
        }

        // Employees, credentials and masters: added to a list, then included (or excluded) at once

        public void AddEmployee(string pis, string name, string password)
        {
            _pendingEmployees.Add(new PrintPointEmployee { Pis = pis, Name = name, Password = password });
        }

        public void AddEmployeeWithCpf(string cpf, string name, string password)
        {
            _pendingEmployees.Add(new PrintPointEmployee { Cpf = cpf, Name = name, Password = password });
        }

        public void IncludeEmployeesList(bool replace, bool withBiometry)
        {
            var employees = TakeAll(_pendingEmployees);
            Command(d => employees.ForEach(x => d.Employees[x.Pis ?? x.Cpf] = x), "IncludeEmployeesList", employees.Select(x => x.Pis ?? x.Cpf).ToArray());
        }

        public void ExcludeEmployeesList()
        {
            var employees = TakeAll(_pendingEmployees);
            Command(d => employees.ForEach(x => d.Employees.Remove(x.Pis ?? x.Cpf)), "ExcludeEmployeesList", employees.Select(x => x.Pis ?? x.Cpf).ToArray());
        }

        public PrintPointEmployee[] InquiryEmployeeList()
        {
            return Command(d => d.Employees.Count == 0 ? null : d.Employees.Values.ToArray(), "InquiryEmployeeList");
        }

        /// <summary>Every employee goes in the first answer, so there is no next part.</summary>
        public PrintPointEmployee[] ConfirmationReceiptEmployeeList()
        {
            return Command(d => (PrintPointEmployee[])null, "ConfirmationReceiptEmployeeList");
        }

        public void AddCredential(string code, string document, byte version)
        {
            _pendingCredentials.Add(new[] { code, document });
        }

        public void AddCredencialWithCpf(string code, string cpf, byte version)
        {
            _pendingCredentials.Add(new[] { code, cpf });
        }

        public void IncludeCredentialList(bool replace)
        {
            var credentials = TakeAll(_pendingCredentials);
            Command(d => credentials.ForEach(x => d.Credentials[x[0]] = x[1]), "IncludeCredentialList", credentials.Select(x => x[0]).ToArray());
        }

        public void ExcludeCredentialList()
        {
            var credentials = TakeAll(_pendingCredentials);
            Command(d => credentials.ForEach(x => d.Credentials.Remove(x[0])), "ExcludeCredentialList", credentials.Select(x => x[0]).ToArray());
        }

        public void ClearClockCredentialsList()
        {
            Command(d => d.Credentials.Clear(), "ClearClockCredentialsList");
        }

        public void AddMaster(string document, string code, string password, bool technicalMenu, bool changeDateTime, bool pendrive,
                              bool replacePaperRoll = false, string cpf = null)
        {
            _pendingMasters.Add(new object[] { document, code, password, technicalMenu, changeDateTime, pendrive, replacePaperRoll, cpf });
        }

        public void AddMasterWithCpf(string cpf, string code, string password, bool technicalMenu, bool changeDateTime, bool pendrive,
                                     bool replacePaperRoll, string responsibleCpf)
        {
            AddMaster(cpf, code, password, technicalMenu, changeDateTime, pendrive, replacePaperRoll, responsibleCpf);
        }

        public void SendMasterList()
        {
            var masters = TakeAll(_pendingMasters);
            Command(d => masters.ForEach(x => d.Masters[(string)x[0]] = x), "SendMasterList", masters.Select(x => x[0]).ToArray());
        }

        public void ClearMasterList()
        {
            Command(d => d.Masters.Clear(), "ClearMasterList");
        }

        private static List<T> TakeAll<T>(List<T> pending)
        {
            var all = pending.ToList();
            pending.Clear();
            return all;
        }

        // Fingerprints and faces (PrintPoint, MiniPrint, REP-C)

        public void IncludeFingerPrint(string pis, string template, EFingerPrintType typeOne, EFingerPrintType typeTwo, EfingerPrintSensor sensor)
        {
            var fingerPrint = new PrintPointFingerPrintMessage { PIS = pis, FingerPrint = template, FingerprintTypeOne = typeOne, FingerprintTypeTwo = typeTwo, Sensor = sensor };
            Command(d => { d.FingerPrints.RemoveAll(x => x.PIS == pis && x.Sensor == sensor); d.FingerPrints.Add(fingerPrint); }, "IncludeFingerPrint", pis, typeOne, typeTwo, sensor, template);
        }

        public void IncludeFingerPrintWithCpf(string cpf, string template, EFingerPrintType typeOne, EFingerPrintType typeTwo, EfingerPrintSensor sensor, string responsibleCpf)
        {
            var fingerPrint = new PrintPointFingerPrintMessage { Cpf = cpf, FingerPrint = template, FingerprintTypeOne = typeOne, FingerprintTypeTwo = typeTwo, Sensor = sensor };
            Command(d => { d.FingerPrints.RemoveAll(x => x.Cpf == cpf && x.Sensor == sensor); d.FingerPrints.Add(fingerPrint); }, "IncludeFingerPrintWithCpf", cpf, typeOne, typeTwo, sensor, responsibleCpf, template);
        }

        public void ExcludeFingerPrint(string pis, EfingerPrintSensor sensor = EfingerPrintSensor.Green)
        {
            Command(d => d.FingerPrints.RemoveAll(x => x.PIS == pis && (sensor == EfingerPrintSensor.Green || x.Sensor == sensor)), "ExcludeFingerPrint", pis, sensor);
        }

        public void ExcludeFingerPrintWithCpf(string cpf, EfingerPrintSensor sensor, string responsibleCpf)
        {
            Command(d => d.FingerPrints.RemoveAll(x => x.Cpf == cpf && x.Sensor == sensor), "ExcludeFingerPrintWithCpf", cpf, sensor, responsibleCpf);
        }

        public void ExcludeFingerPrintList()
        {
            Command(d => d.FingerPrints.Clear(), "ExcludeFingerPrintList");
        }

        /// <summary>The first fingerprint kept; ConfirmationReceiptFingerPrint gives the next ones, then null.</summary>
        public PrintPointFingerPrintMessage InquiryFingerPrint(InquiryFingerPrintType type)
        {
            return Command(d => d.FingerPrints.ElementAtOrDefault(_fingerPrintCursor = 0), "InquiryFingerPrint", type);
        }

        public PrintPointFingerPrintMessage ConfirmationReceiptFingerPrint()
        {
            return Command(d => FingerPrintsReadTo(d, ++_fingerPrintCursor), "ConfirmationReceiptFingerPrint");
        }

        private static PrintPointFingerPrintMessage FingerPrintsReadTo(WatchDevice d, int cursor)
        {
            d.FingerPrintsRead = Math.Max(d.FingerPrintsRead, cursor);
            return d.FingerPrints.ElementAtOrDefault(cursor);
        }

        public void IncludeFace(string pis, string face, EFaceTemplateFormat format, string responsibleCpf)
        {
            var message = new PrintPointFaceTemplateMessage { PIS = pis, FaceDataTemplate = face, FaceTemplateFormat = format };
            Command(d => { d.Faces.RemoveAll(x => x.PIS == pis); d.Faces.Add(message); }, "IncludeFace", pis, format, responsibleCpf, face);
        }

        public void IncludeFaceWithCpf(string cpf, string face, EFaceTemplateFormat format, string responsibleCpf)
        {
            IncludeFace(cpf, face, format, responsibleCpf);
        }

        public void ExcludeFace(string pis, EFaceTemplateFormat format, string responsibleCpf)
        {
            Command(d => d.Faces.RemoveAll(x => x.PIS == pis), "ExcludeFace", pis, format, responsibleCpf);
        }

        public void ExcludeFaceWithCpf(string cpf, EFaceTemplateFormat format, string responsibleCpf)
        {
            ExcludeFace(cpf, format, responsibleCpf);
        }

        public void ExcludeFaceList(string responsibleCpf)
        {
            Command(d => d.Faces.Clear(), "ExcludeFaceList", responsibleCpf);
        }

        public PrintPointFaceTemplateMessage InquiryFace(InquiryFaceType type)
        {
            return Command(d => d.Faces.ElementAtOrDefault(_faceCursor = 0), "InquiryFace", type);
        }

        public PrintPointFaceTemplateMessage ConfirmationReceiptFace()
        {
            return Command(d => { d.FacesRead = Math.Max(d.FacesRead, ++_faceCursor); return d.Faces.ElementAtOrDefault(_faceCursor); }, "ConfirmationReceiptFace");
        }

        public RepCFaceTemplateMessage InquiryFaceWithCpf(InquiryFaceType type)
        {
            return ToRepC(InquiryFace(type));
        }

        public RepCFaceTemplateMessage ConfirmationReceiptFaceWithCpf()
        {
            return ToRepC(ConfirmationReceiptFace());
        }

        private static RepCFaceTemplateMessage ToRepC(PrintPointFaceTemplateMessage face)
        {
            return face == null ? null : new RepCFaceTemplateMessage { Cpf = face.PIS, FaceDataTemplate = face.FaceDataTemplate, FaceTemplateFormat = face.FaceTemplateFormat };
        }

        // Marking-point records (MRP) of PrintPoint, MiniPrint and REP-C

        /// <summary>Marking points not collected yet (null if none); the other record kinds are not kept.</summary>
        public MRPRecord[] InquiryMRPRecords(bool employer, bool dateTime, bool markingPoints, bool employees, bool withCpf = false)
        {
            return Command(d => markingPoints ? MarkingPoints(d) : null, "InquiryMRPRecords", employer, dateTime, markingPoints, employees, withCpf);
        }

        /// <summary>The records given last count as collected; answers the ones made since (null if none).</summary>
        public MRPRecord[] ConfirmationReceiptMRPRecords()
        {
            return Command(d => { d.MrpPointer = _mrpAnswered; return MarkingPoints(d); }, "ConfirmationReceiptMRPRecords");
        }

        private int _mrpAnswered;

        private MRPRecord[] MarkingPoints(WatchDevice d)
        {
            _mrpAnswered = d.Marks.Count;
            var records = d.Marks.Skip(d.MrpPointer).Select((x, i) => Protocol.Type == WatchProtocolType.RepC
                ? (MRPRecord)new MRPRecord_RegistrationMarkingPointWithCpf { NSR = Nsr(d.MrpPointer + i), DateTimeMarkingPoint = x.Item2, Cpf = x.Item1, TimeZoneGmt = d.TimeZoneGmt }
                : new MRPRecord_RegistrationMarkingPoint { NSR = Nsr(d.MrpPointer + i), DateTimeMarkingPoint = x.Item2, Pis = x.Item1 }).ToArray();
            return records.Length == 0 ? null : records;
        }

        private static string Nsr(int index)
        {
            return (index + 1).ToString("D9");
        }

        public void RepositioningMRPRecordsPointer()
        {
            Command(d => d.MrpPointer = 0, "RepositioningMRPRecordsPointer");
        }

        public void RepositioningMRPRecordsPointer(DateTime from)
        {
            Command(d => d.MrpPointer = d.Marks.TakeWhile(x => x.Item2 < from).Count(), "RepositioningMRPRecordsPointer", from);
        }

        public void RepositioningMRPRecordsPointer(string nsr)
        {
            Command(d => d.MrpPointer = Math.Min(Math.Max(int.Parse(nsr) - 1, 0), d.Marks.Count), "RepositioningMRPRecordsPointer", nsr);
        }

        // Status

        public ImmediateStatusResponse GetImmediateStatus()
        {
            return Command(d => new ImmediateStatusResponse
            {
                RepState = Protocol.Type == WatchProtocolType.RepC ? REPStateType.ACTIVE : REPStateType.INACTIVE,
                RIMGeneration = RIMGenerationType.RIM,
                AFDGeneration = AFDGenerationType.AFD,
                HasMarkingPoints = d.MrpPointer < d.Marks.Count,
                HasNewFingerprints = d.FingerPrintsRead < d.FingerPrints.Count,
                FirmwareType = Firmware
            }, "GetImmediateStatus");
        }

        private EFirmwareType Firmware => Protocol.Type == WatchProtocolType.MiniPrint ? EFirmwareType.MiniPrint
            : Protocol.Type == WatchProtocolType.PrintPointOptimus ? EFirmwareType.PrintPointOptimus
            : Protocol.Type == WatchProtocolType.RepC ? EFirmwareType.REPC : EFirmwareType.PrintPointV3;

        public PrintPointStatusResponse GetPrintPointStatus()
        {
            return Command(d =>
            {
                T S<T>(EConfigurationType key, int index = 0)
                {
                    if (!d.Settings.TryGetValue((int)key, out var values) || values.Length <= index || values[index] == null) return default(T);
                    var value = values[index];
                    return typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), Convert.ToInt32(value)) : (T)Convert.ChangeType(value, Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T));
                }
                return new PrintPointStatusResponse
                {
                    DataAndTime = d.Now, DSTStart = S<DateTime?>(EConfigurationType.DST), DSTEnd = S<DateTime?>(EConfigurationType.DST, 1), TimeZoneGmt = d.TimeZoneGmt,
                    Enabled_2Of5Intercalary = S<bool>(EConfigurationType.Enabled_2Of5Intercalary), Format_2Of5Intercalary = S<string>(EConfigurationType.Format_2Of5Intercalary),
                    Enabled_2of5Brivevan = S<bool>(EConfigurationType.Enabled_2of5Brivevan), Format_2of5Brivevan = S<string>(EConfigurationType.Format_2of5Brivevan),
                    Enabled_3Of9 = S<bool>(EConfigurationType.Enabled_3Of9), Format_3Of9 = S<string>(EConfigurationType.Format_3Of9),
                    Enabled_MagneticBRIVEVAN = S<bool>(EConfigurationType.Enabled_MagneticBRIVEVAN), Format_MagneticBRIVEVAN = S<string>(EConfigurationType.Format_MagneticBRIVEVAN),
                    Enabled_ABA = S<bool>(EConfigurationType.Enabled_ABA), Format_ABA = S<string>(EConfigurationType.Format_ABA),
                    Enabled_Wiegand26Bits = S<bool>(EConfigurationType.Enabled_Wiegand26Bits), Format_Wiegand26Bits = S<string>(EConfigurationType.Format_Wiegand26Bits),
                    Enabled_Wiegand34Bits = S<bool>(EConfigurationType.Enabled_Wiegand34Bits), Format_Wiegand34Bits = S<string>(EConfigurationType.Format_Wiegand34Bits),
                    Enabled_Wiegand35Bits = S<bool>(EConfigurationType.Enabled_Wiegand35Bits), Format_Wiegand35Bits = S<string>(EConfigurationType.Format_Wiegand35Bits),
                    Enabled_SpecialWiegand32Bits = S<bool>(EConfigurationType.Enabled_SpecialWiegand32Bits), EnabledWiegandParityRead = S<bool>(EConfigurationType.EnabledWiegandParityRead),
                    Wiegand37BitsUseType = S<EPrintPointWiegand37BitsUseType>(EConfigurationType.Wiegand37BitsUseType),
                    SpecialFormatABA1 = S<bool>(EConfigurationType.SpecialFormatABA), SpecialFormatMagneticBrivevan1 = S<bool>(EConfigurationType.SpecialFormatMagneticBrivevan),
                    SmartCardUseType = S<EPrintPointSmartCardUseType>(EConfigurationType.SmartCardUseType), SmartCardSector = S<int>(EConfigurationType.SmartCardSector),
                    SmartCardBlock = S<int>(EConfigurationType.SmartCardBlock), SmartCardOffSet = S<int>(EConfigurationType.SmartCardOffSet),
                    SmartCardDigitsNumber = S<int>(EConfigurationType.SmartCardDigitsNumber), Format_SmartCard = S<string>(EConfigurationType.Format_SmartCard),
                    PersonalizationType = S<EPrintPointPersonalizationType>(EConfigurationType.PersonalizationType),
                    PersonalizationDigitsNumber = S<int>(EConfigurationType.PersonalizationType, 1), PersonalizationCode = S<int>(EConfigurationType.PersonalizationType, 2),
                    EncryptionType = S<EPrintPointEncryptionType>(EConfigurationType.EncryptionType), Vector1 = S<string>(EConfigurationType.EncryptionType, 1),
                    Vector2 = S<string>(EConfigurationType.EncryptionType, 2), Checker1 = S<string>(EConfigurationType.EncryptionType, 3), Checker2 = S<string>(EConfigurationType.EncryptionType, 4),
                    KeyBoard_Enabled = S<bool>(EConfigurationType.KeyBoard_Enabled), KeyBoard_AccessType = S<EPrintPointAccessType>(EConfigurationType.FlagModoAcessoLeitorProximidade),
                    KeyBoard_AuthenticationType = S<EPrintPointAuthenticationType>(EConfigurationType.AcessoLeitorProximidadeTipoAutenticacao),
                    Card_Enabled = S<bool>(EConfigurationType.ModoLeitorCartaoProgramadoTCP), Card_AccessType = S<EPrintPointAccessType>(EConfigurationType.Card_AccessType),
                    Card_AuthenticationType = S<EPrintPointAuthenticationType>(EConfigurationType.Card_AuthenticationType), ShowCredentialDigitsInDisplay = S<int>(EConfigurationType.Card_DigitsNumber),
                    Identification_Enabled = S<bool>(EConfigurationType.Identification_Enabled),
                    Identification_AuthenticationTypeIdentification = S<EPrintPointAuthenticationTypeIdentification>(EConfigurationType.Identification_AuthenticationTypeIdentification),
                    Authentication = S<EPrintPointBiometricAuthenticationType>(EConfigurationType.Authentication),
                    SecurityLevelSagem = S<byte>(EConfigurationType.SecurityLevelSagem), SecurityLevelSuprema = S<byte>(EConfigurationType.SecurityLevelSuprema),
                    SecurityLevelVirdi = S<byte>(EConfigurationType.NivelSegurancaVirdi), SecurityLevelVisica = S<byte>(EConfigurationType.NivelSegurancaVisica),
                    BiometricRecognition180 = S<bool>(EConfigurationType.FlagBiometria180Graus),
                    PrinterAdvanceSize = S<EPrintPointAdvanceSizeType>(EConfigurationType.PrinterAdvanceSize), EnergyPrinter = S<EPrintPointEnergyPrinter>(EConfigurationType.EnergyPrinter),
                    PrinterCutType = S<EPrintPointCutType>(EConfigurationType.PrinterCutType), LenghtBobbin = S<short>(EConfigurationType.LenghtBobbin),
                    EmployeesOccupation = d.Employees.Count, CredentialsOccupation = d.Credentials.Count, FingerPrintOccupation = d.FingerPrints.Count,
                    MasterOccupation = d.Masters.Count, FaceOccupation = d.Faces.Count,
                    REPState = Protocol.Type == WatchProtocolType.RepC ? REPStateType.ACTIVE : REPStateType.INACTIVE, RIMGeneration = RIMGenerationType.RIM, AFDGeneration = AFDGenerationType.AFD,
                    FinallyNSR = d.Marks.Count == 0 ? "" : Nsr(d.Marks.Count - 1), TotalRecordsPoint = d.Marks.Count.ToString(),
                    RecordsPointToCollect = (d.Marks.Count - d.MrpPointer).ToString(), HasMarkingPoints = d.MrpPointer < d.Marks.Count,
                    HasNewFingerprints = d.FingerPrintsRead < d.FingerPrints.Count, SerialNumber = d.SerialNumber, FirmwareType = Firmware
                };
            }, "GetPrintPointStatus");
        }

        // InBio

        public Dictionary<string, object> GetStatusInDictionary(string keys)
        {
            return Command(d =>
            {
                var values = new Dictionary<string, object> { { "DateTime", d.Now }, { "~SerialNumber", d.SerialNumber }, { "ReaderCount", d.Parameters.Keys.Count(x => x.StartsWith("Door")) } };
                return keys.Split(',').Where(values.ContainsKey).ToDictionary(x => x, x => values[x]);
            }, "GetStatusInDictionary", keys);
        }

        public void AddPersonAllDataInList(ListPersonAllDataF300AC persons)
        {
            Command(d => persons.ForEach(x => d.Persons[x.PersonNumber] = x), "AddPersonAllDataInList", persons.Select(x => x.PersonNumber).ToArray());
        }

        public PersonAllDataF300AC GetPersonAllData(string personNumber)
        {
            return Command(d => d.Persons.TryGetValue(personNumber, out var person) ? person : null, "GetPersonAllData", personNumber);
        }

        public List<PersonAllDataF300AC> GetAllPersons()
        {
            return Command(d => d.Persons.Values.ToList(), "GetAllPersons");
        }

        public void ExcludePerson(string personNumber)
        {
            Command(d => d.Persons.Remove(personNumber), "ExcludePerson", personNumber);
        }

        public void ClearPersonsData()
        {
            Command(d => d.Persons.Clear(), "ClearPersonsData");
        }

        public void AddPersonAuthorize(string personId, int timeZoneId, short doors)
        {
            Command(d => d.Authorizes.Add(new PersonAuthorize { PersonId = personId, TimeZoneId = timeZoneId }), "AddPersonAuthorize", personId, timeZoneId, doors);
        }

        public void RemovePersonAuthorize(string personId)
        {
            Command(d => d.Authorizes.RemoveAll(x => x.PersonId == personId), "RemovePersonAuthorize", personId);
        }

        public PersonAuthorize[] GetAllPersonsAuthorizes()
        {
            return Command(d => d.Authorizes.ToArray(), "GetAllPersonsAuthorizes");
        }

        public void IncludeFingerPrint(int employeeId, FingerprintTypeEnum type, string template)
        {
            Command(d => { d.LiFingerPrints.RemoveAll(x => x.EmployeeID == employeeId && x.FingerPrintType == type); d.LiFingerPrints.Add(new PrintPointLiFingerPrint { EmployeeID = employeeId, FingerPrintType = type, FingerPrint = template }); },
                    "IncludeFingerPrint", employeeId, type, template);
        }

        public void ExcludeFingerPrint(int employeeId, FingerprintTypeEnum type)
        {
            Command(d => d.LiFingerPrints.RemoveAll(x => x.EmployeeID == employeeId && x.FingerPrintType == type), "ExcludeFingerPrint", employeeId, type);
        }

        /// <summary>The fingerprints kept; the device invalidates none, so asking for invalidated ones gives none.</summary>
        public PrintPointLiFingerPrint[] InquiryFingerPrints(bool invalidated)
        {
            return Command(d => invalidated ? new PrintPointLiFingerPrint[0] : d.LiFingerPrints.ToArray(), "InquiryFingerPrints", invalidated);
        }

        public void SetInBioTimeZone(InBioTimeZone timeZone)
        {
            Command(d => d.TimeZones[timeZone.TimezoneId] = timeZone, "SetInBioTimeZone", timeZone.TimezoneId, timeZone.Times.Select(x => x.Key + "=" + x.Value).ToArray());
        }

        public void DeleteInBioTimeZone(int timeZoneId)
        {
            Command(d => d.TimeZones.Remove(timeZoneId), "DeleteInBioTimeZone", timeZoneId);
        }

        public void DeleteAllInBioTimeZones()
        {
            Command(d => d.TimeZones.Clear(), "DeleteAllInBioTimeZones");
        }

        private void SetParameter(string name, params object[] values)
        {
            Command(d => d.Parameters[name] = values.Length == 1 ? values[0] : values, name, values);
        }

        public void SetIpAddress(string ip) => SetParameter("IPAddress", ip);

        public void SetSubNetAddress(string mask) => SetParameter("NetMask", mask);

        public void SetDefaultGate(string gateway) => SetParameter("GATEIPAddress", gateway);

        public void SetMCUWatchDog(bool enabled) => SetParameter("WatchDog", enabled);

        public void SetDoor4ToDoor2(bool enabled) => SetParameter("Door4ToDoor2", enabled);

        public void SetBackupTime(short hour) => SetParameter("BackupTime", hour);

        public void SetAntiPassBackRule(bool readerTwoWay, byte rule) => SetParameter("AntiPassback", readerTwoWay, rule);

        public void SetInterLock(short interLock) => SetParameter("InterLock", interLock);

        public void SetDoorConfig(short door, string forcePassword, string superPassword, bool closeAndLock, Enum sensorType, byte driverTime, byte detectorTime,
                                  Enum verifyMode, bool multiCardOpenDoor, bool firstCardOpenDoor, int periodNumber, bool keepOpenTimeZone, int punchInterTime)
        {
            SetParameter("Door" + door, forcePassword, superPassword, closeAndLock, sensorType, driverTime, detectorTime, verifyMode, multiCardOpenDoor,
                         firstCardOpenDoor, periodNumber, keepOpenTimeZone, punchInterTime);
        }

        /// <summary>Opens the door; the device logs it as a remote opening (event 8) of that door.</summary>
        public void OpenDoorInBio(OpenDoorType type, short door, byte seconds)
        {
            Command(d => d.Marks.Add(Tuple.Create("", d.Now, (int)door, 8)), "OpenDoorInBio", type, door, seconds);
        }

        public void RestartDevice()
        {
            Command(d => { }, "RestartDevice");
        }

        /// <summary>all: every record kept; otherwise the ones not given as real-time events yet.</summary>
        public Transaction[] GetTransactions(bool all)
        {
            return Command(d => d.Marks.Skip(all ? 0 : d.RtLogPointer).Select(d.ToTransaction).ToArray(), "GetTransactions", all);
        }

        public Transaction[] GetTransactions(DateTime from, DateTime to)
        {
            return Command(d => d.Marks.Where(x => x.Item2 >= from && x.Item2 <= to).Select(d.ToTransaction).ToArray(), "GetTransactions", from, to);
        }

        /// <summary>Raises OnRtLogCompletedEvent for each record made since the last call.</summary>
        public void GetRTLog()
        {
            var transactions = Command(d => d.Marks.Skip(d.RtLogPointer).Select(d.ToTransaction).ToList(), "GetRTLog");
            lock (_device)
            {
                _device.RtLogPointer += transactions.Count;
            }
            transactions.ForEach(x => OnRtLogCompletedEvent?.Invoke(x, false));
        }
    }

    /// <summary>Listens for devices that connect to the software; a device says its watch ID on its first line.</summary>
    public class WatchListener
    {
        public delegate void DelWatchConnect(short watchID, TcpClient watchConnection);

        public delegate void DelWatchFaceConnect(short watchID, TCPComm tcpCommFace);

        public event DelWatchConnect watchConnectEvent;

        public event DelWatchFaceConnect watchFaceConnectEvent;

        private readonly TcpListener _listener;

        public WatchListener(WatchProtocolType protocolType, string ip, string key, int port, short[] watchIds)
        {
            _listener = new TcpListener(IPAddress.Parse(ip), port);
        }

        public WatchListener(int port, short[] watchIds)
        {
            _listener = new TcpListener(IPAddress.Any, port);
        }

        public void Listening()
        {
            _listener.Start();
            _listener.BeginAcceptTcpClient(OnAccept, null);
        }

        public void StopListening()
        {
            _listener.Stop();
        }

        private void OnAccept(IAsyncResult result)
        {
            TcpClient client;
            try
            {
                client = _listener.EndAcceptTcpClient(result);
                _listener.BeginAcceptTcpClient(OnAccept, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            var id = new List<byte>();
            int b;
            try
            {
                while ((b = client.GetStream().ReadByte()) >= 0 && b != '\n')
                {
                    id.Add((byte)b);
                }
            }
            catch (System.IO.IOException)
            {
            }
            if (!short.TryParse(System.Text.Encoding.ASCII.GetString(id.ToArray()).Trim(), out var watchId))
            {
                client.Close(); // not a device
                return;
            }
            watchConnectEvent?.Invoke(watchId, client);
            watchFaceConnectEvent?.Invoke(watchId, new TCPComm(client));
        }
    }
}
