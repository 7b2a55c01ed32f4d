using System;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using SecurityRep;
using Xunit;

namespace SecurityRep.Tests
{
    public class SecureAESTests
    {
        [Theory]
        [InlineData(null, "1", "Chave não informada.")]
        [InlineData("x", "", "Registro não informado.")]
        [InlineData("chave-errada", "1", "Chave inválida, entre em contato com o fornecedor deste componente.")]
        public void CriptografarRefusesWithoutTheLicensedKey(string chave, string registro, string mensagem)
        {
            var aes = new SecureAES();
            if (chave != null) aes.setChave(chave);
            var ex = Assert.Throws<Exception>(() => aes.Criptografar(registro));
            Assert.Equal(mensagem, ex.Message);
        }

        [Fact]
        public void ConvertPisToCripChecksTheLength()
        {
            var aes = new SecureAES();
            Assert.Equal("PIS deve ser formatado com 12 digitos.", Assert.Throws<Exception>(() => aes.ConvertPisToCrip("123")).Message);
            Assert.Equal(32, Convert.FromBase64String(aes.ConvertPisToCrip("123456789012")).Length);
        }

        [Fact]
        public void ConvertDateToTicksGivesTheTicks()
        {
            Assert.Equal(new DateTime(2020, 1, 2).Ticks.ToString(), new SecureAES().ConvertDateToTicks(new DateTime(2020, 1, 2).ToString()));
        }

        [Fact]
        public void DescriptografarTurnsBackAValueMadeWithTheOwnKey()
        {
            var aes = new SecureAES();
            Assert.Equal("registro REP", aes.Descriptografar(Encrypt(aes, "registro REP")));
        }

        /// <summary>Encrypts with the key and IV held by SecureAES itself, as a licensed writer would.</summary>
        internal static string Encrypt(SecureAES aes, string text)
        {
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
