using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Entities.DTO;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using org.cesar.dmplight.watchComm.api;
using org.cesar.dmplight.watchComm.business;
using org.cesar.dmplight.watchComm.impl;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using CommBus = JaltaRen.Communication.Common.Resources.JaltaRenCommunicationStrings;

namespace JaltaRen.Communication.Provider
{
    public class InBioCommuncation : Communication
    {
        #region Constants
        private const int TCP_WATCHCOMM_TIMEOUT = 15000;
        private const int EQUIP_TCP_PORT = 4370;
        private const string WATCHCOMM_KEY = "00000000-0000-0000-0000-000000000000";
        private const string WATCHCOMM_VERSION = "01.00.0000";
        private const int MESSAGE_EMPTY_TIMEOUT = 10000;
        private const int FINGERPRINT_COLLECT_FORCE_TIMEOUT = 3600000;
        private const int GETRTLOG_INTERVAL = 2000;
        #endregion
        #region Attributes
        private org.cesar.dmplight.watchComm.impl.WatchComm _watchComm;
        private int _watchID;
        private CommunicationTypeEnum _networkType;
        private readonly object _syncRequest = new object();
        private readonly object _syncConnectionStatus = new object();
        private CommunicationConfig _config;
        private Timer _pollingTimer;
        private Timer _collectTimer;
        private Timer _collectFingerPrintTimer;
        private Timer _rtLogTimer;
        private MessageType _currentRequestType = MessageType.Empty;
        private IMessageData _currentMessageData;
        private EmptyData _emptyData;
        private ListType _currentListRequestType;
        private bool _listRequestResultCancelled;
        private bool _waitCommand;
        private int _timeoutCollects;
        #endregion

