/*
 * Holds one exceptional authorization record. It carries the authorization type, begin and end
 * dates, an optional group and area, an optional authentication time window and an optional
 * authentication type. Each property is paired with a named field through its Field attribute.
 */
using System;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class ExceptionalAuthorization : BaseEntity
    {
        [Field("CD_AUTORIZACAO_EXCEPCIONAL")]
        public int Id { get; set; }

        [Field("CD_TIPO_AUTORIZACAO")]
        public int AuthorizationTypeId { get; set; }

        [Field("FL_RESPEITA_GRUPO_AREA")]
        public bool UsesGroupAreaFromProfileRule { get; set; }

        [Field("DT_INICIO_AUTORIZACAO")]
        public DateTime AuthorizationBeginDate { get; set; }

        [Field("DT_FINAL_AUTORIZACAO")]
        public DateTime AuthorizationEndDate { get; set; }

        /// <summary>
        /// GroupId and AreaId are nullable, so a record may carry neither, while the two
        /// non-nullable authorization dates read as DateTime.MinValue when unset.
        /// </summary>
        [Field("CD_GRUPO")]
        public int? GroupId { get; set; }

        [Field("CD_AREA")]
        public int? AreaId { get; set; }

        [Field("HR_INICIO_AUTENTICACAO")]
        public DateTime? AuthenticationBeginTime { get; set; }

        [Field("HR_FINAL_AUTENTICACAO")]
        public DateTime? AuthenticationEndTime { get; set; }

        [Field("TP_AUTENTICACAO")]
        public AccessAuthenticationTypeEnum? AuthenticationType { get; set; }
    }
}
