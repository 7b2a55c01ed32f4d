/*
 * Stateless conversions between the protocol's character strings, bytes, packed BCD and hex text,
 * plus an XOR checksum and a cursor-based field reader. Each char in these strings stands for one
 * byte, so ConvertStringToByte and ConvertByteToString map char code n to byte n and back.
 */
using JaltaRen.Communication.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    public class Util
    {
        public static string ConvertStringToBCD(string data)
        {
            var sb = new StringBuilder();

            // Odd-length input gets a trailing 0, then each digit pair is packed into one char
            // from the two low nibbles. "1234" gives chars 0x12 and 0x34; "123" becomes "1230" and
            // gives 0x12 and 0x30.
            if (data.Length % 2 != 0)
                data += "0";

            for (int i = 0; i < data.Length; i += 2)
                sb.Append((char)((data[i] & 0x0F) * 16 + (data[i + 1] & 0x0F)));

            return sb.ToString();
        }

        public static string ConvertBCDToString(string data)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < data.Length; i++)
            {
                // Each char yields its high nibble, then its low nibble, as a digit. OR with '0'
                // (0x30) gives '0' to '9' for nibbles 0 to 9, so 0x12 becomes "12".
                sb.Append((char)((data[i] / 16) | '0'));
                sb.Append((char)((data[i] % 16) | '0'));
            }

            return sb.ToString();
        }

        public static byte[] ConvertStringToByte(string data)
        {
            // Convert.ToByte throws OverflowException for any char above 255.
            return Array.ConvertAll<char, byte>(data.ToCharArray(), delegate (char p) { return Convert.ToByte(p); });
        }

        public static string ConvertByteToString(byte[] data, int index, int count)
        {
            var buffer = new byte[count];
            Buffer.BlockCopy(data, index, buffer, 0, count);
            return new string(Array.ConvertAll<byte, char>(buffer, delegate (byte p) { return Convert.ToChar(p); }));
        }

        public static char ConvertStringToBit(string data)
        {
            // Input is cut to its first 8 chars or left-padded with '0' to 8. The char at index 0
            // becomes bit 7, and any char other than '0' counts as 1: "101" becomes "00000101" and
            // char 5.
            if (data.Length > 8)
                data = data.Substring(0, 8);
            else if (data.Length < 8)
                data = data.PadLeft(8, '0');

            int num = 0;
            int bit = 0;

            for (int i = data.Length - 1; i >= 0; i--)
            {
                bit = (data[i] == '0' ? 0 : 1);
                num += bit << (7 - i);
            }

            return (char)num;
        }

        public static string ConvertStringToHexa(string data)
        {
            byte[] bytes = ConvertStringToByte(data);

            var sb = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
                sb.Append(bytes[i].ToString("X2"));

            return sb.ToString();
        }

        public static string ConvertStringToHexaByte(string data)
        {
            var buffer = new List<byte>();

            // Left-pads to 12 digits and keeps the first 12, then parses six hex pairs into six
            // chars. "1A2B" becomes "000000001A2B" and gives 00 00 00 00 1A 2B; non-hex text
            // throws FormatException.
            data = data.PadLeft(12, char.Parse("0")).Substring(0, 12);
            for (int i = 0; i < 12; i += 2)
            {
                var toByte = (byte)Int32.Parse(data.Substring(i, 2), NumberStyles.HexNumber);
                buffer.Add(toByte);
            }

            return new string(Array.ConvertAll<byte, char>(buffer.ToArray(), delegate (byte p) { return Convert.ToChar(p); }));
        }

        public static string ConvertIpOctectToString(string data)
        {
            // Decimal octet text becomes the char with that code; for example, "192" gives char
            // 192.
            return ((char)Convert.ToInt32(data)).ToString();
        }

        public static string ConvertMACAddressToHexa(string data)
        {
            var sb = new StringBuilder();

            data = data.ToUpper();
            if (data.Length % 2 != 0)
                data += "0";

            for (int i = 0; i < data.Length; i += 2)
            {
                int firstNibble = 0;
                int secondNibble = 0;

                // For 'A' to 'F', subtracting 7 moves the code to 0x3A-0x3F, whose low nibble is
                // 10-15. Digits use their low nibble directly, so "0A1B" gives chars 0x0A and
                // 0x1B.
                if ("ABCDEF".IndexOf(data[i]) > -1)
                    firstNibble = ((data[i] - 7) & 0x0F) << 4;
                else
                    firstNibble = (data[i] & 0x0F) << 4;

                if ("ABCDEF".IndexOf(data[i + 1]) > -1)
                    secondNibble = (data[i + 1] - 7) & 0x0F;
                else
                    secondNibble = data[i + 1] & 0x0F;

                sb.Append((char)(firstNibble + secondNibble));
            }

            return sb.ToString();
        }

        public static void SetCulture()
        {
            // Affects only the calling thread; useUserOverride false ignores the user's
            // customizations of that culture.
            CultureInfo culture = new CultureInfo(ConfigHelper.Culture, false);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        public static char CalculateChecksum(string data)
        {
            int sum = 0;

            // XOR of every char code: "AB" gives 0x41 ^ 0x42 = 0x03, and empty input gives char 0.
            for (int i = 0; i < data.Length; i++)
                sum ^= data[i];

            return (char)sum;
        }

        /// <summary>
        /// Parses the digitsQtd chars at currentIndex and moves the index past them, so consecutive
        /// calls walk fixed-width fields. For "0121" from index 0, Read&lt;int&gt; with 2 gives 1
        /// and index 2; then Read&lt;bool&gt; with 1 reads "2" and gives true and index 3. A field
        /// past the end throws and leaves the index unchanged.
        /// </summary>
        public static T Read<T>(string data, int digitsQtd, ref int currentIndex)
        {
            T value;

            if (typeof(T).IsEnum)
            {
                value = (T)Enum.ToObject(typeof(T), Convert.ToInt64(data.Substring(currentIndex, digitsQtd)));

            }
            else if (typeof(T) == typeof(bool))
            {
                // Only the exact text "0" is false.
                value = (T)((object)((data.Substring(currentIndex, digitsQtd) == "0" ? 0 : 1) == 0 ? false : true));
            }
            else
            {
                // Convert.ChangeType uses the current thread's culture, which SetCulture controls.
                value = (T)Convert.ChangeType(data.Substring(currentIndex, digitsQtd), typeof(T));
            }

            currentIndex = currentIndex + digitsQtd;

            return value;
        }
    }
}
