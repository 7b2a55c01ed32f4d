using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Entities.DTO;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider.SmartFace;
using JaltaRen.Communication.Provider.ZKAIPush;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Logger = JaltaRen.Communication.Logger;

namespace JaltaRen.Communication.Provider
{
	/// <summary>
	/// Class Services
	/// </summary>
	public class ZKAIPushCommunication : Communication
	{
		#region Fields

		private const Int32 MESSAGE_EMPTY_TIMEOUT = 10000;
		private int _deviceId;
		private readonly object _syncRequest = new object();
		private readonly object _syncConnectionStatus = new object();
		private IMessageData _currentMessageData;
		private System.Threading.Timer _requestTimer;
		private MessageType _currentRequestType;
		private int _requestCount;
		private CommunicationTypeEnum _networkType;
		private CommunicationConfig _config;
		private TcpClient _socketClient;
		private AccessDirectionType _accessDirectionType;
		private EquipmentOperationTypeEnum _equipmentOperationType;
		private int _timeoutCollects;
		private System.Threading.Timer _pollingTimer;
		private System.Threading.Timer _messageEmptyTimer;
		private ListType _currentListRequestType;
		private bool _listRequestResultCancelled;
		private EmptyData _emptyData;
		private HardwareContext _waitHardwareContext;
		private SetDateTimeDSTData _setDateTimeDSTData;
		private bool _waitCommand;

		/// <summary>
		/// Modo de funcionamento padrão para esta comunicação
		/// </summary>
		protected override EquipmentModeTypeEnum DefaultOperationMode => EquipmentModeTypeEnum.AuthorizeOffline;

		#endregion

		#region Construtor

