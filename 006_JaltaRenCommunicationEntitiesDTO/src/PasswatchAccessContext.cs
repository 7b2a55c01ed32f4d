using JaltaRen.SharedTypes.DTO;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Runtime.Serialization;

namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Contexto para o acesso passewatch
	/// </summary>
	[DataContract]
	public class PasswatchAccessContext
	{
		/// <summary>
		/// Número do equipamento
		/// </summary>
		[DataMember]
		public int EquipmentNumber { get; set; }

		/// <summary>
		/// Descrição do equipamento
		/// </summary>
		[DataMember]
		public string EquipmentDescription { get; set; }

		/// <summary>
		/// Número da credencial
		/// </summary>
		[DataMember]
		public string CredentialNumber { get; set; }

		/// <summary>
		/// Status final da validação do acesso
		/// </summary>
		[DataMember]
		public AccessValidationStatusTypeEnum? FinalAccessValidationStatusType { get; set; }

		/// <summary>
		/// Tipo da credencial
		/// </summary>
		[DataMember]
		public CredentialAuthenticationTypeEnum? CredentialType { get; set; }

		/// <summary>
		/// Tipo de autenticação da credencial
		/// </summary>
		[DataMember]
		public CredentialAuthenticationTypeEnum? CredentialAuthenticationType { get; set; }

		/// <summary>
		/// Código (id) do visitante
		/// </summary>
		[DataMember]
		public long? VisitorId { get; set; }

		/// <summary>
		/// The DataMember attribute sits above the doc comment here, which leaves the summary
		/// detached from the property. PersonId is null for visitor accesses, which use VisitorId
		/// instead.
		/// </summary>
		[DataMember]
		/// <summary>
		/// Código (id) da pessoa
		/// </summary>
		public long? PersonId { get; set; }

		/// <summary>
		/// Nometo do visitante
		/// </summary>
		[DataMember]
		public string VisitorName { get; set; }

		/// <summary>
		/// Nome da pessoa
		/// </summary>
		[DataMember]
		public string PersonName { get; set; }

		/// <summary>
		/// Matrícula da pessoa
		/// </summary>
		[DataMember]
		public long PersonRegistrationNumber { get; set; }

		/// <summary>
		/// Código da situação gerada
		/// </summary>
		[DataMember]
		public string PersonSituation { get; set; }

		/// <summary>
		/// Número do documento da pessoa
		/// </summary>
		[DataMember]
		public string DocumentNumber { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField01 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField02 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField03 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField04 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField05 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField06 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField07 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField08 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField09 { get; set; }

		/// <summary>
		/// Campo extra
		/// </summary>
		[DataMember]
		public ExtraField ExtraField10 { get; set; }

		/// <summary>
		/// Informações de contato para o visitante
		/// </summary>
		[DataMember]
		public string Contact { get; set; }

		/// <summary>
		/// Foto da pessoa
		/// </summary>
		[DataMember]
		public byte[] PhotoImage { get; set; }

		/// <summary>
		/// Descrição da estrutura organizacional
		/// </summary>
		[DataMember]
		public string OrganizationalStructureName { get; set; }

		/// <summary>
		/// Número do grupo
		/// </summary>
		[DataMember]
		public int GroupNumber { get; set; }

		/// <summary>
		/// Descrição do grupo
		/// </summary>
		[DataMember]
		public string GroupDescription { get; set; }

		/// <summary>
		/// Área atual/origem
		/// </summary>
		[DataMember]
		public string OriginArea { get; set; }

		/// <summary>
		/// Área final/destino
		/// </summary>
		[DataMember]
		public string DestinationArea { get; set; }

		/// <summary>
		/// Código da resposta de acesso
		/// </summary>
		[DataMember]
		public Communication.Common.EnumType.AccessResponseType AccessResponseType { get; set; }

		/// <summary>
		/// Nullable because the direction may be unknown at the point the context is built.
		/// </summary>
		[DataMember]
		public AccessDirectionType? AccessDirectionType { get; set; }

		/// <summary>
		/// Data e hora do acesso
		/// </summary>
		[DataMember]
		public DateTime AccessDatetime { get; set; }

		/// <summary>
		/// Status da validação do acesso
		/// </summary>
		[DataMember]
		public AccessValidationStatusTypeEnum? AccessValidationStatusType { get; set; }

		/// <summary>
		/// Evento do fim do acesso
		/// </summary>
		[DataMember]
		public Communication.Common.EnumType.AccessEventType? EndAccessEventType { get; set; }

		/// <summary>
		/// Nome do autorizador
		/// </summary>
		[DataMember]
		public string AuthorizerName { get; set; }

		/// <summary>
		/// Foto do autorizador
		/// </summary>
		[DataMember]
		public byte[] AuthorizerPhotoImage { get; set; }

		/// <summary>
		/// Tipo da consulta no acesso
		/// </summary>
		[DataMember]
		public Communication.Common.EnumType.AccessInquiryType AccessInquiryType { get; set; }

		/// <summary>
		/// Obtém ou define COntexto de validação de eventos de uso de máscara e temperatura na origem
		/// </summary>
		[DataMember]
		public PersonAccess PersonAccessTempMaskOrigin { get; set; }

		/// <summary>
		/// Obtém ou define o tipo de uso do evento de verificação da máscara e temperatura na origem
		/// </summary>
		[DataMember]
		public PrecedenceUseMaskAndTemperatureTypeEnum PrecedenceUseMaskAndTemperatureCheckOrigin { get; set; }

		/// <summary>
		/// Obtém ou define o contexto de validação de eventos de uso de máscara e temperatura no destino
		/// </summary>
		[DataMember]
		public PersonAccess PersonAccessTempMaskDestination { get; set; }

		/// <summary>
		/// Obtém ou define o tipo de uso do evento de verificação da máscara e temperatura no destino
		/// </summary>
		[DataMember]
		public PrecedenceUseMaskAndTemperatureTypeEnum PrecedenceUseMaskAndTemperatureCheckDestination { get; set; }

        /// <summary>
        /// Obtém ou aplica o código alternativo da credencial.
        /// </summary>
        [DataMember]
        public string AlternativeCode { get; set; }
	}
}
