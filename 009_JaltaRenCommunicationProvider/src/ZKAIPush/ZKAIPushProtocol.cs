using JaltaRen.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// Push (HTTP) protocol of the ZK access terminals: builds the command lines the server queues
    /// for a device ("C:{seq}:{command}", fetched by the device on /iclock/getrequest) and turns a
    /// device request into a keep-alive message.
    /// </summary>
    public class ZKAIPushProtocol : IHardwareProtocol
    {
        private CommunicationConfig _config;
        private string _remoteEndPoint;

        public ZKAIPushProtocol(CommunicationConfig config, string remoteEndPoint)
        {
            _config = config;
            _remoteEndPoint = remoteEndPoint;
        }

        /// <summary>
        /// Any device request carrying SN= decodes as a keep-alive of that serial number; anything
        /// else gives null.
        /// </summary>
        public BaseMessage DecodeMessage(string data)
        {
            var request = ZKAIPushRequestData.Parse(data);
            if (request == null || string.IsNullOrEmpty(request.SerialNumber))
                return null;

            var message = MessageFactory.Create(new KeepAliveData { SerialNumber = request.SerialNumber, RemoteEndPoint = _remoteEndPoint, Type = 1 });
            return message;
        }

        /// <summary>
        /// Every answer of the server to a push request is a plain "OK".
        /// </summary>
        public string EncodeMessage(BaseMessage message)
        {
            return new ZKAIPushResponseData("OK").ToString();
        }

        #region Commands

        private static string Cmd(int seq, string command)
        {
            return "C:" + seq + ":" + command;
        }

        private static string Fields(params object[] nameValues)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                if (i > 0) sb.Append('\t');
                sb.Append(nameValues[i]).Append('=').Append(nameValues[i + 1]);
            }
            return sb.ToString();
        }

        private static string DeleteCondition(string field, decimal pin, bool all)
        {
            return all ? "*" : field + "=" + pin;
        }

        /// <summary>
        /// Device time: seconds counted the way the terminal does, each month as 31 days and each
        /// year as 12 such months from 2000.
        /// </summary>
        public static long EncodeDateTime(DateTime date)
        {
            return ((date.Year - 2000) * 12L * 31 + (date.Month - 1) * 31 + date.Day - 1) * 86400L
                   + (date.Hour * 60 + date.Minute) * 60 + date.Second;
        }

        public static DateTime DecodeDateTime(long value)
        {
            int second = (int)(value % 60); value /= 60;
            int minute = (int)(value % 60); value /= 60;
            int hour = (int)(value % 24); value /= 24;
            int day = (int)(value % 31) + 1; value /= 31;
            int month = (int)(value % 12) + 1; value /= 12;
            return new DateTime((int)value + 2000, month, day, hour, minute, second);
        }

        public static string CmdDateTime(DateTime date, int seq)
        {
            return Cmd(seq, "SET OPTIONS DateTime=" + EncodeDateTime(date));
        }

        public static string CmdSendPerson(ZKAIPersonData person, int seq)
        {
            return Cmd(seq, "DATA UPDATE user " + Fields("CardNo", person.CardNumber, "Pin", person.Pin, "Password", person.PassWord,
                "Group", person.Group, "StartTime", person.StartTime, "EndTime", person.EndTime, "Name", person.Name, "Privilege", (int)person.Privilege));
        }

        public static string CmdExcludePerson(decimal pin, int seq)
        {
            return Cmd(seq, "DATA DELETE user Pin=" + pin);
        }

        public static string CmdExcludeAllPerson(int seq)
        {
            return Cmd(seq, "DATA DELETE user *");
        }

        public static string CmdUserAuthorize(int seq, decimal pin, int authorizeTimezoneId)
        {
            return Cmd(seq, "DATA UPDATE userauthorize " + Fields("Pin", pin, "AuthorizeTimezoneId", authorizeTimezoneId, "AuthorizeDoorId", 1));
        }

        public static string CmdDeleteUserAuthorize(int seq, decimal pin)
        {
            return Cmd(seq, "DATA DELETE userauthorize " + (pin == 0 ? "*" : "Pin=" + pin));
        }

        public static string CmdSendFaceData(ZKAIFaceData face, int seq)
        {
            return Cmd(seq, "DATA UPDATE biophoto " + Fields("PIN", face.Pin, "Type", face.Type, "Size", face.Size, "Content", face.Content, "Format", 0, "Url", ""));
        }

        public static string CmdRemoveFaceData(decimal pin, int seq, bool all)
        {
            return Cmd(seq, "DATA DELETE biophoto " + DeleteCondition("PIN", pin, all));
        }

        public static string CmdSendBiometricTemplateV10Data(ZKAIBiometricData bio, int seq)
        {
            return Cmd(seq, "DATA UPDATE templatev10 " + Fields("Pin", bio.Pin, "FingerID", bio.No, "Valid", bio.Valid ? 1 : 0, "Template", bio.Template));
        }

        public static string CmdRemoveTemplateV10Data(decimal pin, int seq, bool all)
        {
            return Cmd(seq, "DATA DELETE templatev10 " + DeleteCondition("Pin", pin, all));
        }

        /// <summary>
        /// One command line per template; the device runs them in order under one ID.
        /// </summary>
        public static string CmdSendBiometricDataCollect(BiometricDataCollect collect, int seq)
        {
            return string.Join("\n", collect.Select(bio => Cmd(seq, "DATA UPDATE biodata " + Fields("Pin", bio.Pin, "No", bio.No, "Index", bio.Index,
                "Valid", bio.Valid ? 1 : 0, "Duress", bio.Duress ? 1 : 0, "Type", bio.Type, "MajorVer", bio.MajorVerion, "MinorVer", bio.MinorVersion,
                "Format", bio.Format, "Tmp", bio.Template))));
        }

        public static string CmdRemoveBiometricData(decimal pin, int seq, bool all)
        {
            return Cmd(seq, "DATA DELETE biodata " + DeleteCondition("Pin", pin, all));
        }

        public static string CmdGetAllTemplatesV10(int seq)
        {
            return Cmd(seq, "DATA QUERY tablename=templatev10,fielddesc=*,filter=*");
        }

        public static string CmdGetAllFaces(int seq)
        {
            return Cmd(seq, "DATA QUERY tablename=biophoto,fielddesc=*,filter=*");
        }

        public static string CmdGetAllPalmTemplate(int seq)
        {
            return Cmd(seq, "DATA QUERY tablename=biodata,fielddesc=*,filter=Type=" + (int)BiopetricDataTypeEnum.Palm);
        }

        public static string CmdPersonCount(int seq, bool supervisor)
        {
            return Cmd(seq, "DATA COUNT user" + (supervisor ? " Privilege=" + (int)PrivilegeTypeEnum.SuperAdmin : ""));
        }

        public static string CmdBiometricCount(int seq)
        {
            return Cmd(seq, "DATA COUNT templatev10");
        }

        public static string CmdFaceCount(int seq)
        {
            return Cmd(seq, "DATA COUNT biophoto");
        }

        public static string CmdTransactionCount(int seq)
        {
            return Cmd(seq, "DATA COUNT transaction");
        }

        public static string CmdGetConfigs(int seq, ConfigTypeEnum configType)
        {
            var options = new List<string>();
            if (configType == ConfigTypeEnum.DeviceVersion || configType == ConfigTypeEnum.All)
                options.AddRange(new[] { "~SerialNumber", "FirmVer", "DateTime" });
            if (configType == ConfigTypeEnum.Network || configType == ConfigTypeEnum.All)
                options.AddRange(new[] { "IPAddress", "NetMask", "GATEIPAddress" });
            if (configType == ConfigTypeEnum.Capacity || configType == ConfigTypeEnum.All)
                options.AddRange(new[] { "~MaxUserCount", "~MaxBioPhotoCount" });
            if (configType == ConfigTypeEnum.AccessControl || configType == ConfigTypeEnum.All)
                options.AddRange(new[] { "LockOn", "VerifyStyles" });
            return Cmd(seq, "GET OPTIONS " + string.Join(",", options));
        }

        /// <summary>
        /// Each period of the day is packed as (begin HHMM) shl 16 | (end HHMM).
        /// </summary>
        public static string CmdSendTimeZonesData(int seq, TimeZoneData data)
        {
            var days = new[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat", "Hol1", "Hol2", "Hol3" };
            var values = new[] { data.Sunday, data.Monday, data.Tuesday, data.Wednesday, data.Thursday, data.Friday, data.Saturday, data.Holiday1, data.Holiday2, data.Holiday3 };
            var fields = new List<object> { "TimezoneId", data.Id };
            for (int i = 0; i < days.Length; i++)
            {
                var day = values[i] ?? new TimeZoneDay();
                fields.AddRange(new object[] { days[i] + "Time1", PackPeriod(day.TZ1Begin, day.TZ1End),
                                               days[i] + "Time2", PackPeriod(day.TZ2Begin, day.TZ2End),
                                               days[i] + "Time3", PackPeriod(day.TZ3Begin, day.TZ3End) });
            }
            return Cmd(seq, "DATA UPDATE timezone " + Fields(fields.ToArray()));
        }

        private static int PackPeriod(TimeSpan begin, TimeSpan end)
        {
            return ((begin.Hours * 100 + begin.Minutes) << 16) | (end.Hours * 100 + end.Minutes);
        }

        public static string CmdRemoveTimeZonesData(int seq, RemoveTimeZoneData data)
        {
            return Cmd(seq, "DATA DELETE timezone " + (data.ExcludeAll ? "*" : "TimezoneId=" + data.Id));
        }

        #endregion
    }
}
