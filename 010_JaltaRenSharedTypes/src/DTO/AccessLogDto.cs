using JaltaRen.SharedTypes.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Read-only record of one access event. It carries no validation attributes, so every field is
    /// taken as delivered. CredentialNumber is a decimal because credential numbers may exceed the
    /// long range. Temperature and WithMask are plain values, so a missing reading cannot be told
    /// apart from zero or false.
    /// </summary>
    public class AccessLogDto
    {
        /// <summary>
        /// Acesso id
        /// </summary>
        [Key]
        public long Id { get; set; }

        /// <summary>
        /// Credencial
        /// </summary>
        public decimal CredentialNumber { get; set; }

        /// <summary>
        /// Identificação(Nome) do usuário
        /// </summary>
        public string PersonName { get; set; }
        
        /// <summary>
        /// Número do usuário associado à credencial
        /// </summary>
        public string PersonRegistrationNumber { get; set; }

        /// <summary>
        /// Status que definiu se o acesso foi concedido ou não.
        /// </summary>
        [EnumDataType(typeof(AccessValidationStatusTypeEnum))]
        public AccessValidationStatusTypeEnum AccessValidationStatus { get; set; }

        /// <summary>
        /// Data do acesso
        /// </summary>
        [DataType(DataType.DateTime)]
        public DateTime AccessDateTime { get; set; }

        /// <summary>
        /// Número do equipamento associado ao acesso
        /// </summary>
        public string EquipmentNumber { get; set; }

        /// <summary>
        /// Número da função
        /// </summary>
        public string FunctionNumber { get; set; }

        /// <summary>
        /// Número do PIS da pessoa
        /// </summary>
        public string PISNumber { get; set; }

        /// <summary>
        /// Tipo de acesso
        /// </summary>
        public string AccessType { get; set; }

        /// <summary>
        /// Estrutura organizacional associada ao acesso
        /// </summary>
        public long OrganizationalStructureId { get; set; }

        /// <summary>
        /// Número serial do equipamento
        /// </summary>
        public string RepSerial { get; set; }

        /// <summary>
        /// Indica se a pessoa usava máscara
        /// </summary>
        public bool WithMask { get; set; }

        /// <summary>
        /// Temperatura da pessoa
        /// </summary>
        public decimal Temperature { get; set; }

        /// <summary>
        /// Imagem do veículo
        /// </summary>
        public byte[] PhotoVehicle { get; set; }
    }
}
