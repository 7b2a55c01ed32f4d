/*
 * Holds one door's configuration for sending and maps a stored integer to a verify mode.
 */
namespace JaltaRen.Communication.Messages
{
    // <summary>
    // Classe do tipo SetDoorConfigData que herda IMessageData
    // </summary>
    public class SetDoorConfigData : IMessageData
    {
        public short DoorNumber { get; set; }
        public string ForcePassWord { get; set; }
        public string SupperPassWord { get; set; }
        public bool CloseAndLock { get; set; }
        public DoorSensorTypeEnum DoorSensorType { get; set; }
        /// <summary>
        /// Driver and detector times are bytes, so the type limits each one to 0–255.
        /// </summary>
        public byte DriverTime { get; set; }
        public byte DetectorTime { get; set; }
        public VerifyModeTypeEnum VerifyMode { get; set; }
        public bool MultiCardOpenDoor { get; set; }
        public bool FirtCardOpenDoor { get; set; }
        public int PeriodNumber { get; set; }
        public bool KeepOpenTimeZone { get; set; }
        public int PunchInterTime { get; set; }

        /// <summary>
        /// Maps 0 to 6 to the verify modes in the order listed. Null and every other value fall
        /// back to CardOrFingerprint, the same result as 2. For example, 3 gives CardAndFingerprint
        /// and 9 gives CardOrFingerprint.
        /// </summary>
        public VerifyModeTypeEnum GetDbVerifyMode(int? dbData)
        {
            if (!dbData.HasValue)
            {
                return VerifyModeTypeEnum.CardOrFingerprint;
            }

            switch (dbData.Value)
            {
                case 0:
                    return VerifyModeTypeEnum.Fingerprint;
                case 1:
                    return VerifyModeTypeEnum.Card;
                case 2:
                    return VerifyModeTypeEnum.CardOrFingerprint;
                case 3:
                    return VerifyModeTypeEnum.CardAndFingerprint;
                case 4:
                    return VerifyModeTypeEnum.CardAndPassword;
                case 5:
                    return VerifyModeTypeEnum.CardOrPassword;
                case 6:
                    return VerifyModeTypeEnum.Password;
                default:
                    return VerifyModeTypeEnum.CardOrFingerprint;
            }
        }
    }
}
