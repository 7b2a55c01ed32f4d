using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Messages;
using System.Net.Sockets;

namespace JaltaRen.Communication.Provider
{
  public class MicropointXpCommunication : Communication
  {
    private Timer _requestTimer = null;

    private MessageType _currentRequestType = MessageType.NoType;
    private int _requestCount = 0;
    private string _currentRequest = string.Empty;

    private ListType _currentListRequestType = ListType.NoType;
    private bool _listRequestResultReady = false;
    private Exception _listRequestResultError = null;
    private Exception _listRequestResultInvalidMessageError = null;
    private bool _listRequestResultCancelled = false;
    private object _listRequestResultState = null;

    private int _responseCount = 0;
    private bool _sendResponse = false;

    private readonly object _syncRequest = new object();
    private readonly object _syncListRequest = new object();
    private readonly object _syncListRequestResult = new object();

    private char _currentResponseNumber = char.MaxValue;
    private string _currentResponse = string.Empty;

    public MicropointXpCommunication(CommunicationConfig config) : base(config) 
    {
      _requestTimer = new Timer(new TimerCallback(RequestTimerCallback), null, Timeout.Infinite, Timeout.Infinite);
    }    

    protected override void OnReceiveCompleted(object sender, NetworkClientCompletedEventArgs e)
    {
      BaseMessage message = null;
      try
      {
        base.OnReceiveCompleted(sender, e);

        if (e.Message == "" && e.Error is SocketException)
        {
          IsConnected = false;
          RaiseDisconnectCompleted(null, e.Cancelled, e.UserState);
        }

        LogNetworkTrace(e.Message, "Hardware", this.Network.Info);

        message = this.Protocol.DecodeMessage(e.Message);
        if (message != null)
        {
          this.RestartConnectionStatusChanged();

          if (message.IsSoftwareControl)
          {
            _requestTimer.Change(Timeout.Infinite, Timeout.Infinite);
            if (_currentListRequestType == ListType.NoType)
            {
              if (message.Type == MessageType.Error)
              {
                ResultData errorData = (ResultData)message.Data;
                if (errorData != null && errorData.Status == ResultStatusType.Busy)
                {
                  Task.Factory.StartNew(() => { Thread.Sleep(500); })
                    .ContinueWith(delegate(Task t)
                    {
                      this.Network.Send(_currentRequest);
                      LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                    });                 
                }
                else
                {
                  MessageType finalType = _currentRequestType;
                  _currentRequestType = MessageType.NoType;
                  RaiseEvent(finalType, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                }               
              }
              else
              {
                MessageType finalType = _currentRequestType;
                _currentRequestType = MessageType.NoType;
                RaiseEvent(finalType, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
              }
            }
            else
            {
              Exception finalError = null;
              ResultData data = (ResultData)message.Data;
              if (data.Status != ResultStatusType.Ok)
              {
                if (data.Status == ResultStatusType.Busy)
                {
                  finalError = new MicropointXpEquipamentBusyException(string.Format(JaltaRenCommunicationStrings.MSG_EQUIPAMENT_BUSY, HardwareContexts[0].HardwareId));
                }
                else
                {
                  finalError = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, _currentRequestType));
                }
              }

              _currentRequestType = MessageType.NoType;
              this.SetListRequestResult(e.Error, finalError, _listRequestResultCancelled, _listRequestResultState);
            }
          }
          else if (_currentResponseNumber == message.Number && _responseCount < 3)
          {
            if (_sendResponse)
            {
              this.Network.Send(_currentResponse);
              this.LogNetworkTrace(_currentResponse, "Software", this.Network.Info);
              _responseCount++;
            }
          }
          else
          {
            _sendResponse = false;
            switch (message.Type)
            {
              case MessageType.StatusInquiry:
                EmptyData statusInquiryData = (EmptyData)message.Data;
                HardwareContexts[0].ExistsRecord = statusInquiryData.ExistsRecord;
                HardwareContexts[0].OperationMode = statusInquiryData.OperationModeType;
                HardwareContexts[0].IsActuated = statusInquiryData.IsActuated;
                HardwareContexts[0].IntrusionDetected = statusInquiryData.IntrusionDetected;
                SendAck(message.Number);
                if ((_currentRequestType != MessageType.NoType) && (_currentRequestType != MessageType.UpdateFirmware) && (!string.IsNullOrEmpty(_currentRequest)))
                {
                  this.Network.Send(_currentRequest);
                  this.LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                }
                break;
              case MessageType.RequestAccess:
                RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                break;
              case MessageType.SetDateHourAutomatically:
                SendAck(message.Number);
                RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                break;
              case MessageType.RequestOperation:
                RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, this.HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                break;                
            }
          }
        }
      }
      catch (Exception) {}
      finally
      {
        // A message that came behind this one in the same read is still in the buffer.
        if (message != null)
          OnReceiveCompleted(sender, new NetworkClientCompletedEventArgs(null, e.Cancelled, e.UserState, e.Id));
      }
    }

