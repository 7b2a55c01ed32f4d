using System.Globalization;
using System.Text;
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Common
{
    /// <summary>
    /// Text helpers for the messages sent to the equipment displays.
    /// </summary>
    public static class StringUtil
    {
        /// <summary>
        /// Removes the accents (diacritics) so the text fits the equipment's character set.
        /// </summary>
        public static string RemoveAccents(this string text)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            var sb = new StringBuilder();
            foreach (char c in text.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    sb.Append(c);
            }
            return sb.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Gives the text exactly the display length: longer text is cut, shorter text is filled
        /// with paddingChar on the given side.
        /// </summary>
        public static string FormattingMessageToDisplay(this string message, int length, char paddingChar, PadSideType padSide = PadSideType.Right)
        {
            message = message ?? string.Empty;

            if (message.Length > length)
                return message.Substring(0, length);

            return padSide == PadSideType.Left ? message.PadLeft(length, paddingChar) : message.PadRight(length, paddingChar);
        }
    }
}
