/*
 * One entry of a message set as a data contract, holding the set id, the item type as an enum and
 * its text. All three are DataMember and paired with named fields.
 */
using JaltaRen.SharedTypes.Enums;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
    [DataContract]
    public class SystemMessage : BaseEntity
    {
       

        [DataMember]
        [Field("CD_CONJUNTO_MENSAGENS")]
        public int MessageSetId { get; set; }

        [DataMember]
        [Field("NU_MENSAGEM")]
        public MessageItemTypeEnum MessageItemType { get; set; }

        [DataMember]
        [Field("NM_MENSAGEM")]
        public string Description { get; set; }
    }
}