    private void RequestTimerCallback(object state)
    {
      Util.SetCulture();
      try
      {
        _requestTimer.Change(Timeout.Infinite, Timeout.Infinite);
        _requestCount++;
        if (_requestCount < 3)
        {
          this.Network.Send(_currentRequest);
          this.LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
          _requestTimer.Change(OperationTimeout, OperationTimeout);
        }
        else
        {
          Exception finalError = new Exception(string.Format(JaltaRenCommunicationStrings.MSG_COMMAND_COULD_NOT_BE_SENT, this.HardwareContexts[0].HardwareId, _currentRequestType));
          MessageType finalType = _currentRequestType;
          _currentRequestType = MessageType.NoType;
          _currentRequest = string.Empty;
          _requestCount = 0;
          if (_currentListRequestType == ListType.NoType)
          {
            RaiseEvent(finalType, finalError, false, null, this.HardwareContexts[0].HardwareId, null, null);
          }
          else
          {
            SetListRequestResult(finalError, null, false, null);
          }
        }
      }
      catch (Exception) {}
    }

    private void SendRequest(BaseMessage message)
    {
      lock (_syncRequest)
      {
        if (_currentRequestType == MessageType.NoType)
        {
          _currentRequestType = message.Type;          
        }
        else
        {
          throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
        }
      }

      try
      {
        _currentRequest = SendMessage(message);
        _requestCount = 0;
        _requestTimer.Change(OperationTimeout, OperationTimeout);
      }
      catch
      {
        _currentRequestType = MessageType.NoType;
        _currentRequest = string.Empty;
        _requestCount = 0;

        throw;
      }
    }

    private void SendResponse(BaseMessage message)
    {
      _currentResponse = SendMessage(message);
      _currentResponseNumber = message.Number;
      _responseCount = 0;
      _sendResponse = true;
    }

    private string SendMessage(BaseMessage message)
    {
      message.Address = this.HardwareContexts[0].Address;
      string messageEncoded = this.Protocol.EncodeMessage(message);      
      this.Network.Send(messageEncoded);
      this.LogNetworkTrace(messageEncoded, "Software", this.Network.Info);
      return messageEncoded;
    }

    private void SendAck(char messageNumber) 
    {
      BaseMessage ackMessage = MessageFactory.Create(new AckData() { DefaultMessage = this.DefaultMessage });
      ackMessage.Number = messageNumber;
      this.SendResponse(ackMessage);      
    }

    public override void AccessResponse(int hardwareId, AccessResponseData data, ControlData controlData)
    {
      Exception error = null;
      try
      {
        BaseMessage message = MessageFactory.Create(data);
        message.SetControlData(controlData);
        SendResponse(message);
      }
      catch (Exception ex)
      {
        error = ex;
      }
      finally
      {
        this.RaiseEvent(MessageType.RequestAccessResponse, error, false, null, hardwareId, null, null);
      }
    }

    public override void ActivateOrDeactivateEquipment(int hardwareId, ActivateOrDeactivateEquipmentData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.ActivateOrDeactivateEquipment, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AddCredential(int hardwareId, AddCredentialData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.AddCredencial, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AddSupervisor(int hardwareId, AddSupervisorData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.AddSupervisor, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AllowAnAccess(int hardwareId, AllowAnAccessData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.AllowAnAccess, ex, false, null, hardwareId, null, null);
      }
    }

    public override void BarCardEncryption(int hardwareId, BarCardEncryptionData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.CardProgrammingForBarCodeEncryption, ex, false, null, hardwareId, null, null);
      }
    }

