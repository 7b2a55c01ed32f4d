/*
 * Holds InBio controller options and converts a stored anti-passback rule number into the byte
 * form kept in AntiPassBackRule.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetInBioConfigData que herda IMessageData
    /// </summary>
    public class SetInBioConfigData : IMessageData
    {
        public bool McuWatchdog { get; set; }
        public bool Door4ToDoor2 { get; set; }
        public short BackupTimeHour { get; set; }
        public bool ReanderTwoWay { get; set; }
        public byte AntiPassBackRule { get; set; }
        public byte InterLock { get; set; }

        /// <summary>
        /// Null gives 0. Values 0 to 6 pass through unchanged, 7 and 8 give 1 and 2, and 9 to 21
        /// each map to a fixed byte; anything else, negatives included, gives 0. For example, 4
        /// gives 4, 9 gives 64 and 22 gives 0.
        /// </summary>
        public byte GetDbAntiPassBackRule(int? dbValue)
        {
            if (!dbValue.HasValue)
            {
                return 0;
            }

            switch (dbValue.Value)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                    // The cast cannot lose data because only 0 to 6 reach it.
                    return (byte)dbValue.Value;
                // 7 and 8 repeat the results of 1 and 2, so the returned byte does not identify
                // which stored number produced it.
                case 7:
                    return 1;
                case 8:
                    return 2;
                case 9:
                    return 64;
                case 10:
                    return 128;
                case 11:
                    return 48;
                case 12:
                    return 80;
                case 13:
                    return 144;
                case 14:
                    return 96;
                case 15:
                    return 160;
                case 16:
                    return 192;
                case 17:
                    return 112;
                case 18:
                    return 176;
                case 19:
                    return 208;
                case 20:
                    return 224;
                case 21:
                    return 240;
                default:
                    return 0;
            }
        }
    }
}
