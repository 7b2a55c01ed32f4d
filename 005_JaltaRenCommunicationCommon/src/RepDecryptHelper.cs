/*
 * Decrypts REP record strings through one shared AES helper and cuts fields out of the plain text
 * at fixed character offsets. The AES key is applied in the private constructor, so callers reach
 * the methods through Instance, which creates the single object on first access. Each extraction
 * method decrypts the whole input again and takes a Substring of it. If the plain text is shorter
 * than a field's end, the call throws ArgumentOutOfRangeException.
 */
using System;
using System.Globalization;

namespace JaltaRen.Communication.Common
{
    public class RepDecryptHelper
    {
        private const int NSR_LENGTH = 9;
        private const int DATE_REP_LENGTH = 12;
        private const int PIS_LENGTH = 12;
        private const int DATE_REP_C_LENGTH = 19;
        private const int CPF_LENGTH = 12;
        private const int CRC16_LENGTH = 4;
        private const int TIMEZONE_GMT_LENGTH = 5;

        private const string SECURE_REP_AES_KEY = "<SECURE_REP_AES_KEY>";
        private static SecurityRep.SecureAES secureAES = new SecurityRep.SecureAES();
        private static RepDecryptHelper instance ;

        private RepDecryptHelper()
        {
            // The key is set once here, on the static helper that every later call shares.
            secureAES.setChave(SECURE_REP_AES_KEY);
        }

        public static RepDecryptHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RepDecryptHelper();
                }
                return instance;
            }
        }

        public string Decrypt(string encryptedText) {  return secureAES.Descriptografar(encryptedText); }

        public string DecryptedNSR(string encryptedText)
        {
            string decryptedText = secureAES.Descriptografar(encryptedText);
            return decryptedText.Substring(0, NSR_LENGTH);
        }

        public DateTime DecryptedDate(string encryptedText)
        {
            // The date starts at 10, one character after the 9-character NSR, so "ddMMyyyyHHmm"
            // covers characters 10 to 21; ParseExact throws FormatException if they don't match.
            const int INDEX_NSR_LENGTH = NSR_LENGTH + 1;
            string decryptedText = secureAES.Descriptografar(encryptedText);
            return DateTime.ParseExact(decryptedText.Substring(INDEX_NSR_LENGTH, DATE_REP_LENGTH), "ddMMyyyyHHmm", System.Globalization.CultureInfo.InvariantCulture);
        }

        public DateTime DecryptedDateForREPC(string encryptedText)
        {
            const int INDEX_NSR_LENGTH = NSR_LENGTH + 1;
            string decryptedText = secureAES.Descriptografar(encryptedText);
            // Same start at 10, but this form takes 19 characters, 10 to 28, in a dashed ISO-style
            // layout where T is a literal.
            return DateTime.ParseExact(decryptedText.Substring(INDEX_NSR_LENGTH, DATE_REP_C_LENGTH), "yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
        }

        public string DecryptedCPF(string encryptedText)
        {
            // 9 + 12 + 12 + 1 = 34, so CPF covers characters 34 to 45, the same start that
            // DecryptedSerialNumber uses.
            const int INDEX_PIS_LENGTH = NSR_LENGTH + DATE_REP_LENGTH + PIS_LENGTH + 1;
            string decryptedText = secureAES.Descriptografar(encryptedText);
            return decryptedText.Substring(INDEX_PIS_LENGTH, CPF_LENGTH);
        }

        public string DecryptedPIS(string encryptedText)
        {
            string decryptedText = secureAES.Descriptografar(encryptedText);
            // 9 + 12 + 1 = 22, so PIS covers characters 22 to 33.
            const int INDEX_SERIALNUMBER_LENGTH = NSR_LENGTH + DATE_REP_LENGTH + 1;
            return decryptedText.Substring(INDEX_SERIALNUMBER_LENGTH, PIS_LENGTH);
        }

        public string DecryptedSerialNumber(string encryptedText)
        {
            string decryptedText = secureAES.Descriptografar(encryptedText);
            const int INDEX_SERIALNUMBER_LENGTH = NSR_LENGTH + DATE_REP_LENGTH + PIS_LENGTH + 1;
            // Returns everything from 34 to the end; a plain text of exactly 34 characters gives
            // an empty string.
            decryptedText = decryptedText.Substring(INDEX_SERIALNUMBER_LENGTH, decryptedText.Length - INDEX_SERIALNUMBER_LENGTH);
            return decryptedText;
        }

        public string DecryptedTimeZoneGMT(string encryptedText)
        {
            string decryptedText = secureAES.Descriptografar(encryptedText);
            // 9 + 12 + 8 = 29, so the five characters 29 to 33 are returned.
            int INDEX_TIMEZONEGMT_LENGTH = NSR_LENGTH + PIS_LENGTH + 8;
            return decryptedText.Substring(INDEX_TIMEZONEGMT_LENGTH, TIMEZONE_GMT_LENGTH);
        }

        public string DecryptedSerialNumberForREPC(string encryptedText)
        {
            string decryptedText = secureAES.Descriptografar(encryptedText);
            // 9 + 19 + 22 = 50; the rest of the text from 50 onward is returned.
            const int INDEX_SERIALNUMBER_LENGTH = NSR_LENGTH + DATE_REP_C_LENGTH + 22;
            decryptedText = decryptedText.Substring(INDEX_SERIALNUMBER_LENGTH, decryptedText.Length - INDEX_SERIALNUMBER_LENGTH);
            return decryptedText;
        }
    }
}
