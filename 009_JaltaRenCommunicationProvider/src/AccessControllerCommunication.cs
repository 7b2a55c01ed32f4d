/*
 * Extends the Biopoint device conversation with face handling for an access controller. Incoming
 * messages pass through SwitchRaiseEvents. Empty-data messages refresh the state of the first
 * hardware context, are acknowledged, and may trigger a resend of the pending request. Device
 * events are forwarded through RaiseEvent, and any other type falls through to the base class.
 * Outgoing face operations build messages with MessageFactory and hand them to SendRequest, or to
 * SendList for batches. An exception during that is turned into a completion event instead of
 * being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Entities;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Every handler in this class reads or writes HardwareContexts[0] only; other entries of that
    /// collection are never touched here.
    /// </summary>
    class AccessControllerCommunication : BiopointCommunication
    {
        public AccessControllerCommunication(CommunicationConfig config) : base(config)
        {
            
        }
        /// <summary>
        /// Dispatches one decoded incoming message by its type. A case listed here takes precedence
        /// over the base handling, so removing a case sends that type to base.SwitchRaiseEvents
        /// instead.
        /// </summary>
        protected override void SwitchRaiseEvents(BaseMessage message, NetworkClientCompletedEventArgs e)
        {
            switch (message.Type)
            {
                case MessageType.EmptyDataRequest:
                    #region EmptyDataRequest
                    // A pending EquipmentStatus request is cleared to 0 when this message arrives;
                    // that type is excluded from the resend below in any case.
                    if (_currentRequestType == MessageType.EquipmentStatus)
                    {
                        _currentRequestType = 0;
                    }
                    // The cast assumes the decoder placed an EmptyData object in message.Data for
                    // this type; any other data type throws InvalidCastException, which this
                    // method does not catch.
                    var emptyDataRequest = (EmptyData) message.Data;
                    this.HardwareContexts[0].ExistsRecord          = emptyDataRequest.ExistsRecord;
                    this.HardwareContexts[0].ExistsFingerprint     = emptyDataRequest.ExistsFingerprint;
                    this.HardwareContexts[0].OperationMode         = emptyDataRequest.OperationModeType;
                    this.HardwareContexts[0].FingerprintCount      = emptyDataRequest.FingerprintCount;
                    this.HardwareContexts[0].IsActuated            = emptyDataRequest.IsActuated;
                    this.HardwareContexts[0].IntrusionDetected     = emptyDataRequest.IntrusionDetected;
                    // The acknowledgement is sent before any resend, so the device gets the ack
                    // for this message first.
                    this.SendAck(message.Number);
                    // A resend needs all three conditions. For example, with _currentRequestType
                    // set to RemoveAllFaces and a non-empty _currentRequest, the same raw text
                    // goes out again and is logged as a Software trace; with None, EquipmentStatus
                    // or an empty string, nothing is sent.
                    if(_currentRequestType != MessageType.None && _currentRequestType != MessageType.EquipmentStatus 
                        && !string.IsNullOrEmpty(_currentRequest)) {
                        this.Network.Send(_currentRequest);
                        LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                    }
                    break;
                #endregion
                case MessageType.EmptyNewFormatDataRequest:
                    #region EmptyNewFormatDataRequest
                    // Same request bookkeeping as the old-format case; only the payload fields
                    // differ.
                    if (_currentRequestType == MessageType.EquipmentStatus)
                    {
                        _currentRequestType = 0;
                    }
                    var emptyNewFormatDataRequest = (EmptyNewFormatData)message.Data;
                    // This payload has no IsActuated or IntrusionDetected fields, so those context
                    // values keep whatever the last old-format message wrote.
                    this.HardwareContexts[0].ExistsRecord = emptyNewFormatDataRequest.ExistsRecordsInBatch;
                    // Customer maps to OffLine; every other mode maps to Monitoring. The decoder
                    // produces Customer for "00" and Terminal for anything else.
                    this.HardwareContexts[0].OperationMode =
                        (emptyNewFormatDataRequest.OperationModeType == OperationModeTypeEnum.Customer) ? EquipmentModeTypeEnum.OffLine : EquipmentModeTypeEnum.Monitoring;
                    this.HardwareContexts[0].ExistsFingerprint = emptyNewFormatDataRequest.ExistsFingerprint;
                    this.HardwareContexts[0].FingerprintCount = emptyNewFormatDataRequest.FingerprintCount;
                    this.HardwareContexts[0].ExistsFace = emptyNewFormatDataRequest.ExistsFace;
                    this.HardwareContexts[0].FaceCount = emptyNewFormatDataRequest.FaceCount;
                    this.HardwareContexts[0].FaceCountMax = emptyNewFormatDataRequest.FaceCountMax;

                    this.SendAck(message.Number);
                    if (_currentRequestType != MessageType.None && _currentRequestType != MessageType.EquipmentStatus
                        && !string.IsNullOrEmpty(_currentRequest))
                    {
                        this.Network.Send(_currentRequest);
                        LogNetworkTrace(_currentRequest, "Software", this.Network.Info);
                    }
                    break;
                #endregion
                // Most device events are passed on without an acknowledgement; in this method only
                // KeystrokeDataRequest and PowerFailureRequest call SendAck, and they do so before
                // RaiseEvent.
                case MessageType.DateAndTimeChangeRequest:
                    // The event carries the first context's HardwareId, the decoded data and the
                    // message's control data, plus the error, cancel flag and user state from the
                    // network arguments.
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData()); 
                break;


                case MessageType.ConfirmationOfAuthorizationAccessRequest:
                    #region Confirmation of authorization Access Request
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData()); 
                    break;
                #endregion

                #region WatchDog
                case MessageType.WatchDogRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region KeystrokeDataRequest
                case MessageType.KeystrokeDataRequest:
                    // SendAck runs before RaiseEvent, so the ack goes out regardless of what the
                    // event handlers then do.
                    this.SendAck(message.Number);
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData()); 
                    break;
                #endregion

                #region PowerFailureRequest
                case MessageType.PowerFailureRequest:
                    this.SendAck(message.Number);
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region DoorContactFaultRequest
                case MessageType.DoorContactFaultRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region DoorContactRestoreRequest
                case MessageType.DoorContactRestoreRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData()); 
                    break;
                #endregion

                #region LockLockerRequest
                case MessageType.LockLockerRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region UnlockLockRequest
                case MessageType.UnlockLockRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region BreakInAlarmRequest
                case MessageType.BreakInAlarmRequest:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                #endregion

                #region RequestListFacesResponse
                case MessageType.RequestListFacesResponse:
                    RaiseEvent(message.Type, e.Error, e.Cancelled, e.UserState, HardwareContexts[0].HardwareId, message.Data, message.GetControlData());
                    break;
                    #endregion

                    #region Default
                    default:
                    base.SwitchRaiseEvents(message, e); // access inquiries, records and the other Biopoint events
                    break;
                #endregion
            }
        }

        /// <summary>
        /// A successful send raises nothing here. An exception from building or sending is raised
        /// as a RequestFace event that carries the exception, with no data and no control data.
        /// </summary>
        public override void RequestFace(int hardwareId, RequestFaceData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RequestFace, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Same pattern as RequestFace; failures are raised under RequestListFaces.
        /// </summary>
        public override void RequestListFaces(int hardwareId, RequestListFacesData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RequestListFaces, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// The caller's control data is attached before sending. The protocol encodes an empty data
        /// section for this message type.
        /// </summary>
        public override void ConfirmAnswerToTheFaceAc(int hardwareId, ConfirmAnswerToTheFaceData data, ControlData controlData)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                message.SetControlData(controlData); 
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                // A failure here is reported as AccessConfirmationRequest, the same value as
                // ConfirmAnswerToTheFaceAc, so it reaches ConfirmAnswerToTheFaceAcCompleted.
                this.RaiseEvent(MessageType.AccessConfirmationRequest, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Builds one Insert message per FaceVO for the Biopoint facial module and sends them as
        /// one batch through SendList. The true flag matches the one put in the failure event. If
        /// building any message throws, SendList is never reached, nothing is sent, and the whole
        /// list fails as one ListCompleted event. An empty list still reaches SendList with no
        /// messages; a null list throws and is reported the same way.
        /// </summary>
        public override void AddFaceList(int hardwareId, List<FaceVO> faceList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                InsertRemoveFaceData insertRemoveFaceData = null;

                foreach (FaceVO face in faceList)
                {
                    insertRemoveFaceData = new InsertRemoveFaceData();
                    insertRemoveFaceData.Code = face.Code;
                    insertRemoveFaceData.Template = face.Face;
                    insertRemoveFaceData.FacialModuleEnum = FacialModuleTypeEnum.Biopoint;
                    insertRemoveFaceData.TypeActionEnum = TypeActionEnum.Insert;
                    messageList.Add(MessageFactory.Create(insertRemoveFaceData));
                }

                // The batch is tagged ListType.Face; the last argument distinguishes insertion
                // (true) from removal (false).
                this.SendList(hardwareId, ListType.Face, messageList, true);

            }
            catch (Exception ex)
            {
                // The failure event carries the exception, the communication and hardware ids, the
                // list type and the same insert flag, so listeners can tell which batch failed.
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Face, true);
                this.RaiseListCompleted(e);
            }
        }

        public override void InsertRemoveFace(int hardwareId, InsertRemoveFaceData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.InsertRemoveFace, ex, false, null, hardwareId, null, null);
            }
        }

        /// <summary>
        /// Mirror of AddFaceList, using Remove and the false flag. The template is filled in too,
        /// but the protocol encoder writes a template only for Insert. A removal's payload
        /// therefore ends after its two fixed "01" fields.
        /// </summary>
        public override void RemoveFaceList(int hardwareId, List<FaceVO> faceList)
        {
            try
            {
                List<BaseMessage> messageList = new List<BaseMessage>();
                InsertRemoveFaceData insertRemoveFaceData = null;

                foreach (FaceVO face in faceList)
                {
                    insertRemoveFaceData = new InsertRemoveFaceData();
                    insertRemoveFaceData.Code = face.Code;
                    insertRemoveFaceData.Template = face.Face;
                    insertRemoveFaceData.FacialModuleEnum = FacialModuleTypeEnum.Biopoint;
                    insertRemoveFaceData.TypeActionEnum = TypeActionEnum.Remove;
                    messageList.Add(MessageFactory.Create(insertRemoveFaceData));
                }

                this.SendList(hardwareId, ListType.Face, messageList, false);

            }
            catch (Exception ex)
            {
                CommunicationListCompletedEventArgs e = new CommunicationListCompletedEventArgs(ex, false, null, this.CommunicationId, hardwareId, ListType.Face, false);
                this.RaiseListCompleted(e);
            }
        }

        /// <summary>
        /// The kind of removal comes from RemoveAllFacesData.RemoveType, which the protocol turns
        /// into a code; failures are raised under RemoveAllFaces.
        /// </summary>
        public override void RemoveAllFaces(int hardwareId, RemoveAllFacesData data)
        {
            try
            {
                BaseMessage message = MessageFactory.Create(data);
                this.SendRequest(message);
            }
            catch (Exception ex)
            {
                this.RaiseEvent(MessageType.RemoveAllFaces, ex, false, null, hardwareId, null, null);
            }
        }
    }}