    public override void ClearAllProgramming(int hardwareId, ClearAllProgrammingData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.ClearAllProgramming, ex, false, null, hardwareId, null, null);
      }
    }

    public override void ClearCredentialProgramming(int hardwareId, ClearCredentialProgrammingData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.ClearCredentialProgramming, ex, false, null, hardwareId, null, null);
      }
    }

    public override void ClearFunctionAndSystemMessageProgramming(int hardwareId,
      ClearFunctionAndSystemMessageProgrammingData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.ClearFunctionAndSystemMessageProgramming, ex, false, null, hardwareId, null, null);
      }
    }

    public override void ClearSupervisorProgramming(int hardwareId, ClearSupervisorProgrammingData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.ClearSupervisorProgramming, ex, false, null, hardwareId, null, null);
      }
    }

    public override void ConfirmCollectRecord(int hardwareId, ConfirmCollectRecordData data, ControlData controlData)
    {
      this.SendAck(controlData.Number);
    }

    public override void InquireStatus(int hardwareId)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(MessageType.InquireStatus);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.InquireStatus, ex, false, null, hardwareId, null, null);
      }
    }

    public override void RemoveCredential(int hardwareId, RemoveCredentialData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.RemoveCredencial, ex, false, null, hardwareId, null, null);
      }
    }

    public override void SetDateTimeDST(int hardwareId, SetDateTimeDSTData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.SetDateTimeDST, ex, false, null, hardwareId, null, null);
      }
    }

    public override void SetGeneralConfig(int hardwareId, SetGeneralConfigData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.SetGeneralConfig, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AddFunction(int hardwareId, AddFunctionData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.AddFunction, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AddSystemMessage(int hardwareId, AddSystemMessageData data)
    {
      try
      {
        BaseMessage message = JaltaRen.Communication.Messages.MessageFactory.Create(data);
        SendRequest(message);
      }
      catch (Exception ex)
      {
        this.RaiseEvent(MessageType.AddSystemMessage, ex, false, null, hardwareId, null, null);
      }
    }

    public override void AddCredentialList(int hardwareId, List<CredentialVO> credentialList)
    {
      try
      {
        List<BaseMessage> messages = new List<BaseMessage>();
        AddCredentialData credential = null;

        foreach (CredentialVO vo in credentialList)
        {
          credential = new AddCredentialData();
          credential.Code = vo.Code;
          credential.Password = vo.Password;
          messages.Add(JaltaRen.Communication.Messages.MessageFactory.Create(credential));
        }

        this.SendList(hardwareId , ListType.Credencial, messages);
      }
      catch (Exception ex)
      {
        var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Credencial, true);

        this.RaiseListCompleted(e);
      }
    }

    public override void AddSupervisorList(int hardwareId, List<SupervisorVO> supervisorList)
    {
      try
      {
        List<BaseMessage> messages = new List<BaseMessage>();
        AddSupervisorData supervisor = null;

        foreach (SupervisorVO vo in supervisorList)
        {
          supervisor = new AddSupervisorData();
          supervisor.Code = vo.Code;
          supervisor.Password = vo.Password;
          supervisor.HasChangeDateAndTimePermission = vo.HasChangeDateAndTimePermission;
          supervisor.HasTechnicalMenuPermission = vo.HasTechnicalMenuPermission;
          messages.Add(JaltaRen.Communication.Messages.MessageFactory.Create(supervisor));
        }

        this.SendList(hardwareId, ListType.Supervisor, messages);
      }
      catch (Exception ex)
      {
        var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Supervisor, true);

        this.RaiseListCompleted(e);
      }
    }

    public override void AddFunctionList(int hardwareId, List<FunctionVO> functionList)
    {
      try
      {
        List<BaseMessage> messages = new List<BaseMessage>();
        AddFunctionData function = null;

        foreach (FunctionVO vo in functionList)
        {
          function = new AddFunctionData();
          function.Code = vo.Code;
          function.Text = vo.Text;
          function.ActivateFunction = vo.ActivateFunction;
          function.InquireCardList = vo.InquireCardList;
          function.RespectActuation = vo.RespectActuation;
          function.CheckTimeSlot = vo.CheckTimeSlot;
          function.ProtectedFunction = vo.ProtectedFunction;
          function.AllowAccessThroughKeyboard = vo.AllowAccessThroughKeyboard;
          function.StoreBlockedRecords = vo.StoreBlockedRecords;
          function.StoreAllowedRecords = vo.StoreAllowedRecords;
          messages.Add(JaltaRen.Communication.Messages.MessageFactory.Create(function));
        }

        this.SendList(hardwareId, ListType.Function, messages);
      }
      catch (Exception ex)
      {
        var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Function, true);

        this.RaiseListCompleted(e);
      }
    }

    public override void AddSystemMessageList(int hardwareId, List<SystemMessageVO> systemMessageList)
    {
      try
      {
        List<BaseMessage> messages = new List<BaseMessage>();
        AddSystemMessageData systemMessage = null;

        foreach (SystemMessageVO vo in systemMessageList)
        {
          systemMessage = new AddSystemMessageData();
          systemMessage.Code = vo.Code;
          systemMessage.Text = vo.Text;
          messages.Add(JaltaRen.Communication.Messages.MessageFactory.Create(systemMessage));
        }

        this.SendList(hardwareId, ListType.SystemMessage, messages);
      }
      catch (Exception ex)
      {
        var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.SystemMessage, true);

        this.RaiseListCompleted(e);
      }
    }

    public override void RemoveCredentialList(int hardwareId, List<CredentialVO> credentialList)
    {
      try
      {
        List<BaseMessage> messages = new List<BaseMessage>();
        RemoveCredentialData credential = null;

        foreach (CredentialVO vo in credentialList)
        {
          credential = new RemoveCredentialData();
          credential.Code = vo.Code;
          messages.Add(JaltaRen.Communication.Messages.MessageFactory.Create(credential));
        }

        this.SendList(hardwareId, ListType.Credencial, messages, false);
      }
      catch (Exception ex)
      {
        var e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Credencial, false);

        this.RaiseListCompleted(e);
      }
    }

    public override void CancelList(int hardwareId)
    {
      lock (_syncListRequest)
      {
        if (_currentListRequestType != ListType.NoType)
        {
          _listRequestResultCancelled = true;
        }
      }
    }

    private void SendList(int hardwareId, ListType listRequestType, List<BaseMessage> messages, bool operation = true)
    {
      if (!this.ValidateEmptyList(messages.Count, hardwareId, listRequestType, operation))
      {
        return;
      }

      lock (_syncListRequest)
      {
        if (_currentListRequestType == ListType.NoType)
        {
          _currentListRequestType = listRequestType;
        }
        else
        {
          throw new Exception(string.Format(JaltaRenCommunicationStrings.MSG_PROCESSING_ANOTHER_COMMAND, this.HardwareContexts[0].HardwareId));
        }
      }

      Action action = () =>
        {
          Exception finalError = null;
          try
          {
            _listRequestResultReady = false;
            _listRequestResultError = null;
            _listRequestResultInvalidMessageError = null;
            _listRequestResultCancelled = false;
            _listRequestResultState = null;

            CommunicationListProgressChangedEventArgs args = null;
            for (int i = 0; i < messages.Count; i++)
            {
              if (_listRequestResultCancelled)
              {
                break;
              }

              int count = 0;
              do
              {
                _listRequestResultReady = false;
                this.SendRequest(messages[i]);
                this.WaitListRequestResult();

                if (_listRequestResultInvalidMessageError is MicropointXpEquipamentBusyException)
                {
                  Thread.Sleep(500);
                }
                else
                {
                  count++;
                }
              }
              while (count < 3 && _listRequestResultInvalidMessageError != null && _listRequestResultError == null && !_listRequestResultCancelled);

              if (_listRequestResultError != null)
              {
                finalError = _listRequestResultError;
                break;
              }

              args = new CommunicationListProgressChangedEventArgs(_listRequestResultInvalidMessageError, _listRequestResultCancelled, _listRequestResultState, this.CommunicationId, hardwareId, listRequestType, i, messages.Count, messages[i].Data, operation);

              this.RaiseListProgressChanged(args);
            }
          }
          catch (Exception ex)
          {
            finalError = ex;
          }
          finally
          {
            _currentListRequestType = ListType.NoType;
            CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(finalError, _listRequestResultCancelled, _listRequestResultState, this.CommunicationId, hardwareId, listRequestType, operation);

            this.RaiseListCompleted(e);
          }
        };

      action.BeginInvoke(null, null);
    }

    private void SetListRequestResult(Exception error, Exception listItemError, bool cancelled, object state)
    {
      lock (_syncListRequestResult)
      {
        _listRequestResultReady = true;
        _listRequestResultError = error;
        _listRequestResultInvalidMessageError = listItemError;
        _listRequestResultCancelled = cancelled;
        _listRequestResultState = state;

        Monitor.PulseAll(_syncListRequestResult);
      }
    }

    private void WaitListRequestResult()
    {
      lock (_syncListRequestResult)
      {
        while (!_listRequestResultReady)
        {
          Monitor.Wait(_syncListRequestResult);
        }
      }
    }
  }
}
