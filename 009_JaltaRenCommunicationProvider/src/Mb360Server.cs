/*
 * Acts as one process-wide hub that runs TCP listeners for two device protocols and turns their
 * callbacks into a shared set of CommunicationCompletedEventArgs events. Mb360ServerListenerStart
 * builds an Mb360Listener or a ZKAIPushListener for an "ip:port" key, wires its callbacks to the
 * private handlers here, and starts it. Mb360ServerListenerStop finds the listener by the same key
 * and stops it. The handlers convert faces, palm and finger templates, command acknowledgements,
 * device configuration and real-time access logs into FingerprintData, AddPersonData, ResultData,
 * StatusResponseData or CollectRecordData, and publish them through RaiseEvent. Both listener
 * dictionaries live on the singleton, so all callers share the same running listeners and the same
 * event subscribers.
 */
namespace JaltaRen.Communication.Provider
{
    using JaltaRen.Communication.Logger;
    using JaltaRen.Communication.Messages;
    using JaltaRen.SharedTypes.Helper;
    using JaltaRen.Communication.Provider.SmartFace;
    using JaltaRen.Communication.Provider.ZKAIPush;
    using CommandTypeEnum = JaltaRen.Communication.Provider.ZKAIPush.CommandTypeEnum;
    using JaltaRen.SharedTypes.Enums;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Sockets;
    using JaltaRen.Communication.Common.EnumType;

    /// <summary>
    /// The constructor is private, so Instance is the only way to get this class. RaiseEvent drops
    /// an event that has no subscriber, so handlers attached after a listener starts miss any
    /// callbacks raised before they were attached.
    /// </summary>
    public class Mb360Server
    {
        #region Singleton

