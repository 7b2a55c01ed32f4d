using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace JaltaRen.Communication.Common
{
    /// <summary>
    /// General helpers shared by the communication parts.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Turns each protocol code into its text form with the given number of digits, padded
        /// with leading zeros (2 with length 2 gives "02").
        /// </summary>
        public static Dictionary<T, string> ConvertIntToString<T>(this Dictionary<T, int> values, int length)
        {
            return values.ToDictionary(p => p.Key, p => p.Value.ToString().PadLeft(length, '0'));
        }

        /// <summary>
        /// SHA-256 of the UTF-8 text, as upper-case hexadecimal.
        /// </summary>
        public static string GetHash(string text)
        {
            using (var sha = SHA256.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("X2"));
                return sb.ToString();
            }
        }
    }
}