        #region Constructor
        public InBioCommuncation(CommunicationConfig config)
        {
            #region Properties

            this.CommunicationId = config.Id;
            this.OperationTimeout = config.CommunicationTimeout;


            this.HardwareContexts = new List<HardwareContext>();

            var hardwareContext = new HardwareContext();
            hardwareContext.HardwareId = config.HardwareConfigs[0].Id;
            hardwareContext.OperationMode = DefaultOperationMode;

            this._watchID = config.HardwareConfigs[0].Id;
            this._timeoutCollects = config.HardwareConfigs[0].TimeoutCollect;

            this._config = config;
            
            this.HardwareContexts.Add(hardwareContext);
            this.IsConnected = false;
            this.IsCommunicating = false;
            this._networkType = config.NetworkType;

            #endregion

            #region Connection

            // TCP
            if (config.NetworkType == CommunicationTypeEnum.Tcp)
            {
                TCPComm conn = new TCPComm(config.Host, EQUIP_TCP_PORT);
                conn.SetTimeOut(TCP_WATCHCOMM_TIMEOUT);
                _watchComm = new org.cesar.dmplight.watchComm.impl.WatchComm(WatchProtocolType.LINUX_AE3, conn, 1, WATCHCOMM_KEY, WatchConnectionType.NORMAL, WATCHCOMM_VERSION);
                _watchComm.OnRtLogCompletedEvent += new WatchComm.DelRtLog(OnRtLogCompletedEvent);
                this.Network = new WatchCommClient(_watchComm, config.Host, EQUIP_TCP_PORT);
                this.Network.ConnectCompleted += new EventHandler<NetworkClientCompletedEventArgs>(OnConnectCompleted);
                this.Network.DisconnectCompleted += new EventHandler<NetworkClientCompletedEventArgs>(OnDisconnectCompleted);
            }
            #endregion

            _pollingTimer = new Timer(PollingTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            _collectTimer = new Timer(CollectsTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            _collectFingerPrintTimer = new Timer(CollectFingerPrintForceCallback, null, Timeout.Infinite, Timeout.Infinite);
            _rtLogTimer = new Timer(RTLogTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
        }
        #endregion
        #region Private Methods

        private void CollectFingerPrintForceCallback(object state)
        {
            this._emptyData.ExistsFingerprint = true;
        }

        private void CollectsTimerCallback(object state)
        {
            MessageType ocurrenceSource = MessageType.Empty;

            try
            {
                _collectTimer.Change(Timeout.Infinite, Timeout.Infinite);

                try
                {
                    if (!_waitCommand)
                    {
                        CollectMarkingPointsRecords();
                    }
                }
                catch (Exception e)
                {
                    ocurrenceSource = MessageType.ExistsRecord;
                    throw e;
                }
            }
            catch (Exception ex)
            {
                RaiseEvent(ocurrenceSource, ex, false, null, this._watchID, null);
                return;
            }
            finally
            {
                this._collectTimer.Change(_timeoutCollects, _timeoutCollects);
            }
        }

        private void PollingTimerCallback(object state)
        {
            Exception pollingError = null;

            _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);

            try
            {
                if (this.IsConnected && _currentRequestType == MessageType.Empty)
                {
                    GetImmediateStatus();
                }
            }
            catch (Exception ex)
            {
                _watchComm.CloseConnection();
                ResetConnectionStatus();
                pollingError = ex;

                NetworkClientCompletedEventArgs disconnectArgs = new NetworkClientCompletedEventArgs(null, false, state, this._watchID, "");
                OnDisconnectCompleted(this, disconnectArgs);
            }
            finally
            {
                if (_emptyData == null)
                    _emptyData = new EmptyData();

                if (this.IsConnected && this.IsCommunicating)
                    _emptyData.OperationModeType = EquipmentModeTypeEnum.Online;
                else
                    _emptyData.OperationModeType = EquipmentModeTypeEnum.Offline;

                this.HardwareContexts[0].ExistsRecord = _emptyData.ExistsRecord;
                this.HardwareContexts[0].ExistsFingerprint = _emptyData.ExistsFingerprint;
                this.HardwareContexts[0].OperationMode = _emptyData.OperationModeType;
                this.HardwareContexts[0].FingerprintCount = _emptyData.FingerprintCount;

                if (pollingError == null)
                {
                    SetConnectionStatus();
                }

                _pollingTimer.Change(OperationTimeout, OperationTimeout);
            }
        }

        private void CollectMarkingRaiseEvent(Transaction[] transactions)
        {
            CollectRecordData message = new CollectRecordData();

            if (transactions != null &&
                        transactions.Length > 0)
            {
                // Um equipamento InBIO exibirá nos campos de espera em seu display vazio
                // apenas se já houver registros
                _emptyData.ExistsRecord = true;

                // Processa os registros encontrados
                foreach (Transaction tr in transactions)
                {
                    RecordVO r = new RecordVO();
                    r.AccessDateTime = tr.Time;
                    r.DocumentNumber = tr.PersonId;
                    r.Code = tr.CardNumber;
                    r.Function = "01";
                    r.DoorId = (int)tr.DoorId;
                    r.ReaderId = tr.InOutState;
                    bool isValidRecord = true;

                    switch ((Transaction.VerifiedTypeEnum)tr.Verified)
                    {
                        case Transaction.VerifiedTypeEnum.OnlyCard:
                            r.AccessInquiry = AccessInquiryType.WithoutValidationAcessCodeOrRegistration;
                            break;
                        case Transaction.VerifiedTypeEnum.OnlyFinger:
                            r.AccessInquiry = AccessInquiryType.Biometry;
                            break;
                        case Transaction.VerifiedTypeEnum.OnlyPassWord:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistration;
                            break;
                        case Transaction.VerifiedTypeEnum.FP_Card:
                            r.AccessInquiry = AccessInquiryType.BiometryOrAccessCode;
                            break;
                        case Transaction.VerifiedTypeEnum.CARD_PLUS_PASSWORD:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndAccessCode;
                            break;
                        case Transaction.VerifiedTypeEnum.FP_PLUS_PASSWORD:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndBiometry;
                            break;
                        case Transaction.VerifiedTypeEnum.NUM_CARD_PLUS_PASS:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndAccessCodeAndBiometry;
                            break;
                        case (Transaction.VerifiedTypeEnum)200:
                            r.AccessInquiry = AccessInquiryType.OnlyBiometry;
                            break;
                        case Transaction.VerifiedTypeEnum.CARD_PLUS_FP:
                            break;
                        case Transaction.VerifiedTypeEnum.ALL:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                        case Transaction.VerifiedTypeEnum.PASSWORD_OTHER:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                        case Transaction.VerifiedTypeEnum.PASSWORD_FP:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                    }

                    switch (tr.EventType)
                    {
                        case 202:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            r.AccessInquiry = AccessInquiryType.OnlyAccessCode;
                            break;
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        case 8:
                        case 12:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        case 9:
                        case 13:
                            r.AccessEvent = AccessEventType.AlarmButton;
                            break;
                        case 30:
                            r.AccessEvent = AccessEventType.Tampering;
                            break;
                        case 33:
                        case 34:
                            r.AccessEvent = AccessEventType.AccessDenied;
                            break;
                        case 23:
                        case 24:
                        case 25:
                        case 27:
                        case 28:
                        case 29:
                            r.AccessEvent = AccessEventType.Opening;
                            break;
                        case 22:
                            r.AccessEvent = AccessEventType.AccessReaderPortDisabled;
                            break;
                        case 21:
                        case 35:
                        case 36:
                            r.AccessEvent = AccessEventType.PositiveTapeInSoftware;
                            break;
                        case 207:
                            r.AccessInquiry = AccessInquiryType.Biometry;
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        default:
                            isValidRecord = false;
                            break;
                    }

                    if (isValidRecord)
                        message.Records.Add(r);
                }

                RaiseEvent(MessageType.ExistsRecord, null, false, null, this.HardwareContexts[0].HardwareId, message);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void CollectMarkingPointsRecords()
        {
            CollectRecordData message = new CollectRecordData();

            try
            {
                Transaction[] transactions = SendRepositioningMRPRecordsPointer(new RepositioningMRPRecordsPointerData());
                CollectMarkingRaiseEvent(transactions);
            }
            catch (System.AccessViolationException exAccess)
            {
                new System.Exception(String.Format(CommBus.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, _currentRequestType));
            }
            catch (System.Exception exGeneric)
            {
                if (message != null)
                {
                    throw;
                }
            }
        }

        private void GetImmediateStatus(ImmediateStatusData data = null)
        {
            _watchComm.GetStatusInDictionary("~SerialNumber,");
        }

        private void ResetConnectionStatus()
        {
            this.IsCommunicating = false;
            ResetHardwareStatus();
            this.RaiseEventConnectionStatusChanged();
        }

        private void SetConnectionStatus()
        {
            lock (_syncConnectionStatus)
            {
                Util.SetCulture();

                if (this.IsConnected && !this.IsCommunicating)
                {
                    this.IsCommunicating = true;
                    this.RaiseEventConnectionStatusChanged();
                }
            }
        }

        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();
            ResetHardwareStatus();

            if (e.Error == null)
            {
                this.IsConnected = true;

                _pollingTimer.Change(OperationTimeout, OperationTimeout);
                _collectTimer.Change(_timeoutCollects, _timeoutCollects);
                _collectFingerPrintTimer.Change(FINGERPRINT_COLLECT_FORCE_TIMEOUT, FINGERPRINT_COLLECT_FORCE_TIMEOUT);
                _rtLogTimer.Change(GETRTLOG_INTERVAL, GETRTLOG_INTERVAL);
            }

            RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            this.IsConnected = false;
            this.IsCommunicating = false;

            _pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _collectTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _collectFingerPrintTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _rtLogTimer.Change(Timeout.Infinite, Timeout.Infinite);
            
            RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        private short AuthorizeDoorIdHelper(short idDoor)
        {
            switch (idDoor)
            {
                case 1:return idDoor;
                case 2:return idDoor;
                case 3: return 4;
                case 4: return 8;
                default: return idDoor;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        private void SendMessage()
        {
            try
            {
                switch (_currentRequestType)
                {
                    case MessageType.SetDateTimeDST:
                        SetDateTimeDSTData setDateTimeData = (SetDateTimeDSTData)_currentMessageData;
                        _watchComm.SetDateTime(setDateTimeData.CurrentDate);

                        if (setDateTimeData.DstDateBegin != null && setDateTimeData.DstDateEnd != null)
                            _watchComm.SetDST(setDateTimeData.DstDateBegin.Value, setDateTimeData.DstDateEnd.Value);
                        else
                            _watchComm.RemoveDST();
                        break;
                    case MessageType.AddCredential:
                        AddCredentialData addCredentialData = (AddCredentialData)_currentMessageData;

                        ListPersonAllDataF300AC listPersonAll = new ListPersonAllDataF300AC();
                        PersonAllDataF300AC personAll = new PersonAllDataF300AC();
                        personAll.PersonNumber = addCredentialData.DocumentNumber;
                        personAll.PasswordAccess = addCredentialData.Password;
                        personAll.CardData = new CardF300AC { CardId = long.Parse(addCredentialData.Code) };
                        listPersonAll.Add(personAll);
                        _watchComm.AddPersonAllDataInList(listPersonAll);

                        // Remove as registrações de periodo para esta matricula.
                        _watchComm.RemovePersonAuthorize(addCredentialData.DocumentNumber);

                        // Insere as novas registrações de periodo para esta matricula.
                        if (addCredentialData.UserAuthorizeList != null)
                        {
                            foreach (UserAuthorizeData userAuthorize in addCredentialData.UserAuthorizeList)
                                _watchComm.AddPersonAuthorize(addCredentialData.DocumentNumber, userAuthorize.TimeZoneId, AuthorizeDoorIdHelper(userAuthorize.DoorId));                            
                        }
                        break;
                    case MessageType.RemoveCredential:
                        RemoveCredentialData removeCredentialData = (RemoveCredentialData)_currentMessageData;
                        _watchComm.ExcludePerson(removeCredentialData.DocumentNumber);
                        _watchComm.RemovePersonAuthorize(removeCredentialData.DocumentNumber);
                        break;
                    case MessageType.SendFingerprint:
                        SendFingerprintData sendFingerprintData = (SendFingerprintData)_currentMessageData;
                        _watchComm.IncludeFingerPrint(Int32.Parse(sendFingerprintData.DocumentNumber), sendFingerprintData.DefaultFingerprintType, sendFingerprintData.Template);
                        break;
                    case MessageType.RemoveFingerprint:
                        RemoveFingerprintData removeFingerprintData = (RemoveFingerprintData)_currentMessageData;
                        _watchComm.ExcludeFingerPrint(Int32.Parse(removeFingerprintData.DocumentNumber), removeFingerprintData.FingerprintType);
                        break;
                    case MessageType.ClearFingerprintProgramming:
                        ClearFingerprintsProgrammingData clearAllProgrammingData = (ClearFingerprintsProgrammingData)_currentMessageData;

                        // Removendo digitais
                        PrintPointLiFingerPrint[] printers = _watchComm.InquiryFingerPrints(false);
                        if (printers != null)
                        {
                            foreach (PrintPointLiFingerPrint printer in printers)
                            {
                                _watchComm.ExcludeFingerPrint(printer.EmployeeID, printer.FingerPrintType);
                            }
                        }

                        // Removendo Cartões
                        if (clearAllProgrammingData.ClearCredentials)
                        {
                            List<PersonAllDataF300AC> allPersons = _watchComm.GetAllPersons();

                            if (allPersons != null)
                            {
                                foreach (var person in allPersons)
                                {
                                    _watchComm.ExcludePerson(person.PersonNumber);
                                }
                            }
                        }
                        break;
                    case MessageType.ClearCredentialProgramming:
                        List<PersonAllDataF300AC> persons = _watchComm.GetAllPersons();
                        if (persons != null)
                        {
                            foreach (var person in persons)
                            {
                                _watchComm.ExcludePerson(person.PersonNumber);
                            }
                        }
                        break;
                    case MessageType.ClearAllProgramming:
                        _watchComm.DeleteAllInBioTimeZones();
                        PersonAuthorize[] personAuthorizes = _watchComm.GetAllPersonsAuthorizes();
                        if (personAuthorizes != null)
                        {
                            foreach (var personAuthorize in personAuthorizes)
                            {
                                _watchComm.RemovePersonAuthorize(personAuthorize.PersonId);
                            }
                        }
                        _watchComm.ClearPersonsData();
                        break;
                    case MessageType.SetIpGatewaySubnetMask:
                        SetIpGatewaySubnetMaskData setIpGatewayData = (SetIpGatewaySubnetMaskData)_currentMessageData;
                        _watchComm.SetSubNetAddress(setIpGatewayData.SubnetMask);
                        _watchComm.SetDefaultGate(setIpGatewayData.Gateway);
                        _watchComm.SetIpAddress(setIpGatewayData.Ip);
                        break;
                    case MessageType.RequestListOfFingerprints:
                        RequestListOfFingerprintsData fingerprintsData = (RequestListOfFingerprintsData)_currentMessageData;
                        PrintPointLiFingerPrint[] fingerPrints = _watchComm.InquiryFingerPrints(fingerprintsData.FingerprintStatusType == FingerprintStatusType.Invalidated);

                        if (fingerPrints != null)
                        {
                            foreach (var fp in fingerPrints)
                            {
                                var person = _watchComm.GetPersonAllData(fp.EmployeeID.ToString());

                                if (person != null && person.CardData != null && person.CardData.CardId != null)
                                {
                                    FingerprintData fingerprintVO = new FingerprintData();
                                    fingerprintVO.Code = person.CardData.CardId.Value.ToString();
                                    fingerprintVO.DocumentNumber = fp.EmployeeID.ToString();
                                    fingerprintVO.DefaultFingerprintType = fp.FingerPrintType;
                                    if (fingerprintVO.DefaultFingerprintType == FingerprintTypeEnum.Right)
                                    {
                                        fingerprintVO.AlternativeFingerprintType = FingerprintTypeEnum.RightAlternative;
                                    }
                                    fingerprintVO.Template = fp.FingerPrint;

                                    RaiseEvent(this._currentRequestType, null, false, null, this.HardwareContexts[0].HardwareId, fingerprintVO);
                                }
                            }
                        }
                        this.HardwareContexts[0].ExistsFingerprint = false;
                        this._emptyData.ExistsFingerprint = false;
                        break;
                    case MessageType.AllowAnAccess:
                        AllowAnAccessData data = (AllowAnAccessData)_currentMessageData;

                        if (data.OpenDoorType == null || data.IdDoor == null || data.OpenDoorTimeoutInSeconds == null)
                            throw new Exception("Parameters not informed");

                        _watchComm.OpenDoorInBio(data.OpenDoorType.Value, data.IdDoor.Value, data.OpenDoorTimeoutInSeconds.Value);
                        break;
                    case MessageType.InquireStatus:
                        this._currentRequestType = MessageType.RequestStatusInbio;
                        _currentMessageData = new StatusResponseData(); // the request (InquireStatusData) carries nothing; the answer is built here
                        var statusData = (StatusResponseData)_currentMessageData;
                        GetStatus(statusData);
                        break;
                    case MessageType.SendAllConfigurations:
                        SendAllConfigurationsData dataConfiguration = (SendAllConfigurationsData)_currentMessageData;

                        // Configuracoes gerais do equipamento
                        SetInBioConfig(dataConfiguration.InBioConfigData);

                        // Configuracoes especificas de cada porta
                        SetDoorConfigList(dataConfiguration.DoorsConfigData);

                        // Remove todos os timezones e em seguida publica o que veio na lista.
                        // Comportamento especifico para o InBio.
                        var removeAllTimeZonesSendAllConfiguration = new RemoveTimeZoneData();
                        removeAllTimeZonesSendAllConfiguration.ExcludeAll = true;
                        RemoveTimeZones(removeAllTimeZonesSendAllConfiguration);

                        foreach (TimeZoneData timezone in dataConfiguration.TimeZones)
                            SendTimeZoneData(timezone);
                        break;
                    case MessageType.RepositioningMRPRecordsPointer:
                        RepositioningMRPRecordsPointerData data2 = (RepositioningMRPRecordsPointerData)_currentMessageData;
                        Transaction[] transactions = SendRepositioningMRPRecordsPointer(data2);
                        CollectMarkingRaiseEvent(transactions);
                        break;
                    case MessageType.Collects:
                        break;
                    case MessageType.Empty:
                        break;
                    case MessageType.SetUserConfiguration:
                        UserAuthorizeData data3 = (UserAuthorizeData)_currentMessageData;
                        _watchComm.AddPersonAuthorize(data3.RegistrationNumber, data3.TimeZoneId, AuthorizeDoorIdHelper(data3.DoorId));
                        break;
                    case MessageType.RemoveUserConfiguration:
                        RemoveUserAuthorizeData removeUserAuthorize = (RemoveUserAuthorizeData)_currentMessageData;
                        _watchComm.RemovePersonAuthorize(removeUserAuthorize.RegistrationNumber);
                        break;
                    case MessageType.SetDoorConfigurationsInBio:
                        SetDoorConfigData data4 = (SetDoorConfigData)_currentMessageData;
                        List<SetDoorConfigData> doorConfigs = new List<SetDoorConfigData>();
                        doorConfigs.Add(data4);
                        SetDoorConfigList(doorConfigs);
                        break;
                    case MessageType.SetInBioConfig:
                        SetInBioConfigData data5 = (SetInBioConfigData)_currentMessageData;
                        SetInBioConfig(data5);
                        break;
                    case MessageType.Restart:
                        _watchComm.RestartDevice();
                        break;
                    case MessageType.SetTimeZone:
                        TimeZoneData data6 = (TimeZoneData)_currentMessageData;
                        SendTimeZoneData(data6);
                        break;
                    case MessageType.RemoveTimeZone:
                        RemoveTimeZoneData data7 = (RemoveTimeZoneData)_currentMessageData;
                        RemoveTimeZones(data7);
                        break;
                }
            }
            catch (System.AccessViolationException ex)
            {
                System.Threading.Thread.Sleep(500);
                SendMessage();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void SetInBioConfig(SetInBioConfigData data)
        {
            _watchComm.SetMCUWatchDog(data.McuWatchdog);
            _watchComm.SetDoor4ToDoor2(data.Door4ToDoor2);
            _watchComm.SetBackupTime(data.BackupTimeHour);
            _watchComm.SetAntiPassBackRule(data.ReanderTwoWay, data.AntiPassBackRule);
            _watchComm.SetInterLock((short)data.InterLock);
        }

        private void SetDoorConfigList(List<SetDoorConfigData> doorConfigDatas)
        {
            foreach (var doorConfigData in doorConfigDatas)
                _watchComm.SetDoorConfig(doorConfigData.DoorNumber, doorConfigData.ForcePassWord, 
                    doorConfigData.SupperPassWord, doorConfigData.CloseAndLock, 
                    doorConfigData.DoorSensorType, doorConfigData.DriverTime, 
                    doorConfigData.DetectorTime, doorConfigData.VerifyMode, 
                    doorConfigData.MultiCardOpenDoor, doorConfigData.FirtCardOpenDoor, 
                    doorConfigData.PeriodNumber, doorConfigData.KeepOpenTimeZone, 
                    doorConfigData.PunchInterTime);
        }

        private void RemoveTimeZones(RemoveTimeZoneData data)
        {
            if (data.ExcludeAll)
                _watchComm.DeleteAllInBioTimeZones();
            else
                _watchComm.DeleteInBioTimeZone(data.Id);
        }

        private Transaction[] SendRepositioningMRPRecordsPointer(RepositioningMRPRecordsPointerData rrp)
        {
            Transaction[] transactions = null;

            if (rrp.Date == null)
            {
                transactions = _watchComm.GetTransactions(true);
            }
            else
            {
                transactions = _watchComm.GetTransactions(rrp.Date.Value, DateTime.Now);
            }

            return transactions;
        }

        private void SendTimeZoneData(TimeZoneData data)
        {
            InBioTimeZone inBioTimezone = new InBioTimeZone();
            inBioTimezone.TimezoneId = data.Id;
            inBioTimezone.SetTime(TZTypeEnum.TZ_SUNDAY, TZNumberTypeEnum.TZNUMBER1, data.Sunday.TZ1Begin, data.Sunday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_SUNDAY, TZNumberTypeEnum.TZNUMBER2, data.Sunday.TZ2Begin, data.Sunday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_SUNDAY, TZNumberTypeEnum.TZNUMBER3, data.Sunday.TZ3Begin, data.Sunday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_MONDAY, TZNumberTypeEnum.TZNUMBER1, data.Monday.TZ1Begin, data.Monday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_MONDAY, TZNumberTypeEnum.TZNUMBER2, data.Monday.TZ2Begin, data.Monday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_MONDAY, TZNumberTypeEnum.TZNUMBER3, data.Monday.TZ3Begin, data.Monday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_TUESDAY, TZNumberTypeEnum.TZNUMBER1, data.Tuesday.TZ1Begin, data.Tuesday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_TUESDAY, TZNumberTypeEnum.TZNUMBER2, data.Tuesday.TZ2Begin, data.Tuesday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_TUESDAY, TZNumberTypeEnum.TZNUMBER3, data.Tuesday.TZ3Begin, data.Tuesday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_WEDNESDAY, TZNumberTypeEnum.TZNUMBER1, data.Wednesday.TZ1Begin, data.Wednesday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_WEDNESDAY, TZNumberTypeEnum.TZNUMBER2, data.Wednesday.TZ2Begin, data.Wednesday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_WEDNESDAY, TZNumberTypeEnum.TZNUMBER3, data.Wednesday.TZ3Begin, data.Wednesday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_THURSDAY, TZNumberTypeEnum.TZNUMBER1, data.Thursday.TZ1Begin, data.Thursday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_THURSDAY, TZNumberTypeEnum.TZNUMBER2, data.Thursday.TZ2Begin, data.Thursday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_THURSDAY, TZNumberTypeEnum.TZNUMBER3, data.Thursday.TZ3Begin, data.Thursday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_FRIDAY, TZNumberTypeEnum.TZNUMBER1, data.Friday.TZ1Begin, data.Friday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_FRIDAY, TZNumberTypeEnum.TZNUMBER2, data.Friday.TZ2Begin, data.Friday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_FRIDAY, TZNumberTypeEnum.TZNUMBER3, data.Friday.TZ3Begin, data.Friday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.TZ_SATURDAY, TZNumberTypeEnum.TZNUMBER1, data.Saturday.TZ1Begin, data.Saturday.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_SATURDAY, TZNumberTypeEnum.TZNUMBER2, data.Saturday.TZ2Begin, data.Saturday.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.TZ_SATURDAY, TZNumberTypeEnum.TZNUMBER3, data.Saturday.TZ3Begin, data.Saturday.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY, TZNumberTypeEnum.TZNUMBER1, data.Holiday1.TZ1Begin, data.Holiday1.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY, TZNumberTypeEnum.TZNUMBER2, data.Holiday1.TZ2Begin, data.Holiday1.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY, TZNumberTypeEnum.TZNUMBER3, data.Holiday1.TZ3Begin, data.Holiday1.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY2, TZNumberTypeEnum.TZNUMBER1, data.Holiday2.TZ1Begin, data.Holiday2.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY2, TZNumberTypeEnum.TZNUMBER2, data.Holiday2.TZ2Begin, data.Holiday2.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY2, TZNumberTypeEnum.TZNUMBER3, data.Holiday2.TZ3Begin, data.Holiday2.TZ3End);

            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY3, TZNumberTypeEnum.TZNUMBER1, data.Holiday3.TZ1Begin, data.Holiday3.TZ1End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY3, TZNumberTypeEnum.TZNUMBER2, data.Holiday3.TZ2Begin, data.Holiday3.TZ2End);
            inBioTimezone.SetTime(TZTypeEnum.HOLIDAY3, TZNumberTypeEnum.TZNUMBER3, data.Holiday3.TZ3Begin, data.Holiday3.TZ3End);

            _watchComm.SetInBioTimeZone(inBioTimezone);
        }


        private void SendRequest(BaseMessage message)
        {
            string userToken = Guid.NewGuid().ToString();
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(userToken);

            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Empty && _currentListRequestType == ListType.Empty)
                    _currentRequestType = message.Type;
                else
                    throw new Exception(String.Format(CommBus.MSG_PROCESSING_ANOTHER_COMMAND, HardwareContexts[0].HardwareId));
            }

            this._currentMessageData = message.Data;

            // Processando a mensagem de forma assíncrona.
            Action action = () =>
            {
                Exception exResult = null;
                Exception exWatch = null;

                try
                {
                    SendMessage();
                }
                catch (DeviceConnectionException dex)
                {
                    ResetConnectionStatus();
                    exWatch = dex;
                }
                catch (Exception ex)
                {
                    exResult = ex;
                    CommunicationLogger.Log("DefaultFileLogger", LogType.Error, ex.Message, null, ex);
                }
                finally
                {
                    if (exWatch == null)
                    {
                        SetConnectionStatus();
                    }
                    else
                    {
                        exResult = exWatch;
                    }

                    CommunicationCompletedEventArgs eventArgs = new CommunicationCompletedEventArgs(exResult, false, null, 0, this.HardwareContexts[0].HardwareId, _currentMessageData);
                    asyncOp.PostOperationCompleted(RequestCompletedCallback, eventArgs);
                }
            };

            action.BeginInvoke(null, null);
        }

        private void RequestCompletedCallback(object state)
        {
            ResultData result = new ResultData();
            IMessageData data = null;
            MessageType messageType = _currentRequestType;
            Exception ex = null;

            CommunicationCompletedEventArgs e = (CommunicationCompletedEventArgs)state;

            _currentRequestType = MessageType.Empty;

            if (messageType == MessageType.ExistsFingerprint || messageType == MessageType.RequestStatusInbio)
            {
                data = _currentMessageData;
            }
            else
            {


                if (e.Error == null)
                {
                    result.Status = ResultStatusType.Success;
                }
                else
                {
                    result.Status = ResultStatusType.Error;
                    ex = new Exception(String.Format(CommBus.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, messageType) +
                                                    Environment.NewLine + Environment.NewLine +
                                                    "WatchComm exception: " + e.Error.Message);
                }

                data = result;
            }

            if (messageType != MessageType.RequestListOfCredentials && messageType != MessageType.RequestListOfFingerprints)
            {
                RaiseEvent(messageType, ex, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, data);
            }
        }

        #endregion

        #region Public Methods

        public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null);
            }
        }

        public override void AddCredential(int hardwareId, AddCredentialData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.AddCredential, ex, false, null, hardwareId, null);
            }
        }