		/// <summary>
		/// Construtor
		/// </summary>
		/// <param name="config"></param>
		public ZKAIPushCommunication(CommunicationConfig config)
		{
			this.CommunicationId = config.Id;
			this.OperationTimeout = config.OperationTimeout;
			this.HardwareContexts = new List<HardwareContext>();
			HardwareContext context = new HardwareContext();
			context.HardwareId = config.HardwareConfigs[0].Id;
			this._deviceId = config.HardwareConfigs[0].Id;
			this._accessDirectionType = config.HardwareConfigs[0].AccessDirectionHardwareType;
			this._timeoutCollects = config.HardwareConfigs[0].TimeoutCollect;
			this._equipmentOperationType = (config.HardwareConfigs[0].EquipmentOperationType == null ?
							EquipmentOperationTypeEnum.AccessControl : config.HardwareConfigs[0].EquipmentOperationType.Value);
			context.OperationMode = this.DefaultOperationMode;
			this._config = config;
			this.HardwareContexts.Add(context);
			this.IsConnected = false;
			this.IsCommunicating = false;
			this._networkType = config.NetworkType;

			if (config.NetworkType == CommunicationTypeEnum.TCP_IP_Server)
				this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.Start();
			else
				throw new NotImplementedException("Config NetworkType TCP_IP_Client not supported");

			this._messageEmptyTimer = new System.Threading.Timer(this.MessageEmptyTimerCallback, null, MESSAGE_EMPTY_TIMEOUT, MESSAGE_EMPTY_TIMEOUT);
			this._requestTimer = new System.Threading.Timer(this.RequestTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
		}

		#endregion

		#region Métodos Privados

		/// <summary>
		/// Retira as flags de comunicando e conectado
		/// </summary>
		private void ResetConnectionStatus()
		{
			this.IsCommunicating = false;
			this.ResetHardwareStatus();
			this.RaiseEventConnectionStatusChanged();
		}

		/// <summary>
		/// Altera as flags de comunicação com os hardwares
		/// </summary>
		private void SetConnectionStatus()
		{
			lock (this._syncConnectionStatus)
			{
				Util.SetCulture();
				if (this.IsConnected && !this.IsCommunicating)
				{
					this.IsCommunicating = true;
					this.RaiseEventConnectionStatusChanged();
				}
			}
		}

		private void ProcessSend(TcpClient client, ZKAIPushResponseData message)
		{
			var bytes = Encoding.ASCII.GetBytes(message.ToString());
			client.Client.Send(bytes);
		}

		private bool ValidatePin(int hardwareId, decimal pin, MessageType messageType, object data)
		{
			if (pin == 0)
			{
				RaiseEvent(messageType, new Exception("Credential number inválid"), false, data, hardwareId);
				return false;
			}
			return true;
		}

		private void UserAuthorize(int hardwareId, ZKAIPush.ZKAIPersonData data, int authorizeTimezoneId)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.SetUserAuthorize, ZKAIPushProtocol.CmdUserAuthorize(device.SeqCommand, data.Pin, authorizeTimezoneId), data, this._config.IpAddressByServer));
		}

		private void DeleteUserAuthorize(int hardwareId, decimal pin)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.DeleteUserAuthorize, ZKAIPushProtocol.CmdDeleteUserAuthorize(device.SeqCommand, pin), null, this._config.IpAddressByServer));
		}

		private SmartFace.Mb360Object GetDeviceAndInclementSeq(int id)
		{
			var device = this._config.SerialNumberAndMb360Object[this._config.SerialNumber];

			if (device != null)
			{
				device.SeqCommand++;
				return device;
			}
			else
			{
				throw new Exception("Device id not found in context");
			}
		}
		#endregion

		#region Métodos públicos

		#region Implementações de Communication

		/// <summary>
		/// Remete uma solicitação de confirmação que esta com a informação da tabela C na memória
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Informações do evento</param>
		/// <param name="controlData">Dados de controle do envio da mensagem</param>
		public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
		{
			//do nothing
		}

		/// <summary>
		/// Envia as informações de uma pessoa por comunicação para ser gravados no hardware
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Mensagem com as informações da pessoa</param>
		public override void SetUserAuthorize(int hardwareId, ZKAIPush.ZKAIPersonData data)
		{
		}

		/// <summary>
		/// Confirma que o hardware recebeu a imagem depois de solicitar vai olhar a pessoa
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Mensagem que informa que a pessoa esta ok</param>
		/// <param name="controlData">Dados de controle do envio da mensagem</param>
		public override void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
		{
			//do nothing
		}

		/// <summary>
		/// Sets the message event.
		/// </summary>
		/// <param name="hardwareId">The hardware identifier.</param>
		/// <param name="message">The message.</param>
		/// <param name="objectTCP">The object tup.</param>
		public override void SetMessageEvent(int hardwareId, IMessageData message, object objectTCP)
		{
			// Do nothing
		}

		/// <summary>
		/// Disconnects this instance.
		/// </summary>
		public override void Disconnect()
		{
			// Do nothing
		}

		/// <summary>
		/// Cancela o processo de envio de lista para um determinado equipamento
		/// </summary>
		/// <param name="hardwareId">ID do equipamento</param>
		public override void CancelList(int hardwareId)
		{
			lock (this._syncRequest)
			{
				if (this._currentListRequestType != ListType.None)
				{
					this._listRequestResultCancelled = true;
				}
			}
		}


		/// <summary>
		/// Verifica se existem registros na tabela C de equipamento
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		public override void InquireCommunicationStatus(int hardwareId)
		{
			CommunicationStatusResponseData result = new CommunicationStatusResponseData();
			result.OperationModeType = (this.IsCommunicating && this.IsConnected) ? EquipmentModeTypeEnum.AuthorizeOffline : EquipmentModeTypeEnum.Offline;

			this.RaiseEvent(MessageType.CommunicationStatusResponse, null, false, result, hardwareId, result);
		}

		/// <summary>
		/// Envia as informações de comunição para controle do equipamento
		/// </summary>
		/// <param name="objectTCP">Dados da conexão</param>
		public override void SetTCPConnection(object objectTCP)
		{
			if (objectTCP is TcpClient tcpClient)
			{
				if (this._pollingTimer == null)
				{
					var endPoints = tcpClient.Client.RemoteEndPoint.ToString().Split(':');

					if (objectTCP is TcpClient)
					{
						this._socketClient = (TcpClient)objectTCP;

						this.Protocol = new ZKAIPush.ZKAIPushProtocol(this._config, this._socketClient.Client.RemoteEndPoint.ToString());
					}

					this.Network = new WatchCommClient(null, endPoints[0], 3000);
					this.Network.ConnectCompleted += this.OnConnectCompleted;
					this.Network.DisconnectCompleted += this.OnDisconnectCompleted;
					this._pollingTimer = new System.Threading.Timer(this.PollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
				}

				var util = new NetworkClientCompletedEventArgs(null, false, objectTCP, this._deviceId, "");
				this.OnConnectCompleted(this, util);
			}
		}

		/// <summary>
		/// Valida o binder implementado na confirmação de conexão da biblioteca de comunicação
		/// </summary>
		/// <param name="sender">Objeto que disparou o evento</param>
		/// <param name="e">Dados da conexão</param>
		protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
		{
			Util.SetCulture();
			if (e.Error == null)
			{
				this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.Restart();

				if (!this.IsConnected)
				{
					this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
					this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
					this.IsConnected = true;
				}
			}
			else
			{
				this.RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
			}
		}

		/// <summary>
		/// Valida o binder implementado na confirmação do encerramento da conexão da biblioteca de comunicação
		/// </summary>
		/// <param name="sender">Objeto que disparou o evento</param>
		/// <param name="e">Dados da conexão</param>
		protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
		{
			this.IsConnected = false;
			this.IsCommunicating = false;
			this._pollingTimer.Change(-1, -1);
			this.RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
		}

		#endregion

		#endregion

		#region Utilizados pelo AC para configurar o equipamento, mas não se aplicam ao AC10

		/// <summary>
		/// Envia o dataHora para o hardware
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Informação da data que deve ser gravada no hardware</param>
		public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
		{
			try
			{
				var device = GetDeviceAndInclementSeq(hardwareId);
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.DateTime, ZKAIPushProtocol.CmdDateTime(data.CurrentDate, device.SeqCommand), data, this._config.IpAddressByServer));
			}
			catch (Exception ex)
			{
				RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId);
			}
		}
		#endregion
		#region Utilizados pelo AC10

		#region Métodos de inclusão e exclusão de pessoas
		/// <summary>
		/// Remove uma determinada pessoa dos hardwares cadastrados
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Informações da pessoa que deseja remover</param>
		public override void RemovePerson(int hardwareId, RemovePersonData data)
		{
			try
			{
				if (!ValidatePin(hardwareId, data.CardId.Value, MessageType.RemovePerson, data))
					return;

				var biometricDevice = GetDeviceAndInclementSeq(hardwareId);
				biometricDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(biometricDevice.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricRemoveAll, ZKAIPushProtocol.CmdRemoveTemplateV10Data(data.CardId.Value, biometricDevice.SeqCommand, false), null, this._config.IpAddressByServer));

				var fingerDevice = GetDeviceAndInclementSeq(hardwareId);
				fingerDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(fingerDevice.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricRemoveAll, ZKAIPushProtocol.CmdRemoveBiometricData(data.CardId.Value, fingerDevice.SeqCommand, false), null, this._config.IpAddressByServer));

				var faceDevice = GetDeviceAndInclementSeq(hardwareId);
				faceDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(faceDevice.SeqCommand, ZKAIPush.CommandTypeEnum.FaceRemoveAll, ZKAIPushProtocol.CmdRemoveFaceData(data.CardId.Value, faceDevice.SeqCommand, false), null, this._config.IpAddressByServer));

				var removeAccessRule = GetDeviceAndInclementSeq(hardwareId);
				removeAccessRule.Commands.Add(new ZKAIPush.ZKAIPushCommand(removeAccessRule.SeqCommand, ZKAIPush.CommandTypeEnum.DeleteUserAuthorize, ZKAIPushProtocol.CmdDeleteUserAuthorize(removeAccessRule.SeqCommand, data.CardId.Value), data, this._config.IpAddressByServer));

				var removePerson = GetDeviceAndInclementSeq(hardwareId);
				removePerson.Commands.Add(new ZKAIPush.ZKAIPushCommand(removePerson.SeqCommand, ZKAIPush.CommandTypeEnum.PersonRemove, ZKAIPushProtocol.CmdExcludePerson(data.CardId.Value, removePerson.SeqCommand), data, this._config.IpAddressByServer));
			}
			catch (Exception ex)
			{
				RaiseEvent(MessageType.RemovePerson, ex, false, data, hardwareId);
			}
		}

		/// <summary>
		/// Remove uma determinada pessoa dos hardwares cadastrados
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		public override void RemoveAllPersons(int hardwareId)
		{
			try
			{
				var biometricDevice = GetDeviceAndInclementSeq(hardwareId);
				biometricDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(biometricDevice.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricRemoveAll, ZKAIPushProtocol.CmdRemoveTemplateV10Data(0, biometricDevice.SeqCommand, true), null, this._config.IpAddressByServer));

				var fingerDevice = GetDeviceAndInclementSeq(hardwareId);
				fingerDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(fingerDevice.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricRemoveAll, ZKAIPushProtocol.CmdRemoveBiometricData(0, fingerDevice.SeqCommand, true), null, this._config.IpAddressByServer));

				var faceDevice = GetDeviceAndInclementSeq(hardwareId);
				faceDevice.Commands.Add(new ZKAIPush.ZKAIPushCommand(faceDevice.SeqCommand, ZKAIPush.CommandTypeEnum.FaceRemoveAll, ZKAIPushProtocol.CmdRemoveFaceData(0, faceDevice.SeqCommand, true), null, this._config.IpAddressByServer));

				var removeAccessRule = GetDeviceAndInclementSeq(hardwareId);
				removeAccessRule.Commands.Add(new ZKAIPush.ZKAIPushCommand(removeAccessRule.SeqCommand, ZKAIPush.CommandTypeEnum.DeleteUserAuthorize, ZKAIPushProtocol.CmdDeleteUserAuthorize(removeAccessRule.SeqCommand, 0), null, this._config.IpAddressByServer));

				var removeAll = GetDeviceAndInclementSeq(hardwareId);
				removeAll.Commands.Add(new ZKAIPush.ZKAIPushCommand(removeAll.SeqCommand, ZKAIPush.CommandTypeEnum.PersonRemoveAll, ZKAIPushProtocol.CmdExcludeAllPerson(removeAll.SeqCommand), removeAll, this._config.IpAddressByServer));
			}
			catch (Exception ex)
			{
				RaiseEvent(MessageType.RemoveAllPersons, ex, false, null, hardwareId);
			}
		}

		/// <summary>
		/// Envia uma determinada pessoa para os hardwares cadastrados
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Informações da pessoa que deseja incluir</param>
		public override void AddPerson(int hardwareId, AddPersonData data)
		{
			ZKAIPush.ZKAIPersonData personData = new ZKAIPush.ZKAIPersonData();
			try
			{
				personData.Index = data.IndexCommand;
				personData.CardNumber = (data.CardId == null ? 0 : data.CardId.Value);
				personData.Pin = personData.CardNumber;

				if (!ValidatePin(hardwareId, personData.Pin, MessageType.AddPerson, personData))
					return;

				personData.PassWord = data.Password;
				personData.Group = 1;
				personData.Name = data.Name;
				personData.StartTime = 0;
				personData.EndTime = 0;

				if (data.IsMaster)
					personData.Privilege = ZKAIPush.PrivilegeTypeEnum.SuperAdmin;
				else
					personData.Privilege = ZKAIPush.PrivilegeTypeEnum.Normal;

				var personAdd = GetDeviceAndInclementSeq(hardwareId);
				personAdd.Commands.Add(new ZKAIPush.ZKAIPushCommand(personAdd.SeqCommand, ZKAIPush.CommandTypeEnum.PersonAdd, ZKAIPushProtocol.CmdSendPerson(personData, personAdd.SeqCommand), personData, this._config.IpAddressByServer));

				DeleteUserAuthorize(hardwareId, personData.Pin);
				//Adiciona as regras de acesso de periodo

				if (data.PeriodDoors != null && data.PeriodDoors.Count > 0)
				{

					foreach (var pd in data.PeriodDoors)
					{
						UserAuthorize(hardwareId, personData, pd.PeriodNumber);
					}
				}
				else
					UserAuthorize(hardwareId, personData, 1);

				if (data.TemplateData != null && data.TemplateData.Count() > 0)
				{
					var template = Convert.ToBase64String(data.TemplateData);
					this.SendFingerprint(hardwareId, new SendFingerprintData
					{
						BiometricModuleType = BiometricModuleTypeEnum.FaceCollector,
						Code = personData.Pin.ToString(),
						IsFace = true,
						Template = template,
						DocumentNumber = personData.Pin.ToString()
					});
				}

				if (data.FingerPrintSmartFace != null && data.FingerPrintSmartFace.Count() > 0)
				{
					foreach (PersonFingerprint pf in data.FingerPrintSmartFace)
					{
						this.SendFingerprint(hardwareId, new SendFingerprintData
						{
							BiometricModuleType = pf.BiometricModuleType,
							DefaultFingerprintType = pf.DefaultFingerprintType,
							Code = personData.Pin.ToString(),
							DocumentNumber = personData.Pin.ToString(),
							IsFace = false,
							Template = pf.Template,
							TemplatesInBytes = pf.TemplateFace
						});
					}
				}
			}
			catch (Exception ex)
			{
				RaiseEvent(MessageType.AddPerson, ex, false, personData, hardwareId);
			}

		}
		#endregion
		#region Métodos de negócio

		/// <summary>
		/// Faz a conversão do tipo de bits do hardware de impressao digital
		/// </summary>
		/// <param name="fingerprintType"></param>
		/// <returns></returns>
		private int GetFingerNoByFingerprintTypeEnum(FingerprintTypeEnum fingerprintType)
		{
			int fingerprintValue = (int)fingerprintType;

			if (fingerprintValue >= 0 && fingerprintValue <= 4)
				return fingerprintValue;

			if (fingerprintValue >= 5 && fingerprintValue <= 9)
				return 14 - fingerprintValue;

			return 0;
		}

		/// <summary>
		/// Envia os bits da biometria de um usuário para o hardware
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="data">Informações gerais da lista de bits da biometria do usuário</param>
		public override void SendFingerprint(int hardwareId, SendFingerprintData data)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);

			if (!data.IsFace)
			{
				if (data.BiometricModuleType == BiometricModuleTypeEnum.PalmCollector)
				{
					ZKAIPush.BiometricDataCollect biometricDataCollect = new ZKAIPush.BiometricDataCollect();
					var bioData = SerializationHelper.Deserialize<List<string>>(data.TemplatesInBytes);
					int indexPalm = 0;
					foreach (var getData in bioData)
					{
						biometricDataCollect.Add(new ZKAIPush.ZKAIBiometricData()
						{
							BiopetricDataType = ZKAIPush.BiopetricDataTypeEnum.Palm,
							Duress = false,
							Format = 0,
							Index = indexPalm++,
							MajorVerion = 12,
							MinorVersion = 0,
							No = (int)data.DefaultFingerprintType,
							Pin = decimal.Parse(data.Code),
							Template = getData,
							Type = 8,
							Valid = true,
							Size = getData.Length
						});
					}
					device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricAdd, ZKAIPushProtocol.CmdSendBiometricDataCollect(biometricDataCollect, device.SeqCommand), biometricDataCollect, this._config.IpAddressByServer));
				}
				else
				{
					var bio = new ZKAIPush.ZKAIBiometricData();
					bio.BiopetricDataType = ZKAIPush.BiopetricDataTypeEnum.Fingerprint;
					bio.No = GetFingerNoByFingerprintTypeEnum(data.DefaultFingerprintType);
					bio.Pin = decimal.Parse(data.Code);
					bio.Template = data.Template;
					bio.Valid = true;

					device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricAdd, ZKAIPushProtocol.CmdSendBiometricTemplateV10Data( bio, device.SeqCommand), bio, this._config.IpAddressByServer));

				}
			}
			else
			{
				ZKAIPush.ZKAIFaceData zkaiFaceData = new ZKAIPush.ZKAIFaceData();
				zkaiFaceData.Pin = decimal.Parse(data.Code);
				zkaiFaceData.Content = data.Template;
				zkaiFaceData.Size = data.Template.Count();
				zkaiFaceData.Type = 9;
				zkaiFaceData.FileName = zkaiFaceData.Pin.ToString() + ".jpg";
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.FaceAdd, ZKAIPushProtocol.CmdSendFaceData(zkaiFaceData, device.SeqCommand), zkaiFaceData, this._config.IpAddressByServer));
			}
		}

		/// <summary>
		/// Solicita o envio dos registros de todas as pessoas gravadas no equipamento
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		/// <param name="registrationNumbers">Numero das matriculas das pessoas solicitadas, caso null trara todos</param>
		public override void GetAllPerson(int hardwareId, List<string> registrationNumbers = null)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.GetAllTemplates, ZKAIPushProtocol.CmdGetAllTemplatesV10(device.SeqCommand), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.GetAllFaces, ZKAIPushProtocol.CmdGetAllFaces(device.SeqCommand), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.GetAllTemplates, ZKAIPushProtocol.CmdGetAllPalmTemplate(device.SeqCommand), device, this._config.IpAddressByServer));
		}

		/// <summary>
		/// Remove a imagem ou biometria de uma pessoa em um determinado hardware
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="data">matrícula que deseja remover o bio ou a imagem</param>
		public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);

			if (data.BiometricModuleType == BiometricModuleTypeEnum.FingerprintCollector)
			{
				var finger = new ZKAIPush.ZKAIBiometricData();
				finger.BiopetricDataType = ZKAIPush.BiopetricDataTypeEnum.Fingerprint;
				finger.Pin = decimal.Parse(data.Code);
				finger.Valid = true;
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricRemove, ZKAIPushProtocol.CmdRemoveBiometricData(finger.Pin, device.SeqCommand, false), finger, this._config.IpAddressByServer));
			}
			else if (data.BiometricModuleType == BiometricModuleTypeEnum.FaceCollector)
			{
				var face = new ZKAIPush.ZKAIFaceData();
				face.Pin = decimal.Parse(data.Code);
				face.Type = 9;
				face.FileName = face.Pin.ToString() + ".jpg";
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.FaceRemove, ZKAIPushProtocol.CmdRemoveFaceData(face.Pin, device.SeqCommand, false), face, this._config.IpAddressByServer));
			}
			else
			{
				throw new NotSupportedException();
			}
		}
		#endregion

		#region Métodos de inquérito
		/// <summary>
		/// Solicita que o equipamenta informe todas as suas informações gerais de contagem de registros e configurações
		/// </summary>
		/// <param name="hardwareId">Id do hardware</param>
		public override void InquireStatus(int hardwareId)
		{
			var device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.PersonCount, ZKAIPushProtocol.CmdPersonCount(device.SeqCommand, false), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.SupervisorCount, ZKAIPushProtocol.CmdPersonCount(device.SeqCommand, true), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.BiometricCount, ZKAIPushProtocol.CmdBiometricCount(device.SeqCommand), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.FaceCount, ZKAIPushProtocol.CmdFaceCount(device.SeqCommand), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.TransactionCount, ZKAIPushProtocol.CmdTransactionCount(device.SeqCommand), device, this._config.IpAddressByServer));

			device = GetDeviceAndInclementSeq(hardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.GetConfig, ZKAIPushProtocol.CmdGetConfigs(device.SeqCommand, ZKAIPush.ConfigTypeEnum.All), device, this._config.IpAddressByServer));
		}
		#endregion

		#region Métodos de regras de tempo
		/// <summary>
		/// Seta as configurações
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="data"></param>
		public override void SetTimeZone(int hardwareId, TimeZoneData data)
		{
			try
			{
				_waitCommand = true;
				this.SendTimeZoneData(data);
			}
			catch (Exception ex)
			{
				this.RaiseEvent(MessageType.AddTimeZone, ex, false, null, hardwareId);
			}
			finally
			{
				_waitCommand = false;
			}
		}

		/// <summary>
		/// Seta as configurações
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="timeZoneList"></param>
		public override void SetTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
		{
			try
			{
				_waitCommand = true;
				foreach (var tzd in timeZoneList)
				{
					this.SendTimeZoneData(tzd);
				}
			}
			catch (Exception ex)
			{
				CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Configurations, true);
				this.RaiseListCompleted(e);
			}
			finally
			{
				_waitCommand = false;
			}
		}

		/// <summary>
		/// Remove uma regra de tempo de um hardware especifico
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="data">Dados da regra de tempo a ser removida do hardware</param>
		public override void RemoveTimeZone(int hardwareId, RemoveTimeZoneData data)
		{
			try
			{
				_waitCommand = true;
				this.RemoveTimeZones(data);
			}
			catch (Exception ex)
			{
				this.RaiseEvent(MessageType.RemoveTimeZone, ex, false, null, hardwareId);
			}
			finally
			{
				_waitCommand = false;
			}
		}

		/// <summary>
		/// Retorna uma cópia avulsa do módulo de configuração default
		/// </summary>
		/// <returns></returns>
		private TimeZoneData TimeZoneDataDefault()
		{
			TimeZoneData data = new TimeZoneData()
			{
				Id = 1,
				Sunday = new TimeZoneDay
				{
					TZ1Begin = new TimeSpan(0, 0, 0),
					TZ1End = new TimeSpan(23, 59, 59),
					TZ2Begin = new TimeSpan(0, 0, 0),
					TZ2End = new TimeSpan(23, 59, 59),
					TZ3Begin = new TimeSpan(0, 0, 0),
					TZ3End = new TimeSpan(23, 59, 59)
				}
			};
			data.Monday = data.Sunday;
			data.Tuesday = data.Sunday;
			data.Wednesday = data.Sunday;
			data.Thursday = data.Sunday;
			data.Friday = data.Sunday;
			data.Saturday = data.Sunday;
			data.Holiday1 = data.Sunday;
			data.Holiday2 = data.Sunday;
			data.Holiday3 = data.Sunday;
			return data;
		}

		/// <summary>
		/// Envia todas as configurações de um determinado equipamento
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="data"></param>
		public override void SendAllConfigurations(int hardwareId, SendAllConfigurationsData data)
		{
			try
			{
				_waitCommand = true;
				this.RemoveTimeZones(new RemoveTimeZoneData() { ExcludeAll = true });
				data.TimeZones.RemoveAll(x => x.Id == 1);
				data.TimeZones.Add(TimeZoneDataDefault());
				for (int i = 0; i < data.TimeZones.Count; i++)
				{
					if (i == data.TimeZones.Count - 1)
						data.TimeZones[i].IsSendAllConfigurations = true;

					this.SendTimeZoneData(data.TimeZones[i]);
				}
			}
			catch (Exception ex)
			{
				this.RaiseEvent(MessageType.SendAllConfigurationsToDevice, ex, false, null, hardwareId);
			}
			finally
			{
				_waitCommand = false;
			}
		}

		/// <summary>
		/// Remove uma regra de tempo de um hardware especifico
		/// </summary>
		/// <param name="hardwareId"></param>
		/// <param name="timeZoneList"></param>
		public override void RemoveTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
		{
			try
			{
				_waitCommand = true;
				foreach (var tzd in timeZoneList)
				{
					this.RemoveTimeZones(tzd);
				}
			}
			catch (Exception ex)
			{
				CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Configurations, true);
				this.RaiseListCompleted(e);
			}
			finally
			{
				_waitCommand = false;
			}
		}

		/// <summary>
		/// Remove uma regra de tempo
		/// </summary>
		/// <param name="data"></param>
		private void RemoveTimeZones(RemoveTimeZoneData data)
		{
			var device = GetDeviceAndInclementSeq(this.HardwareContexts[0].HardwareId);
			device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.RemoveTimeZoneData, ZKAIPushProtocol.CmdRemoveTimeZonesData(device.SeqCommand, data), device, this._config.IpAddressByServer));
		}

		/// <summary>
		/// override para chamar rotina de remover regras de tempo com
		/// um tipo especifico
		/// </summary>
		/// <param name="data"></param>
		private void RemoveTimeZones(TimeZoneData data)
		{
			var campo = new RemoveTimeZoneData() { Id = data.Id, ExcludeAll = (data.Id == 0) ? true : false };
			RemoveTimeZones(campo);
		}

		private void SendTimeZoneData(TimeZoneData tzd)
		{
			var device = GetDeviceAndInclementSeq(this.HardwareContexts[0].HardwareId);

			if (tzd.IsSendAllConfigurations)
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.SendAllConfigurations, ZKAIPush.CommandTypeEnum.SendTimeZoneData, ZKAIPushProtocol.CmdSendTimeZonesData(device.SeqCommand, tzd), device, this._config.IpAddressByServer));     //TimeZoneData
			else
				device.Commands.Add(new ZKAIPush.ZKAIPushCommand(device.SeqCommand, ZKAIPush.CommandTypeEnum.SendTimeZoneData, ZKAIPushProtocol.CmdSendTimeZonesData(device.SeqCommand, tzd), device, this._config.IpAddressByServer));     //TimeZoneData
		}
		#endregion

		#endregion

		#region Métodos Timers

		/// <summary>
		/// Polling realizado para alterar a flag de comunicando e conectado de acordo com requisições os comandos que esta enviando ou comunicação com o hardware
		/// </summary>
		/// <param name="state"></param>
		private void MessageEmptyTimerCallback(object state)
		{
			if (this._emptyData == null)
			{
				this._emptyData = new EmptyData();
			}

			if (this.IsConnected && this.IsCommunicating)
				this._emptyData.OperationModeType = EquipmentModeTypeEnum.AuthorizeOffline;
			else
				this._emptyData.OperationModeType = EquipmentModeTypeEnum.Offline;

			this.HardwareContexts[0].ExistsRecord = this._emptyData.ExistsRecord;
			this.HardwareContexts[0].ExistsFingerprint = this._emptyData.ExistsFingerprint;
			this.HardwareContexts[0].OperationMode = this._emptyData.OperationModeType;
			this.HardwareContexts[0].FingerprintCount = this._emptyData.FingerprintCount;

			this._messageEmptyTimer.Change(MESSAGE_EMPTY_TIMEOUT, MESSAGE_EMPTY_TIMEOUT);
		}

		/// <summary>
		/// Polling realizado para alterar a flag de comunicando e conectado de acordo com requisições os comandos que esta enviando ou comunicação com o hardware
		/// </summary>
		/// <param name="state"></param>
		private void PollingTimerCallback(object state)
		{
			Exception polException = null;
			this._pollingTimer.Change(-1, -1);

			try
			{
				if (this.IsConnected &&
					this._currentRequestType == MessageType.None &&
					this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.ElapsedMilliseconds > 20000)
				{
					this._config.SerialNumberAndMb360Object[this._config.SerialNumber].swKeepAliveTimeout.Reset();
					NetworkClientCompletedEventArgs e = new NetworkClientCompletedEventArgs(null, false, null, this._deviceId, "");
					this.OnDisconnectCompleted(this, e);
				}
			}
			catch (Exception e)
			{
				this.ResetConnectionStatus();
				polException = e;
				Logger.CommunicationLogger.Log("DefaultFileLogger", JaltaRen.Communication.Logger.LogType.Error, nameof(this.PollingTimerCallback), null, e);
			}
			finally
			{
				if (polException == null)
				{
					this.SetConnectionStatus();
				}

				this._pollingTimer.Change(this.OperationTimeout, this.OperationTimeout);
			}
		}

		/// <summary>
		/// Timer responsável por tentar enviar o comando 3 vezes a cada tempo de operação.
		/// Depois de 3 vezes notifica com MessageNotSent ao cliente para ele tomar as decisões necessárias.
		/// </summary>
		/// <param name="state">Estado do timer</param>
		private void RequestTimerCallback(object state)
		{
			Util.SetCulture();

			try
			{
				this._requestTimer.Change(-1, -1);
				this._requestCount++;
				if (this._requestCount < 3)
				{

					this._requestTimer.Change(this.OperationTimeout, this.OperationTimeout);
				}
				else
				{
					Exception ex = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, this._currentRequestType));

					if (this._currentRequestType == MessageType.ConfirmConnectionAlive)
					{
						this.Disconnect();
					}

					MessageType requestType = this._currentRequestType;
					this._currentRequestType = MessageType.None;
					this._requestCount = 0;

					if (this._currentListRequestType == ListType.None)
					{
						this.RaiseEvent(requestType, ex, false, null, this.HardwareContexts[0].HardwareId);
					}
				}
			}
			catch (Exception)
			{

			}
		}
		#endregion
	}
}
