using JaltaRen.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Text;

namespace JaltaRen.Communication.Provider.ZKAIPush
{
    public class ZKAIVerifyStylesData 
    {
        public ZKAIVerifyStylesData()
        {
            
        }
        /// <summary>
        /// Parses the hex as a 64-bit value, left-pads its binary digits to 28 and reads them left
        /// to right, so bit index 0 is bit 27, matching the layout written by GetDataHex.
        /// </summary>
        public ZKAIVerifyStylesData(string dataHex)
        {
            string binary = Convert.ToString(Convert.ToInt64(dataHex, 16), 2).PadLeft(28, '0');

            // The padded mask has at least 28 binary digits, so this check always passes.
            if (binary.Length > 22)
            {
                VerifyStyles = new Dictionary<VerifyTypeEnum, bool>();
                for (int bitChange = 0; bitChange < binary.Length; bitChange++)
                {
                    VerifyStyles.Add((VerifyTypeEnum)bitChange, binary[bitChange] == '1' ? true : false);
                }
            }
        }

        public Dictionary<VerifyTypeEnum, bool> VerifyStyles { get; set; }

        /// <summary>
        /// Left-pads to whole bytes, then emits two lowercase hex digits per byte; for example,
        /// "101" becomes "00000101" and then "05".
        /// </summary>
        private string BinaryStringToHexString(string binary)
        {
            StringBuilder result = new StringBuilder(binary.Length / 8 + 1);

            int mod4Len = binary.Length % 8;
            if (mod4Len != 0)
            {
                // pad to length multiple of 8
                binary = binary.PadLeft(((binary.Length / 8) + 1) * 8, '0');
            }

            for (int i = 0; i < binary.Length; i += 8)
            {
                string eightBits = binary.Substring(i, 8);
                result.AppendFormat("{0:x2}", Convert.ToByte(eightBits, 2));
            }

            return result.ToString();
        }

        public string GetDataHex()
        {
            string binaryString = string.Empty;

            // Always writes 28 flags with index 0 first, so the output is four bytes, or eight hex
            // digits; keys 28 and above are dropped.
            for (int bitChange = 0; bitChange < 28; bitChange++)
            {
                if (this.VerifyStyles != null && this.VerifyStyles.ContainsKey((VerifyTypeEnum)bitChange) )
                {
                    binaryString += this.VerifyStyles[(VerifyTypeEnum)bitChange] ? "1" : "0";
                }
                else
                {
                    binaryString += "0";
                }
            }


            binaryString = BinaryStringToHexString(binaryString);

            return binaryString;
        }
    }
}
