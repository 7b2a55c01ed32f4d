/*
 * Exposes AES encryption to COM clients through a late-bound interface. Criptografar runs only
 * after setChave has stored a value equal to the configured check string. It encrypts the text's
 * UTF-16 bytes with the class's fixed key and IV and returns Base64. Descriptografar reverses that
 * with the same key and IV, with no check string. ConvertPisToCrip encrypts a 12-character PIS
 * with a separate key and IV, and ConvertDateToTicks turns a date string into its tick count.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;

// Define namespace
namespace SecurityRep
{
    // The GUID attribute sets the CLSID for SecureAES. ClassInterface 
    // with None is specified because the class provides only a
    // default interface. 
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A6484DFB-BFA0-4454-9849-2795B4B23E3D")]
    [ProgId("SecureAES")]
    public class SecureAES : iSecureAES
    {
        // Variável para armazenar os vetores de inicialização e chaves que serão utilizadas na criptografia
        private  byte[] _iv = { 0x9a, 0xdb, 0x42, 0x48, 0xf3, 0x6e, 0x4e, 0x4b, 
            0xdc, 0x23, 0x14, 0x07, 0x0d, 0x80, 0xf9, 0x36 };

        private byte[] _key = new byte[32] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };


        // byte[0-15] = \x6a\x63\x9a\x31\x1e\xae\xc6\xa3\x2b\xf2\x76\x09\x13\xce\x48\x2b
        private byte[] _iv_pis = new byte[16] { 0x6a, 0x63, 0x9a, 0x31, 0x1e, 0xae, 0xc6, 0xa3,
            0x2b, 0xf2, 0x76, 0x09, 0x13, 0xce, 0x48, 0x2b };

        private byte[] _key_pis = new byte[32] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
            0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

        //Variável que será utilizada para inserir chave de criptografia
        private string chave = "";

        //Chave válida para prossegir com a criptografia
        private string _chave_ok = "{LICENSE-KEY-PLACEHOLDER}";


        /// <summary>
        /// Stores the value for later calls to Criptografar on this instance; it is not checked
        /// here, so a wrong value only fails when encrypting.
        /// </summary>
        public void setChave(string chave) {
            this.chave = chave;
        }


        public String Criptografar(string registro)
        {
            try
            {
                if (chave == null)
                {
                    throw new Exception("Chave não informada.");
                }
                if (chave.Equals(""))
                {
                    throw new Exception("Chave não informada.");
                }
                if (registro == null)
                {
                    throw new Exception("Registro não informado.");
                }
                if (registro.Equals(""))
                {
                    throw new Exception("Registro não informado.");
                }
                // Only an exact, case-sensitive match with the check string allows encryption; any
                // other non-empty value falls through to the error below.
                if (chave.Equals(_chave_ok))
                {                    
                    // With the provider's default CBC mode and PKCS7 padding and a fixed IV, the
                    // same text always yields the same Base64 output.
                    AesCryptoServiceProvider RijndaelCipher = new AesCryptoServiceProvider();

                    RijndaelCipher.Key = _key;
                    RijndaelCipher.IV = _iv;
                    ICryptoTransform cTransform = RijndaelCipher.CreateEncryptor();

                    // UTF-16 doubles the byte count before padding: "abc" becomes 6 bytes, is
                    // padded to one 16-byte block, and comes back as 24 Base64 characters.
                    byte[] regDec = cTransform.TransformFinalBlock(System.Text.Encoding.Unicode.GetBytes(registro), 0, System.Text.Encoding.Unicode.GetBytes(registro).Length);

                    return Convert.ToBase64String(regDec);                
                }
                else
                {
                    throw new Exception("Chave inválida, entre em contato com o fornecedor deste componente.");
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public String Descriptografar(string registro)
        {
            try
            {
                if (registro == null)
                {
                    throw new Exception("Registro não informado.");
                }
                if (registro.Equals(""))
                {
                    throw new Exception("Registro não informado.");
                }
                // Input that is not valid Base64 fails here. Text encrypted with a different key
                // or IV usually fails in TransformFinalBlock below when the padding is removed.
                byte[] rege = Convert.FromBase64String(registro);

                AesCryptoServiceProvider RijndaelCipher1 = new AesCryptoServiceProvider();

                RijndaelCipher1.Key = _key;
                RijndaelCipher1.IV = _iv;
                ICryptoTransform cTransform1 = RijndaelCipher1.CreateDecryptor();

                byte[] regDec = cTransform1.TransformFinalBlock(rege, 0, rege.Length);

                // Decodes as UTF-16 to mirror Criptografar. Base64 from ConvertPisToCrip would not
                // decode correctly here, because it uses the other key and IV.
                return System.Text.Encoding.Unicode.GetString(regDec);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        public String ConvertDateToTicks(String date)
        { 
            String ks;
            DateTime ds;
            try
            {
                // Parsing follows the current culture's date format. A null string yields
                // DateTime.MinValue, so the result is "0".
                ds = Convert.ToDateTime(date);
                // Ticks count 100-nanosecond intervals since midnight of 1 January of year 1,
                // written as a decimal string.
                ks = ds.Ticks.ToString();                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        
            return ks;
        }

        public String ConvertPisToCrip(String pis)
        {

            try
            {
                if (pis == null)
                {
                    throw new Exception("PIS não informado.");
                }
                if (pis.Equals(""))
                {
                    throw new Exception("PIS não informado.");
                }
                // Length counts characters, not digits, so any 12-character string is accepted.
                // Twelve characters give 24 UTF-16 bytes, which pad to 32 bytes and always give 44
                // Base64 characters.
                if (pis.Length != 12)
                {
                    throw new Exception("PIS deve ser formatado com 12 digitos.");
                }

                AesCryptoServiceProvider RijndaelCipher = new AesCryptoServiceProvider();

                // Uses its own key and IV pair, so PIS output never matches Criptografar output
                // for the same text.
                RijndaelCipher.Key = _key_pis;
                RijndaelCipher.IV = _iv_pis;
                ICryptoTransform cTransform = RijndaelCipher.CreateEncryptor();

                byte[] regDec = cTransform.TransformFinalBlock(System.Text.Encoding.Unicode.GetBytes(pis), 0, System.Text.Encoding.Unicode.GetBytes(pis).Length);

                return Convert.ToBase64String(regDec);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

    /// <summary>
    /// This GUID identifies the interface, separate from the class CLSID. IDispatch means clients
    /// bind by name or DispId at run time.
    /// </summary>
    [Guid("E56FCB6B-5DED-41d1-9615-C62BE81FC181")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface iSecureAES
    {
        /// <summary>
        /// COM clients may call by these DispIds, so renumbering them breaks existing callers. A
        /// new method needs a new, unused number.
        /// </summary>
        [DispId(1)]
        String Criptografar(string registro);

        [DispId(2)]
        String Descriptografar(string registro);

        [DispId(3)]
        String ConvertDateToTicks(String date);

        [DispId(4)]
        String ConvertPisToCrip(String pis);

        /// <summary>
        /// setChave must be called before Criptografar on the same instance, since each instance
        /// keeps its own stored value.
        /// </summary>
        [DispId(5)]
        void setChave(string chave);
        

    }
}