        public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveCredential, ex, false, null, hardwareId, null);
            }
        }

        public override void SendFingerprint(int hardwareId, SendFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendFingerprint, ex, false, null, hardwareId, null);
            }
        }

        public override void RemoveFingerprint(int hardwareId, RemoveFingerprintData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveFingerprint, ex, false, null, hardwareId, null);
            }
        }

        public override void ClearFingerprintsProgramming(int hardwareId, ClearFingerprintsProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearFingerprintProgramming, ex, false, null, hardwareId, null);
            }
        }

        public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId, null);
            }
        }

        public override void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.ClearAllProgramming, ex, false, null, hardwareId, null);
            }
        }

        public override void SetIpGatewaySubnetMask(int hardwareId, SetIpGatewaySubnetMaskData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetIpGatewaySubnetMask, ex, false, null, hardwareId, null);
            }
        }

        public override void SetUserAuthorizeDoor(int hardwareId, UserAuthorizeData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetUserConfiguration, ex, false, null, hardwareId, null);
            }
        }

        public override void RemoveUserAuthorizeDoor(int hardwareId, RemoveUserAuthorizeData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveUserConfiguration, ex, false, null, hardwareId, null);
            }
        }

        public override void SetDoorConfig(int hardwareId, SetDoorConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetDoorConfigurationsInBio, ex, false, null, hardwareId, null);
            }
        }

        public override void SetInBioConfig(int hardwareId, SetInBioConfigData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetInBioConfig, ex, false, null, hardwareId, null);
            }
        }

        public override void Restart(int hardwareId)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(new Restart());
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.Restart, ex, false, null, hardwareId, null);
            }
        }

        public override void SetTimeZone(int hardwareId, TimeZoneData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SetTimeZone, ex, false, null, hardwareId, null);
            }
        }

        public override void SetTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> messages = new List<BaseMessage>();
                foreach (TimeZoneData vo in timeZoneList)
                {
                    messages.Add(MessageFactory.Create(vo));
                }
                SendList(ListType.SetTimezone, messages);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.SetTimezone);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void RemoveTimeZoneList(int hardwareId, List<TimeZoneData> timeZoneList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> removeMessages = new List<BaseMessage>();
                foreach (TimeZoneData timeZone in timeZoneList)
                    removeMessages.Add(MessageFactory.Create(timeZone));

                SendList(ListType.SetTimezone, removeMessages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.SetTimezone);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void RemoveTimeZone(int hardwareId, RemoveTimeZoneData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RemoveTimeZone, ex, false, null, hardwareId, null);
            }
        }

        public override void RepositioningMRPRecordsPointer(int hardwareId, RepositioningMRPRecordsPointerData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RepositioningMRPRecordsPointer, ex, false, null, hardwareId, null);
            }
        }

        public override void RequestListOfFingerprints(int hardwareId, RequestListOfFingerprintsData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RequestListOfFingerprints, ex, false, null, hardwareId, null);
            }
        }

        private void SendList(ListType listRequestType, List<BaseMessage> messages, bool addItems = true)
        {
            if (!this.ValidateEmptyList(messages.Count, this.HardwareContexts[0].HardwareId, listRequestType, addItems))
                return;

            lock (_syncRequest)
            {
                if (_currentRequestType == MessageType.Empty && _currentListRequestType == ListType.Empty)
                    _currentListRequestType = listRequestType;
                else
                    throw new Exception(String.Format(CommBus.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
            }

            Exception resultEx = null;
            Exception ex = null;

            try
            {
                // Variáveis
                _listRequestResultCancelled = false;

                switch (listRequestType)
                {
                    case ListType.Credential:
                        _currentRequestType = addItems ? MessageType.AddCredential : MessageType.RemoveCredential;
                        break;
                    case ListType.Fingerprint:
                        _currentRequestType = addItems ? MessageType.SendFingerprint : MessageType.RemoveFingerprint;
                        break;
                    case ListType.SetTimezone:
                        _currentRequestType = addItems ? MessageType.SetTimeZone : MessageType.RemoveTimeZone;
                        break;
                }

                List<IMessageData> innerListMessages = new List<IMessageData>();

                for (int i = 0; i < messages.Count; i++)
                {
                    innerListMessages.Add(messages[i].Data);
                }

                // Processando item a item da lista.
                for (int i = 0; i < innerListMessages.Count; i++)
                {
                    if (_listRequestResultCancelled)
                        break;

                    _currentMessageData = innerListMessages[i];

                    // Execução padrão de tarefas.
                    bool hasError = false;
                    int numTries = 0;

                    do
                    {
                        hasError = false;

                        try
                        {
                            SendMessage();
                        }
                        catch (Exception exItem)
                        {
                            hasError = true;
                            ex = exItem;
                        }

                        numTries++;
                    } while (hasError && numTries < 3 && !_listRequestResultCancelled);

                    Exception actionEx = null;

                    if (hasError)
                    {
                        actionEx = new Exception(String.Format(String.Concat(CommBus.MSG_COMMAND_COULD_NOT_BE_SENT, "\r\n", ex), this.HardwareContexts[0].HardwareId, _currentRequestType));
                    }

                    CommunicationListProgressChangedEventArgs eventArgs = new CommunicationListProgressChangedEventArgs(actionEx,
                                                                                                                        _listRequestResultCancelled,
                                                                                                                        null,
                                                                                                                        this.CommunicationId,
                                                                                                                        this.HardwareContexts[0].HardwareId,
                                                                                                                        _currentListRequestType,
                                                                                                                        i,
                                                                                                                        innerListMessages.Count,
                                                                                                                        _currentMessageData,
                                                                                                                        addItems);
                    RaiseListProgressChanged(eventArgs);
                    ex = null;
                }
            }
            catch (DeviceConnectionException dex)
            {
                ResetConnectionStatus();
                resultEx = dex;
            }
            catch (Exception generalEx)
            {
                ex = generalEx;
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, generalEx.Message, null, generalEx);
            }
            finally
            {
                _currentListRequestType = ListType.Empty;
                _currentRequestType = MessageType.Empty;

                if (resultEx == null)
                {
                    SetConnectionStatus();
                }
                else
                {
                    ex = resultEx;
                }

                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                    _listRequestResultCancelled,
                    null,
                    this.CommunicationId,
                    this.HardwareContexts[0].HardwareId,
                    listRequestType,
                    addItems);

                this.RaiseListCompleted(eventArgs);

                _waitCommand = false;
            }
        }

        public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> messages = new List<BaseMessage>();
                AddCredentialData data = null;
                foreach (var vo in credentialList)
                {
                    data = new AddCredentialData();
                    data.Code = vo.Code;
                    data.DocumentNumber = vo.DocumentNumber;
                    data.Password = vo.Password;
                    data.UserAuthorizeList = vo.PeriodDoors?.Select(p => new UserAuthorizeData()
                    {
                        DoorId = Convert.ToInt16(p.DoorNumber.ToString()),
                        RegistrationNumber = vo.DocumentNumber,
                        TimeZoneId = p.PeriodNumber
                    }).ToList();

                    messages.Add(MessageFactory.Create(data));
                }
                SendList(ListType.Credential, messages);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.Credential);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> messages = new List<BaseMessage>();
                RemoveCredentialData data = null;
                foreach (var vo in credentialList)
                {
                    data = new RemoveCredentialData();
                    data.Code = vo.Code;
                    data.DocumentNumber = vo.DocumentNumber;

                    messages.Add(MessageFactory.Create(data));
                }
                SendList(ListType.Credential, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.Credential);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void AddFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> messages = new List<BaseMessage>();
                SendFingerprintData sendFingerData = null;
                foreach (var vo in fingerprintList)
                {
                    sendFingerData = new SendFingerprintData();
                    sendFingerData.Code = vo.Code;
                    sendFingerData.DefaultFingerprintType = vo.DefaultFingerprintType;
                    sendFingerData.DocumentNumber = vo.DocumentNumber;
                    sendFingerData.Template = vo.Template;
                    messages.Add(MessageFactory.Create(sendFingerData));
                }
                SendList(ListType.Fingerprint, messages);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.Fingerprint);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void RemoveFingerprintList(int hardwareId, List<FingerprintVO> fingerprintList)
        {
            try
            {
                _waitCommand = true;
                List<BaseMessage> messages = new List<BaseMessage>();
                RemoveFingerprintData removeFingerData = null;
                foreach (var vo in fingerprintList)
                {
                    removeFingerData = new RemoveFingerprintData();
                    removeFingerData.Code = vo.Code;
                    removeFingerData.DocumentNumber = vo.DocumentNumber;

                    messages.Add(MessageFactory.Create(removeFingerData));
                }
                SendList(ListType.Fingerprint, messages, false);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.Fingerprint);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void CancelList(int hardwareId)
        {
            lock (_syncRequest)
            {
                if (_currentListRequestType != ListType.Empty)
                    this._listRequestResultCancelled = true;
            }
        }

        public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
        {
            
        }

        public override void ConfirmAnswerToTheBiometrics(int hardwareId, ConfirmAnswerToTheBiometricsData data, ControlData controlData)
        {
            
        }

        public override void GetAllPerson(int hardwareId, List<string> registrationNumbers = null)
        {
            try
            {
                _waitCommand = true;
                var messageFingerprint = MessageFactory.Create(new RequestListOfFingerprintsData()
                                                {
                                                    FingerprintStatusType = FingerprintStatusType.Both
                                                });
                this.SendRequest(messageFingerprint);
            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs eventArgs = new CommunicationListCompletedEventArgs(ex,
                                                                                                        false,
                                                                                                        null,
                                                                                                        this.CommunicationId,
                                                                                                        hardwareId,
                                                                                                        ListType.GetAllPerson);
                this.RaiseListCompleted(eventArgs);
            }
            finally
            {
                _waitCommand = false;
            }
        }

        public override void SendAllConfigurations(int hardwareId, SendAllConfigurationsData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.SendAllConfigurations, ex, false, null, hardwareId, null);
            }
        }

        #endregion
        #region Operations

        public override void InquireStatus(int hardwareId)
        {
            try
            {
                _waitCommand = true;
                BaseMessage message = MessageFactory.Create(MessageType.InquireStatus);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                RaiseEvent(MessageType.RequestStatusInbio, ex, false, null, hardwareId, null);
            }
            finally
            {
                _waitCommand = false;
            }
        }
        public override void AllowAnAccess(int hardwareId, AllowAnAccessData data)
        {
            try
            {
                _waitCommand = true;
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception exception)
            {
                RaiseEvent(MessageType.AllowAnAccess, exception, false, null, hardwareId, null);
            }
            finally
            {
                _waitCommand = false;
            }
        }
        #endregion

        private void GetStatus(StatusResponseData statusData)
        {
            try
            {
                _waitCommand = true;
                List<PersonAllDataF300AC> allPersons = _watchComm.GetAllPersons();
                statusData.PersonOccupation = allPersons?.Count ?? 0;
                statusData.CredentialOccupation = allPersons?.Count(x => x.CardData != null) ?? 0;

                var fps = _watchComm.InquiryFingerPrints(false);
                statusData.FingerPrintOccupation = fps?.Count() ?? 0;
                
                var transactions = _watchComm.GetTransactions(false);
                statusData.RecordCount = transactions?.Count() ?? 0;

                var statusDictionary = _watchComm.GetStatusInDictionary("DateTime,FirmVer,ReaderCount,~SerialNumber,~ZKFPVersion,");
                statusData.CurrentDateTime = statusDictionary.ContainsKey("DateTime") ? Convert.ToDateTime(statusDictionary["DateTime"].ToString()) : DateTime.Now;
                statusData.FirmwareVersion = statusDictionary.ContainsKey("FirmVer") ? statusDictionary["FirmVer"].ToString() : String.Empty;
                statusData.ReaderCount = statusDictionary.ContainsKey("ReaderCount") ? int.Parse(statusDictionary["ReaderCount"].ToString()) : 0;
                statusData.SerialNumber = statusDictionary.ContainsKey("~SerialNumber") ? statusDictionary["~SerialNumber"].ToString() : String.Empty;
                statusData.BiometricSensorFirmwareVersion = statusDictionary.ContainsKey("~ZKFPVersion") ? String.Concat("ZKFPVersion: ", statusDictionary["~ZKFPVersion"].ToString()) : String.Empty;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                _waitCommand = false;
            }
        }

        private void RTLogTimerCallback(object state)
        {
            _rtLogTimer.Change(Timeout.Infinite, Timeout.Infinite);

            try
            {
                if(this.IsConnected && this.IsCommunicating)
                    _watchComm.GetRTLog();
            }
            catch (Exception ex)
            {
                return;
            }
            finally
            {
                _rtLogTimer.Change(GETRTLOG_INTERVAL, GETRTLOG_INTERVAL);
            }
        }

        private void OnRtLogCompletedEvent(Transaction rtLog, bool error)
        {
            if (!error)
            {
                Transaction[] transactions = { rtLog };

                CollectRecordData message = RTLogMarkingConvert(transactions);

                if (message != null)
                {
                    RaiseEvent(MessageType.RTLog, null, false, null, this.HardwareContexts[0].HardwareId, message);
                }
            }
            else
            {
                CommunicationLogger.Log("DefaultFileLogger", LogType.Error, "Error receiving data from OnRtLogCompletedEvent", null, null);
            }
        }

        private CollectRecordData RTLogMarkingConvert(Transaction[] transactions)
        {
            CollectRecordData message = new CollectRecordData();

            if (transactions != null && transactions.Length > 0)
            {
                // Processa os registros encontrados
                foreach (Transaction tr in transactions)
                {
                    RecordVO r = new RecordVO();
                    r.AccessDateTime = tr.Time;
                    r.DocumentNumber = tr.PersonId;
                    r.Code = tr.CardNumber;
                    r.Function = "01";
                    r.DoorId = (int)tr.DoorId;
                    r.ReaderId = tr.InOutState;
                    bool isValidRecord = true;

                    switch ((Transaction.VerifiedTypeEnum)tr.Verified)
                    {
                        case Transaction.VerifiedTypeEnum.OnlyCard:
                            r.AccessInquiry = AccessInquiryType.WithoutValidationAcessCodeOrRegistration;
                            break;
                        case Transaction.VerifiedTypeEnum.OnlyFinger:
                            r.AccessInquiry = AccessInquiryType.Biometry;
                            break;
                        case Transaction.VerifiedTypeEnum.OnlyPassWord:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistration;
                            break;
                        case Transaction.VerifiedTypeEnum.FP_Card:
                            r.AccessInquiry = AccessInquiryType.BiometryOrAccessCode;
                            break;
                        case Transaction.VerifiedTypeEnum.CARD_PLUS_PASSWORD:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndAccessCode;
                            break;
                        case Transaction.VerifiedTypeEnum.FP_PLUS_PASSWORD:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndBiometry;
                            break;
                        case Transaction.VerifiedTypeEnum.NUM_CARD_PLUS_PASS:
                            r.AccessInquiry = AccessInquiryType.OnlyRegistrationAndAccessCodeAndBiometry;
                            break;
                        case (Transaction.VerifiedTypeEnum)200:
                            r.AccessInquiry = AccessInquiryType.OnlyBiometry;
                            break;
                        case Transaction.VerifiedTypeEnum.CARD_PLUS_FP:
                            break;
                        case Transaction.VerifiedTypeEnum.ALL:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                        case Transaction.VerifiedTypeEnum.PASSWORD_OTHER:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                        case Transaction.VerifiedTypeEnum.PASSWORD_FP:
                            //Não existe mapeamento de "Tipo de Consulta" para esse valor na documentação do impl e por isso não estamos realizando o mapeamento.
                            break;
                    }

                    switch (tr.EventType)
                    {
                        case 202:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            r.AccessInquiry = AccessInquiryType.OnlyAccessCode;
                            break;
                        case 0:
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 14:
                        case 15:
                        case 16:
                        case 17:
                        case 18:
                        case 19:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        case 8:
                        case 12:
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        case 9:
                        case 13:
                            r.AccessEvent = AccessEventType.AlarmButton;
                            break;
                        case 30:
                            r.AccessEvent = AccessEventType.Tampering;
                            break;
                        case 33:
                        case 34:
                            r.AccessEvent = AccessEventType.AccessDenied;
                            break;
                        case 21:
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 27:
                        case 28:
                        case 29:
                        case 35:
                        case 36:
                            r.AccessEvent = AccessEventType.Opening;
                            break;
                        case 207:
                            r.AccessInquiry = AccessInquiryType.Biometry;
                            r.AccessEvent = AccessEventType.AccessCardOrDoor;
                            break;
                        default:
                            isValidRecord = false;
                            break;
                    }

                    if (isValidRecord)
                        message.Records.Add(r);
                }
            }

            return message;
        }

        public void RTLog(bool active)
        {
        }
    }
}