        /// <summary>
        /// Creates the instance lazily with double-checked locking. The lock is taken only while
        /// _instance is still null, so reads after creation do not contend for it.
        /// </summary>
        public static Mb360Server Instance
        {
            get
            {
                // This unlocked check lets every call after creation return without entering the
                // lock.
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        // Several threads can pass the first check at the same time. Checking
                        // again inside the lock means only the first of them constructs the
                        // instance, and the rest reuse it.
                        if (_instance == null)
                            _instance = new Mb360Server();
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Marked volatile so the unlocked read in Instance sees the reference published by the
        /// thread that created it.
        /// </summary>
        private static volatile Mb360Server _instance;
        /// <summary>
        /// The lock object that guards singleton creation only. Listener dictionaries are not
        /// guarded by it.
        /// </summary>
        private static object _syncRoot = new object();
        #endregion Singleton

        /// <summary>
        /// Running MB360 listeners, keyed by "ip:port". A key is added only in
        /// Mb360ServerListenerStart and removed when starting fails or when Mb360ServerListenerStop
        /// is called.
        /// </summary>
        private Dictionary<string, Mb360Listener> _watchListeners = new Dictionary<string, Mb360Listener>();
        /// <summary>
        /// Running ZKAIPush listeners, using the same "ip:port" key format as the MB360 dictionary.
        /// </summary>
        private Dictionary<string, ZKAIPushListener> _zkaiPushListeners = new Dictionary<string, ZKAIPushListener>();

        private Mb360Server()
        {
        }

        /// <summary>
        /// Starts at most one listener per address, port and protocol. A key that is already
        /// present is skipped silently, and a protocol other than MB360 or ZKAIPush does nothing.
        /// If the listener fails to start, its dictionary entry is removed and the exception is
        /// rethrown to the caller.
        /// </summary>
        public void Mb360ServerListenerStart(ProtocolTypeEnum hardwareType
                                                                    , string ipServer
                                                                    , string keyCommunication
                                                                    , int portListener
                                                                    , Dictionary<string, Mb360Object> serialNumberAndMb360Object)
        {
            // For example, ipServer "srv" with portListener 5005 gives the key "srv:5005". Stop
            // must be called with the same two values to find the listener.
            var key = ipServer + ":" + portListener.ToString();

            // Protocols without a branch here fall through with no listener and no error.
            if (hardwareType == ProtocolTypeEnum.ProtocolMB360)
            {
                // A repeated start for a running key does nothing. The existing listener keeps the
                // serialNumberAndMb360Object dictionary it was first given.
                if (!_watchListeners.ContainsKey(key))
                {
                    _watchListeners.Add(key, new Mb360Listener(ipServer
                                                                             , portListener
                                                                             , serialNumberAndMb360Object
                                                                             , hardwareType));
                    // The handlers are subscribed before Listening is called, so the first
                    // connection or message can reach them.
                    _watchListeners[key].watchConnectEvent += this.Mb360Server_watchConnectEvent;
                    _watchListeners[key].messageEvent += this.Mb360Server_messageEvent;
                    try
                    {
                        // If Listening throws, the entry is removed so that ContainsKey is false
                        // again. A later start for the same key can then retry instead of being
                        // skipped as a duplicate.
                        _watchListeners[key].Listening();
                    }
                    catch (Exception ex)
                    {
                        _watchListeners.Remove(key);
                        throw ex;
                    }
                }
            }
            else if (hardwareType == ProtocolTypeEnum.ProtocolZKAIPush)
            {
                // Same duplicate-key rule as the MB360 branch, checked against the separate
                // ZKAIPush dictionary. One key can therefore run once per protocol.
                if (!_zkaiPushListeners.ContainsKey(key))
                {
                    _zkaiPushListeners.Add(key, new ZKAIPushListener(ipServer
                                                                           , portListener
                                                                           , serialNumberAndMb360Object
                                                                           , hardwareType));
                    // ZKAIPush listeners get the two shared connection and message callbacks plus
                    // four protocol-specific ones, for real-time logs, command acknowledgements,
                    // biometrics and faces.
                    _zkaiPushListeners[key].watchConnectEvent += this.Mb360Server_watchConnectEvent;
                    _zkaiPushListeners[key].messageEvent += this.Mb360Server_messageEvent;
                    _zkaiPushListeners[key].onRealTimeEvent += this.Mb360Server_OnRealTimeEvent;
                    _zkaiPushListeners[key].onCommandStatusEvent += this.Mb360Server_OnCommandStatusEvent;
                    _zkaiPushListeners[key].onNewBiometricsEvent += this.Mb360Server_OnNewBiometricsEvent;
                    _zkaiPushListeners[key].onNewFaceEvent += this.Mb360Server_OnNewFaceEvent;
                    try
                    {
                        // A failed start removes the entry and rethrows, which leaves the key free
                        // for a retry, the same as in the MB360 branch.
                        _zkaiPushListeners[key].Listening();
                    }
                    catch (Exception ex)
                    {
                        _zkaiPushListeners.Remove(key);
                        throw ex;
                    }
                }
            }
        }

        /// <summary>
        /// Converts one face record into FingerprintData marked IsFace and publishes it on
        /// RequestFingerprintCompleted. It is also called from the command-status handler when face
        /// data is returned for a GetFaceByIdPerson request.
        /// </summary>
        private void Mb360Server_OnNewFaceEvent(int id, ZKAIFaceData data)
        {
            var tpFingerprintData = new FingerprintData();
            // The device pin becomes both Code and DocumentNumber. For example, pin 1234 gives
            // "1234" in both fields.
            tpFingerprintData.Code = data.Pin.ToString();
            tpFingerprintData.DocumentNumber = data.Pin.ToString();
            // The face content goes into TemplateFaceString, not Template or TemplateBytes.
            // Subscribers must read this field when IsFace is true.
            tpFingerprintData.TemplateFaceString = data.Content;
            tpFingerprintData.IsFace = true;

            // The raw ZKAIFaceData travels as the third argument, and the id is passed twice, as
            // in the other handlers.
            var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                      , id
                                                                                                      , tpFingerprintData
                                                                                                      , null);

            this.RaiseEvent(this.RequestFingerprintCompleted, tpAccessCompletedEventArgs);
        }

        /// <summary>
        /// Maps a device finger index to the finger enum. Indices 0 to 4 are the left thumb to the
        /// left pinky, and 5 to 9 are the right thumb to the right pinky. For example, 6 gives
        /// RIGHT_INDEX.
        /// </summary>
        private FingerprintTypeEnum GetFingerprintTypeEnumByFingerNo(int fingerNo)
        {
            var FingerprintDefaultFinger = FingerprintTypeEnum.Undefined;
            switch (fingerNo)
            {
                case 0:
                    FingerprintDefaultFinger = FingerprintTypeEnum.LEFT_THUMB;
                    break;

                case 1:
                    FingerprintDefaultFinger = FingerprintTypeEnum.LEFT_INDEX;
                    break;

                case 2:
                    FingerprintDefaultFinger = FingerprintTypeEnum.LEFT_MIDDLE;
                    break;

                case 3:
                    FingerprintDefaultFinger = FingerprintTypeEnum.LEFT_RING;
                    break;

                case 4:
                    FingerprintDefaultFinger = FingerprintTypeEnum.LEFT_PINKY;
                    break;

                case 5:
                    FingerprintDefaultFinger = FingerprintTypeEnum.RIGHT_THUMB;
                    break;

                case 6:
                    FingerprintDefaultFinger = FingerprintTypeEnum.RIGHT_INDEX;
                    break;

                case 7:
                    FingerprintDefaultFinger = FingerprintTypeEnum.RIGHT_MIDDLE;
                    break;

                case 8:
                    FingerprintDefaultFinger = FingerprintTypeEnum.RIGHT_RING;
                    break;

                case 9:
                    FingerprintDefaultFinger = FingerprintTypeEnum.RIGHT_PINKY;
                    break;

                // Any other index, such as 10 or -1, returns Undefined.
                default:
                    break;
            }
            return FingerprintDefaultFinger;
        }

        /// <summary>
        /// Splits a biometric batch into palm and fingerprint records and raises
        /// RequestFingerprintCompleted for each result. Palms are grouped per pin and per slot, and
        /// fingerprints produce one event per record. Records of any other biometric type are
        /// ignored.
        /// </summary>
        private void Mb360Server_OnNewBiometricsEvent(int id, BiometricDataCollect data)
        {
            // A null batch makes data?.Count null, and null > 0 is false, so null and empty
            // batches raise nothing.
            if (data?.Count > 0)
            {
                //Biodata Palm
                var tpBiodatasPalm = data.Where(x => x.BiopetricDataType == BiopetricDataTypeEnum.Palm
                                       && x.Valid == true).GroupBy(x => x.Pin)?.ToList();

                // The palm list holds only valid palm records, grouped by pin. For example, pin 7
                // with two slot-0 templates and one slot-1 template forms one group and produces
                // two events.
                if (tpBiodatasPalm != null && tpBiodatasPalm.Count > 0)
                {
                    foreach (var tpBiodata in tpBiodatasPalm)
                    {
                        // Slot 0 collects every palm template with No == 0 for this pin into one
                        // payload.
                        var defaultPalm = tpBiodata?.ToList()?.Where(x => x.No == 0)?.ToList();
                        if (defaultPalm != null && defaultPalm.Count > 0)
                        {
                            var tpBiodataTemplates = new List<string>();

                            foreach (var tpBiodataTemplate in defaultPalm)
                            {
                                tpBiodataTemplates.Add(tpBiodataTemplate.Template);
                            }
                            var tpBiodataTemplate2 = new FingerprintData();
                            tpBiodataTemplate2.Code = defaultPalm[0].Pin.ToString();
                            tpBiodataTemplate2.DocumentNumber = defaultPalm[0].Pin.ToString();
                            // All templates of the slot are serialized together into
                            // TemplateBytes, so one event can carry several palm templates. The
                            // plain Template string is left unset.
                            tpBiodataTemplate2.TemplateBytes = SerializationHelper.Serialize(tpBiodataTemplates);
                            // The palm slot is carried in DefaultFingerprintType: slot 0 is marked
                            // LEFT_THUMB, and slot 1 below is marked LEFT_INDEX. IsPalm tells
                            // subscribers to read it that way.
                            tpBiodataTemplate2.DefaultFingerprintType = FingerprintTypeEnum.LEFT_THUMB;
                            tpBiodataTemplate2.IsFace = false;
                            tpBiodataTemplate2.IsPalm = true;

                            // The raw-data argument is the full grouped palm list for every pin in
                            // the batch, not only the group handled in this iteration.
                            var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, tpBiodatasPalm, id
                                                                                                      , id
                                                                                                      , tpBiodataTemplate2
                                                                                                      , null);

                            this.RaiseEvent(this.RequestFingerprintCompleted, tpAccessCompletedEventArgs);

                        }
                        // Slot 1 collects templates with No == 1 the same way. Palm records with
                        // any other No value produce no event.
                        var alternativePalm = tpBiodata?.ToList()?.Where(x => x.No == 1)?.ToList();
                        if (alternativePalm != null && alternativePalm.Count > 0)
                        {
                            var tpBiodataTemplates = new List<string>();

                            foreach (var tpBiodataTemplate in alternativePalm)
                            {
                                tpBiodataTemplates.Add(tpBiodataTemplate.Template);
                            }
                            var tpBiodataTemplate2 = new FingerprintData();
                            tpBiodataTemplate2.Code = alternativePalm[0].Pin.ToString();
                            tpBiodataTemplate2.DocumentNumber = alternativePalm[0].Pin.ToString();
                            tpBiodataTemplate2.TemplateBytes = SerializationHelper.Serialize(tpBiodataTemplates);
                            tpBiodataTemplate2.DefaultFingerprintType = FingerprintTypeEnum.LEFT_INDEX;
                            tpBiodataTemplate2.IsFace = false;
                            tpBiodataTemplate2.IsPalm = true;

                            var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, tpBiodatasPalm, id
                                                                                                      , id
                                                                                                      , tpBiodataTemplate2
                                                                                                      , null);

                            this.RaiseEvent(this.RequestFingerprintCompleted, tpAccessCompletedEventArgs);
                        }

                    }
                }

                // Fingerprint records are taken without the Valid filter used for palms. Each
                // record becomes its own event with a single Template string.
                var tpBiodatasFingerprint = data.Where(x => x.BiopetricDataType == BiopetricDataTypeEnum.Fingerprint).ToList();
                if (tpBiodatasFingerprint != null && tpBiodatasFingerprint.Count > 0)
                {
                    foreach (var tpBiodata in tpBiodatasFingerprint)
                    {
                        var tpFingerprintData = new FingerprintData();
                        tpFingerprintData.Code = tpBiodata.Pin.ToString();
                        tpFingerprintData.DocumentNumber = tpBiodata.Pin.ToString();
                        tpFingerprintData.Template = tpBiodata.Template;

                        // The finger index maps through GetFingerprintTypeEnumByFingerNo, so an
                        // index outside 0 to 9 is published as Undefined.
                        var FingerprintDefaultFinger = GetFingerprintTypeEnumByFingerNo(tpBiodata.No);
                        tpFingerprintData.DefaultFingerprintType = FingerprintDefaultFinger;

                        // Only a left-thumb record gets an alternative finger, LEFT_RING. Every
                        // other finger leaves AlternativeFingerprintType at the value
                        // FingerprintData is constructed with.
                        if (FingerprintDefaultFinger == FingerprintTypeEnum.LEFT_THUMB)
                        {
                            tpFingerprintData.AlternativeFingerprintType = FingerprintTypeEnum.LEFT_RING;
                        }
                        tpFingerprintData.IsFace = false;
                        // Each fingerprint event carries the whole fingerprint list of the batch
                        // as raw data, with its own single FingerprintData as the result.
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null
                                                                                       , false
                                                                                       , tpBiodatasFingerprint
                                                                                       , id
                                                                                       , id
                                                                                       , tpFingerprintData
                                                                                       , null);

                        this.RaiseEvent(this.RequestFingerprintCompleted, tpAccessCompletedEventArgs);
                    }                    
                }
            }
        }

        /// <summary>
        /// Routes a device acknowledgement to the matching completion event according to
        /// commandType. Data is cast to the type each command is expected to return, so a payload
        /// of a different type throws InvalidCastException. Command types without a branch are
        /// ignored.
        /// </summary>
        private void Mb360Server_OnCommandStatusEvent(int id, CommandTypeEnum commandType, int status, object data)
        {
            // Nothing is raised when data is null or status is negative, so subscribers get no
            // event for those acknowledgements.
            if (data != null && status >= 0)
            {
                if (commandType == CommandTypeEnum.PersonAdd)
                {
                    // A PersonAdd acknowledgement must carry ZKAIPersonData. Its pin and card
                    // number become the AddPersonData payload.
                    var tpZkaiPerson = ((ZKAIPersonData)data);
                    var tpAddPersonData = new AddPersonData();
                    tpAddPersonData.DocumentNumber = tpZkaiPerson.Pin.ToString();
                    tpAddPersonData.CardId = tpZkaiPerson.CardNumber;
                    var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                    , id
                                                                                    , tpAddPersonData
                                                                                    , null);

                    this.RaiseEvent(this.AddPersonCompleted, tpAccessCompletedEventArgs);
                }
                else if (commandType == CommandTypeEnum.PersonRemove)
                {
                    // A PersonRemove acknowledgement is expected to already be a RemovePersonData
                    // and is passed through unchanged.
                    var tpRemovePersonData = (RemovePersonData)data;
                    var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpRemovePersonData
                                                                                                    , null);

                    this.RaiseEvent(this.RemovePersonCompleted, tpAccessCompletedEventArgs);
                }
                else if (commandType == CommandTypeEnum.SetUserAuthorize)
                {
                    // SetUserAuthorize changes the ZKAIPersonData object it received by setting
                    // IsAutorized, so any other holder of that object sees the flag too.
                    var tpZkaiPersonCollectData = (((ZKAIPersonData)data));
                    tpZkaiPersonCollectData.IsAutorized = true;

                    var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , new ResultData() { Status = ResultStatusType.Success }
                                                                                                    , null);

                    // Authorization is reported on AddPersonCompleted, the same event as
                    // PersonAdd. Subscribers tell them apart by the payload: ResultData here,
                    // AddPersonData there.
                    this.RaiseEvent(this.AddPersonCompleted, tpAccessCompletedEventArgs);
                }
                else if (commandType == CommandTypeEnum.DateTime)
                {                    
                    if (status >= 0)
                    {
                        // A date-time acknowledgement is published on SetDateTimeDSTCompleted with
                        // a Success ResultData.
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.SetDateTimeDSTCompleted, tpAccessCompletedEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.SetDateTimeDSTCompleted, tpAccessCompletedEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.BiometricAdd || commandType == CommandTypeEnum.FaceAdd)
                {
                    if (status >= 0)
                    {
                        // Biometric and face uploads share SendFingerprintCompleted, so
                        // subscribers cannot tell them apart by event alone.
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.SendFingerprintCompleted, tpAccessCompletedEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.SendFingerprintCompleted, tpAccessCompletedEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.BiometricRemove || commandType == CommandTypeEnum.FaceRemove)
                {
                    if (status >= 0)
                    {
                        // Biometric and face removals share RemoveFingerprintCompleted.
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveFingerprintCompleted, tpAccessCompletedEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveFingerprintCompleted, tpAccessCompletedEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.PersonRemoveAll)
                {
                    if (status >= 0)
                    {
                        // Removing all persons is reported on RemoveAllPersonsCompleted with a
                        // Success ResultData.
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveAllPersonsCompleted, tpAccessCompletedEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveAllPersonsCompleted, tpAccessCompletedEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.GetFaceByIdPerson)
                {
                    // Face query results reuse the new-face path. A single face raises one event,
                    // and a collection raises one event per face, all with the same id.
                    if (data is ZKAIFaceData)
                    {
                        this.Mb360Server_OnNewFaceEvent(id, (ZKAIFaceData)data);
                    }
                    else if (data is ZKAIFaceDataCollect)
                    {
                        foreach (var tpFaceData in ((ZKAIFaceDataCollect)data))
                        {
                            this.Mb360Server_OnNewFaceEvent(id, tpFaceData);
                        }
                    }
                }
                else if (commandType == CommandTypeEnum.GetBiometrics)
                {
                    // Biometric query results reuse the push-biometrics path, so they are split
                    // into palm and fingerprint events the same way.
                    this.Mb360Server_OnNewBiometricsEvent(id, ((BiometricDataCollect)data));
                }
                else if (commandType == CommandTypeEnum.ConfigData)
                {
                    // Copies device configuration into StatusResponseData for
                    // InquireStatusCompleted. User counts fill the person and supervisor figures,
                    // and bio-photo counts fill the fingerprint figures.
                    var tpZKAIConfigData = (ZKAIConfigData)data;
                    var tpStatusResponseData = new StatusResponseData();
                    tpStatusResponseData.FirmwareVersion = tpZKAIConfigData.FirmVersion;
                    tpStatusResponseData.PersonOccupation = tpZKAIConfigData.UserCount;
                    tpStatusResponseData.PersonCapacity = tpZKAIConfigData.MaxUserCount;
                    tpStatusResponseData.FingerPrintOccupation = tpZKAIConfigData.BioPhotoCount;
                    tpStatusResponseData.FingerPrintCapacity = tpZKAIConfigData.MaxBioPhotoCount;
                    tpStatusResponseData.SerialNumber = tpZKAIConfigData.SerialNumber;
                    tpStatusResponseData.SupervisorOccupation = tpZKAIConfigData.SupervisorCount;
                    tpStatusResponseData.CurrentDateTime = tpZKAIConfigData.CurrentDateTime;
                    tpStatusResponseData.SupervisorCapacity = tpZKAIConfigData.MaxUserCount;

                    var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                    , id
                                                                                    , tpStatusResponseData
                                                                                    , null);

                    this.RaiseEvent(this.InquireStatusCompleted, tpAccessCompletedEventArgs);
                }
                else if (commandType == CommandTypeEnum.SendTimeZoneData)
                {
                    // A time-zone acknowledgement is reported as part of a full configuration push
                    // when its data is an Mb360Object whose first queued command has
                    // MainCommandType SendAllConfigurations.
                    var tpSendAllConfig = false;
                    if (data != null && data is Mb360Object)
                    {
                        var tpCommands = ((Mb360Object)data).Commands;

                        if (tpCommands != null && tpCommands.Count > 0)
                        {
                            // Only element 0 of Commands is inspected. Later commands do not
                            // affect which event is chosen.
                            if (tpCommands[0].MainCommandType != null &&
                                tpCommands[0].MainCommandType == CommandTypeEnum.SendAllConfigurations)
                            {
                                tpSendAllConfig = true;
                            }
                        }
                    }

                    CommunicationCompletedEventArgs tpAccessCompleteEventArgs;
                    if (status >= 0)
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        tpAccessCompleteEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        tpAccessCompleteEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);
                    }

                    // Exactly one of the two events is raised, carrying the same arguments built
                    // above.
                    if (tpSendAllConfig)
                    {
                        this.RaiseEvent(this.SendAllConfigurationsCompleted, tpAccessCompleteEventArgs);
                    }
                    else
                    {
                        this.RaiseEvent(this.SendTimeZoneDataCompleted, tpAccessCompleteEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.SetTimeZoneList)
                {
                    // The time-zone list result uses the list event args type, tagged
                    // ListType.EventHolidays with the final flag set to true, rather than carrying
                    // a ResultData.
                    CommunicationListCompletedEventArgs tpAccessCompleteEventArgs;
                    if (status >= 0)
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        tpAccessCompleteEventArgs = new CommunicationListCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , JaltaRen.Communication.Common.EnumType.ListType.EventHolidays
                                                                                                    , true);
                        this.RaiseEvent(this.SetTimeZoneListCompleted, tpAccessCompleteEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        tpAccessCompleteEventArgs = new CommunicationListCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , JaltaRen.Communication.Common.EnumType.ListType.EventHolidays
                                                                                                    , true);
                        this.RaiseEvent(this.SetTimeZoneListCompleted, tpAccessCompleteEventArgs);
                    }
                }
                else if (commandType == CommandTypeEnum.RemoveTimeZoneData)
                {
                    // Time-zone removal is reported on RemoveTimeZoneDataCompleted.
                    if (status >= 0)
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Success };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveTimeZoneDataCompleted, tpAccessCompletedEventArgs);
                    }
                    else
                    {
                        var tpResultData = new ResultData() { Status = ResultStatusType.Fail };
                        var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(new Exception("Erro ao enviar Comando"), true, data, id
                                                                                                    , id
                                                                                                    , tpResultData
                                                                                                    , null);

                        this.RaiseEvent(this.RemoveTimeZoneDataCompleted, tpAccessCompletedEventArgs);
                    }
                }
            }
        }

        /// <summary>
        /// Relays a message from either listener type to Mb360ServerMessageEvent. The TcpClient
        /// goes in the raw-data position so subscribers can reply on the same connection, and the
        /// message is the result.
        /// </summary>
        private void Mb360Server_messageEvent(int watchID
                                                                  , IMessageData message
                                                                  , TcpClient watchConnection)
        {
            var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, watchConnection, watchID
                                                                                                                           , watchID
                                                                                                                           , message
                                                                                                                           , null);

            this.RaiseEvent(this.Mb360ServerMessageEvent, tpAccessCompletedEventArgs);
        }

        /// <summary>
        /// Relays a new device connection to Mb360ServerConnected. The TcpClient is the raw data,
        /// and there is no result payload.
        /// </summary>
        private void Mb360Server_watchConnectEvent(int watchID
                                                                         , TcpClient watchConnection)
        {
            var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, watchConnection, watchID
                                                                                                                           , watchID
                                                                                                                           , null
                                                                                                                           , null);

            this.RaiseEvent(this.Mb360ServerConnected, tpAccessCompletedEventArgs);
        }

        /// <summary>
        /// Turns a device access code into the access outcome used in RecordVO. Codes in the first
        /// case list become AccessGranted, 22 becomes PostureVerification, and anything else
        /// becomes AccessDenied. For example, 27 gives AccessDenied.
        /// </summary>
        private AccessEventType ZkAccessEventToAccessEventType(int eventAccess)
        {
            /*
                00-Verificado válido
                01-Uso da senha para verificação
                02-Lança cartão para verificar, se falhar, use a senha para verificar
                03-Use a senha para verificar, se falhar, use cartão
                04-Uso a biometria para verificar, se falhar, use a senha para verificar
                05-Uso da senha para verificação
                06-Uso da senha para verificação
                07-Uso da senha para verificação
                08-Uso da senha para verificação
                09-Uso da senha para verificação
                10-Uso da senha para verificação

                11-Usar placa + impressão digital para verificar
                12-Use Card + senha + impressão digital para verificar
                13-Uso da senha para verificação
                14-Use FP + FP para verificar
                15-Verificação de impressão digital
                16-Verificação do código de acesso
                17-Admin verificar
                18-Verificar senha do usuário
                19-Verificação de registro interrompida
                20-Uso da senha para verificação
                21-Uso da senha para verificação
                22-Verificação de postura
                23-Uso da senha para verificação
                24-Uso da senha para verificação
                25-Uso da senha para verificação
                26-Verificação de rosto
                27-A verificação falhou
                28-Verificação falhou
                29- Senha verificada com falha
                30-Falha na verificação de impressão digital
                31-Verificação de código de acesso com falha
                32-Verificação desconhecida
                200 - Abrir a porta por botão de saída
                201-Botão fechar a porta
                202-Abertura de porta após pressionar a senha seguida pelo botão de saída
                203-Feche a porta após pressionar a senha antes do botão de saída
                204-Porta aberta por alarme
                205-Porta fechada por alarme
                206- Abrir a porta normalmente através da leitura de cartões ou senhas
                207-Temperatura fora do padrão
                208-Máscara não usada
             */
            switch (eventAccess)
            {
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
                case 26: //Verificação de rosto
                case 32: //Verificação desconhecida
                case 207: //Temperatura fora do padrão
                case 208: //Máscara não usada
                    // Codes 207 and 208 are recorded as granted entries. The temperature and mask
                    // values are reported separately, through the Temperature and UsedMask fields
                    // set in the real-time handler.
                    return AccessEventType.AccessGranted;

                case 22: //Verificação de postura
                    return AccessEventType.PostureVerification;

                // The default covers failure codes such as 27 to 31, the 200-range door events and
                // any unknown value.
                default:
                    return AccessEventType.AccessDenied;
            }
        }

        /// <summary>
        /// Decides which real-time events are stored as records. It accepts the same codes that map
        /// to AccessGranted, plus 22. Because of that, records built from accepted events always
        /// carry AccessGranted or PostureVerification. For example, event 30 is dropped and event
        /// 22 is kept.
        /// </summary>
        private bool ValidateAccessCompletedEvent(int eventAccess)
        {
            switch (eventAccess)
            {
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
                case 22: //Verificação de postura
                case 26: //Verificação de rosto
                case 32: //Verificação desconhecida
                case 207: //Temperatura fora do padrão
                case 208: //Máscara não usada
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds one CollectRecordData batch from a real-time event collection and raises
        /// CollectRecord. Any other kind of data is ignored.
        /// </summary>
        private void Mb360Server_OnRealTimeEvent(int id
                                                                             , RealTimeEvTypeEnum typeEnum
                                                                             , object data)
        {
            if (data is ZKAIRealTimeEventDataCollect)
            {
                var tpCollectRecordData = new CollectRecordData();
                // Each real-time batch is sent as block 1, and a new Records list is created for
                // every call.
                tpCollectRecordData.BlockNumber = 1;
                tpCollectRecordData.Records = new List<RecordVO>();
                foreach (var tpItem in ((ZKAIRealTimeEventDataCollect)data))
                {
                    // Events rejected by ValidateAccessCompletedEvent are skipped. A MaskFlag of 1
                    // sets UsedMask, and a temperature of 100 or more is stored as 0. For example,
                    // 36.5 is kept and 120 becomes 0.
                    if (ValidateAccessCompletedEvent(tpItem.Event))
                    {
                        tpCollectRecordData.Records.Add(new RecordVO() { Code = tpItem.Pin.ToString()
                                                                                                , AccessDateTime = tpItem.DateTimeAccess
                                                                                                , AccessInquiry = AccessInquiryType.Event
                                                                                                , DocumentNumber = tpItem.Pin.ToString()
                                                                                                , AccessEvent = ZkAccessEventToAccessEventType(tpItem.Event)
                                                                                                , UsedMask = tpItem.MaskFlag == 1 ? true : false
                                                                                                , Temperature = tpItem.Temperature < 100 ? tpItem.Temperature : 0
                                                                                                , Function = "1" });
                    }
                }
                // The quantity is counted after filtering, so it can be zero. CollectRecord is
                // still raised with an empty Records list in that case.
                tpCollectRecordData.RecordQuantity = tpCollectRecordData.Records.Count;
                var tpAccessCompletedEventArgs = new CommunicationCompletedEventArgs(null, false, data, id
                                                                                                            , id
                                                                                                            , tpCollectRecordData
                                                                                                            , null);

                this.RaiseEvent(this.CollectRecord, tpAccessCompletedEventArgs);
            }
        }

        /// <summary>
        /// Stops the listener registered under ipServer:portListener and removes it. The MB360
        /// dictionary is checked first, so if both protocols run on the same key, one call stops
        /// only the MB360 listener and a second call stops the ZKAIPush one. An unknown key does
        /// nothing.
        /// </summary>
        public void Mb360ServerListenerStop(string ipServer, int portListener)
        {
            var key = ipServer + ":" + portListener.ToString();

            if (_watchListeners.ContainsKey(key))
            {
                // Only the connect callback is detached here before StopListening is called.
                _watchListeners[key].watchConnectEvent -= this.Mb360Server_watchConnectEvent;
                _watchListeners[key].StopListening();
                // The entry is set to null and then removed, so the key becomes free for a new
                // Mb360ServerListenerStart.
                _watchListeners[key] = null;
                _watchListeners.Remove(key);
            }
            else if (_zkaiPushListeners.ContainsKey(key))
            {
                _zkaiPushListeners[key].watchConnectEvent -= this.Mb360Server_watchConnectEvent;
                _zkaiPushListeners[key].StopListening();
                _zkaiPushListeners[key] = null;
                _zkaiPushListeners.Remove(key);
            }
        }

        #region Events

        /// <summary>
        /// Every event is raised through RaiseEvent with this singleton as the sender. The source
        /// device id is in the event args, and the payload type depends on which handler raised it.
        /// </summary>
        public event EventHandler<CommunicationCompletedEventArgs> Mb360ServerConnected;

        public event EventHandler<CommunicationCompletedEventArgs> Mb360ServerMessageEvent;

        public event EventHandler<CommunicationCompletedEventArgs> InquireAccess;

        public event EventHandler<CommunicationCompletedEventArgs> CollectRecord;

        public event EventHandler<CommunicationCompletedEventArgs> RequestFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> AddPersonCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemovePersonCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SetDateTimeDSTCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveAllPersonsCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveFingerprintCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> InquireStatusCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendTimeZoneDataCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> RemoveTimeZoneDataCompleted;

        public event EventHandler<CommunicationCompletedEventArgs> SendAllConfigurationsCompleted;

        public event EventHandler<CommunicationListCompletedEventArgs> SetTimeZoneListCompleted;

        /// <summary>
        /// Calls the handler through a local copy, so a handler removed after the null check is
        /// still invoked once and no null call can occur.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T eventArgs) where T : EventArgs
        {
            // Copy the variable to avoid concurrency issues
            var handlerCopy = handler;

            // Check if there is some object registered in the event
            if (handlerCopy != null)
            {
                // Subscribers run synchronously on the thread that delivered the listener
                // callback, and any exception they throw propagates back into that handler.
                handlerCopy(this, eventArgs);
            }
        }
        #endregion Events
    }
}
