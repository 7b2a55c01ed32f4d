using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using JaltaRen.Communication.Entities.DTO;
using JaltaRen.SharedTypes.Enums;
using SecurityRep;
using Xunit;

namespace Communication.Tests
{
    public class RepRecordTests
    {
        [Fact]
        public void PisRecordFieldsAreSlicedAtTheirOffsets()
        {
            // NSR(9) type(1) ddMMyyyyHHmm(12) PIS(12) serial number
            var log = new MarkingRepLog { DocumentType = DocumentValidationTypeEnum.PIS, MarkingRecord = Encrypt("000000123" + "3" + "131220262155" + "012345678901" + "00004004330012345") };

            Assert.Equal("000000123", log.DecryptedNSR);
            Assert.Equal(new DateTime(2026, 12, 13, 21, 55, 0), log.DecryptedDate);
            Assert.Equal("012345678901", log.DecryptedDocumentNumber);
            Assert.Equal("00004004330012345", log.DecryptedSerialNumber);
            Assert.Equal(string.Empty, log.DecryptedTimeZoneGMT);
        }

        [Fact]
        public void CpfRecordUsesTheRepCLayout()
        {
            // NSR(9) type(1) yyyy-MM-ddTHH:mm:ss(19) GMT(5) CPF(12) CRC(4) serial number
            var log = new MarkingRepLog { DocumentType = DocumentValidationTypeEnum.CPF, MarkingRecord = Encrypt("000000124" + "7" + "2026-12-13T21:56:30" + "-0300" + "012345678909" + "A1B2" + "REPC0001") };

            Assert.Equal(new DateTime(2026, 12, 13, 21, 56, 30), log.DecryptedDate);
            Assert.Equal("-0300", log.DecryptedTimeZoneGMT);
            Assert.Equal("012345678909", log.DecryptedDocumentNumber);
        }

        /// <summary>Encrypts with the key and IV held by SecureAES itself, as the REP writes its records.</summary>
        private static string Encrypt(string text)
        {
            var aes = new SecureAES();
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var cipher = new AesCryptoServiceProvider())
            {
                cipher.Key = (byte[])typeof(SecureAES).GetField("_key", flags).GetValue(aes);
                cipher.IV = (byte[])typeof(SecureAES).GetField("_iv", flags).GetValue(aes);
                var data = Encoding.Unicode.GetBytes(text);
                return Convert.ToBase64String(cipher.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
            }
        }
    }
}
