/*
 * Pairs a MessageItemTypeEnum code with its text; the parameterless constructor leaves Text null
 * and Code at the enum's zero value.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Messages
{
    public class SystemMessageVO
    {
        public MessageItemTypeEnum Code { get; set; }
        public string Text { get; set; }
        public SystemMessageVO() { }

        public SystemMessageVO( MessageItemTypeEnum code, string text )
        {
            this.Code = code;
            this.Text = text;
        }
    }
}
