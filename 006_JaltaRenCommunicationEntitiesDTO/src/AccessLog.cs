/*
 * Carries one access log entry as a flat set of properties. These cover the credential and
 * authentication type, the person or visitor and company, organizational structure, group, origin
 * and destination areas, and equipment. They also hold the event and inquiry outcome, request and
 * persistence times, vehicle data, mask and temperature readings, and ten free-text extra fields.
 * Every property except EquipmentOrganizationalStructureId carries a Field attribute giving the
 * name it pairs with. GenerateHash is the only behaviour: it derives a key from three properties
 * and returns it, leaving Hash for the caller to fill.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Globalization;

namespace JaltaRen.Communication.Entities.DTO
{
    public class AccessLog : BaseEntity
    {
        [Field("CD_LOG_ACESSO")]
        public long id { get; set; }
        [Field("NU_CREDENCIAL")]
        public decimal CredentialNumber { get; set; }
        [Field("TP_AUTENTICACAO")]
        public CredentialAuthenticationTypeEnum? AuthenticationType { get; set; }
        [Field("NU_MATRICULA")]
        public long? RegistrationNumber { get; set; }
        [Field("NM_PESSOA")]
        public string PersonName { get; set; }
        [Field("CD_VISITANTE")]
        public long? VisitorId { get; set; }
        [Field("CD_VISITA")]
        public long VisitId { get; set; }
        [Field("NM_EMPRESA")]
        public string VisitorCompany { get; set; }
        [Field("CD_GRUPO_PESSOA")]
        public int? PersonGroupId { get; set; }
        [Field("CD_ESTRUTURA")]
        public long? OrganizationalStructureId { get; set; }
        [Field("NM_ESTRUTURA")]
        public string OrganizationalStructureName { get; set; }
        /// <summary>
        /// This is the only property in the class without a Field attribute, so it has no field
        /// name to pair with; it starts as null, and code that needs it must set it directly.
        /// </summary>
        public long? EquipmentOrganizationalStructureId { get; set; }
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }
        [Field("DS_GRUPO")]
        public string GroupDescription { get; set; }
        [Field("CD_AREA_ORIGEM")]
        public int OriginAreaId { get; set; }
        [Field("DS_AREA_ORIGEM")]
        public string OriginAreaDescription { get; set; }
        [Field("CD_AREA_DESTINO")]
        public int DestinationAreaId { get; set; }
        [Field("DS_AREA_DESTINO")]
        public string DestinationAreaDescription { get; set; }
        [Field("DS_EQUIPAMENTO")]
        public string EquipmentDescription { get; set; }
        [Field("CD_EQUIPAMENTO")]
        public int EquipmentId { get; set; }
        [Field("NU_EQUIPAMENTO")]
        public int EquipmentNumber { get; set; }
        [Field("NU_FUNCAO")]
        public int FunctionNumber { get; set; }
        [Field("TP_EVENTO")]
        public AccessValidationStatusTypeEnum? EventType { get; set; }
        [Field("TP_SENTIDO_CONSULTA")]
        public AccessDirectionType? DirectionType { get; set; }
        [Field("TP_CONSULTA")]
        public AccessInquiryType? AccessInquiryType { get; set; }
        /// <summary>
        /// DateAndTime is the request time that feeds GenerateHash; the separate integer Date and
        /// Hour fields are not read by any code here.
        /// </summary>
        [Field("DT_REQUISICAO")]
        public DateTime DateAndTime { get; set; }
        [Field("NU_DATA_REQUISICAO")]
        public int Date { get; set; }
        [Field("NU_HORA_REQUISICAO")]
        public int Hour { get; set; }
        [Field("CD_TIPO_CREDENCIAL")]
        public int? CredentialTypeId { get; set; }
        [Field("NU_PIS")]
        public string PIS { get; set; }
        [Field("TX_CAMPO01")]
        public string ExtraField01 { get; set; }
        [Field("TX_CAMPO02")]
        public string ExtraField02 { get; set; }
        [Field("TX_CAMPO03")]
        public string ExtraField03 { get; set; }
        [Field("TX_CAMPO04")]
        public string ExtraField04 { get; set; }
        [Field("TX_CAMPO05")]
        public string ExtraField05 { get; set; }
        [Field("TX_CAMPO06")]
        public string ExtraField06 { get; set; }
        [Field("TX_CAMPO07")]
        public string ExtraField07 { get; set; }
        [Field("TX_CAMPO08")]
        public string ExtraField08 { get; set; }
        [Field("TX_CAMPO09")]
        public string ExtraField09 { get; set; }
        [Field("TX_CAMPO10")]
        public string ExtraField10 { get; set; }
        [Field("TP_EQUIP_VINCULADO_ENTRADA")]
        public int? EquipLinkedEntrance { get; set; }
        [Field("TP_EQUIP_VINCULADO_SAIDA")]
        public int? EquipLinkedExit { get; set; }
        [Field("DS_NSR")]
        public string NSR { get; set; }
        [Field("DS_SITUACAO_MULTIPLA")]
        public string DescriptionMultipleSituation { get; set; }
        [Field("NU_MATRICULA_AUTORIZADOR")]
        public long? AuthorizerRegistrationNumber { get; set; }
        [Field("NM_PESSOA_AUTORIZADOR")]
        public string AuthorizerName { get; set; }
        [Field("NU_DOCUMENTO")]
        public string DocumentNumber { get; set; }
        [Field("DT_PERSISTENCIA")]
        public DateTime PersistDatetime { get; set; }
        [Field("BN_FOTO_VEICULO")]
        public byte[] VehiclePhoto { get; set; }
        [Field("NU_PLACA")]
        public string VehiclePlate { get; set; }
        [Field("DS_CODIGO_ALTERNATIVO")]
        public string AlternativeCode { get; set; }
        [Field("FL_COM_MASCARA")]
        public bool UsedMask { get; set; }
        [Field("VL_TEMPERATURA")]
        public decimal? Temperature { get; set; }
        /// <summary>
        /// GenerateHash does not write here, so store its return value in this property if the
        /// entry should carry its key.
        /// </summary>
        [Field("TX_HASH")]
        public string Hash { get; set; }
        [Field("NU_TAG")]
        public string TagNumber { get; set; }
        /// <summary>
        /// Example: EquipmentNumber 7 and CredentialNumber 1234 give "71234" followed by the
        /// invariant date-time text in month/day/year hours:minutes:seconds form, and that string
        /// goes to Functions.GetHash. No separator is placed between the parts, and the invariant
        /// format drops fractions of a second, so two requests in the same second with the same
        /// equipment and credential give the same input. Only the date-time uses the invariant
        /// culture; the decimal credential number is formatted with the current culture.
        /// </summary>
        public string GenerateHash() => Functions.GetHash(string.Format("{0}{1}{2}", this.EquipmentNumber, this.CredentialNumber, this.DateAndTime.ToString(CultureInfo.InvariantCulture)));
    }
}
