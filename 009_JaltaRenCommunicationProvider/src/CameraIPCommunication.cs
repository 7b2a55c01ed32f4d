using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Util;
using OpenCVObjectsDetect;
using OpenCVObjectsDetect.Entities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Watches one network camera through the OpenCV detection engine and reports a captured frame
    /// whenever a plate is detected while the link is both connected and communicating.
    /// </summary>
    public class CameraIPCommunication : Communication
    {
        private const int MESSAGE_EMPTY_TIMEOUT = 10000;
        private EquipmentOperationTypeEnum _equipmentOperationType;
        /// <summary>
        /// dados buffer do ultimo evento de Envio vazio.Envia
        /// </summary>
        private EmptyData _emptyData;
        /// <summary>
        /// Id da camera q foi conectado no client
        /// </summary>
        private int _camId;
        private OpenCVObjectsDetect.ObjectsDetectEngine _objectsDetectEngine;
        private int _port;

        /// <summary>
        /// The equipment starts disabled and only reports enabled from the timer once connected and
        /// communicating.
        /// </summary>
        protected override EquipmentModeTypeEnum DefaultOperationMode
        {
            get { return EquipmentModeTypeEnum.OperationalDisabled; }
        }

        /// <summary>
        /// The engine is created lazily on first use and then reused, so the handlers wired in the
        /// constructor and the capture calls act on the same instance.
        /// </summary>
        private ObjectsDetectEngine ObjectsDetectEngineInstance()
        {
            if (_objectsDetectEngine == null)
            {
                _objectsDetectEngine = new ObjectsDetectEngine();
            }
            return _objectsDetectEngine;
        }
        private readonly Object _syncConnectionStatus = new Object();
        private string _host = string.Empty;
        private string _url = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private string _urlMonted = string.Empty;
        private Timer _messageEmptyTimer;


        /// <summary>
        /// Only the first hardware entry is used; a config with no hardware entries throws here.
        /// </summary>
        public CameraIPCommunication(CommunicationConfig config)
        {
            CommunicationId = config.Id;
            OperationTimeout = config.OperationTimeout;

            HardwareContexts = new List<HardwareContext>();

            var hwCtx = new HardwareContext();
            hwCtx.HardwareId = config.HardwareConfigs[0].Id;

            _camId = config.HardwareConfigs[0].Id;
            _password = config.CameraPassword;
            _user = config.CameraUser;
            // A missing port becomes 0 before the URL is built.
            _port = !config.CameraPort.HasValue ? 0 : config.CameraPort.Value;
            _host = config.Host;
            _url = config.CameraUrl;
            _urlMonted = Functions.GetUrlMouted(_url, _user, _password, _host, _port);
            _equipmentOperationType = !config.HardwareConfigs[0].EquipmentOperationType.HasValue ? EquipmentOperationTypeEnum.AccessControl : config.HardwareConfigs[0].EquipmentOperationType.Value;
            hwCtx.OperationMode = DefaultOperationMode;

            HardwareContexts.Add(hwCtx);

            IsConnected = false;
            IsCommunicating = false;
            // The timer starts at construction, before any connection, and fires every 10 seconds;
            // its callback is what moves a connected link to communicating.
            _messageEmptyTimer = new System.Threading.Timer(MessageEmptyTimerCallback, null, MESSAGE_EMPTY_TIMEOUT, MESSAGE_EMPTY_TIMEOUT);

            ObjectsDetectEngineInstance().OnProccessFrame += CameraIPCommunication_OnProccessFrame;
            ObjectsDetectEngineInstance().OnCameraIPConnected += CameraIPCommunication_OnCameraIPConnected;
            ObjectsDetectEngineInstance().OnCameraIPDesconnected += CameraIPCommunication_OnCameraIPDesconnected;
            ObjectsDetectEngineInstance().OnCameraIPError += CameraIPCommunication_OnCameraIPError;
        }

        private void CameraIPCommunication_OnCameraIPError(object sender, CameraIPEventArgs e)
        {
            // Reports the inner exception's message when there is one, otherwise the outer
            // message. An error is only surfaced as a failed connect while not yet connected;
            // errors after connecting are dropped here.
            var args = new NetworkClientCompletedEventArgs(new CameraIPException((e.Error.InnerException != null ? e.Error.InnerException.Message : e.Error.Message)), false, null, _camId, "");
            if (!IsConnected)
            {
                OnConnectCompleted(this, args);
            }
        }

        private void CameraIPCommunication_OnCameraIPDesconnected(object sender, EventArgs e)
        {
            var args = new NetworkClientCompletedEventArgs(null, false, null, _camId, "");
            OnDisconnectCompleted(this, args);
        }

        private void CameraIPCommunication_OnCameraIPConnected(object sender, EventArgs e)
        {
            var args = new NetworkClientCompletedEventArgs(null, false, null, _camId, "");
            OnConnectCompleted(this, args);
        }

        private void CameraIPCommunication_OnProccessFrame(object sender, OpenCVObjectsDetectEventArgs e)
        {
            Exception exError = null;
            // Frames are ignored until the timer has marked the link as communicating, so nothing
            // is reported in the first tick after connecting.
            if (IsConnected && IsCommunicating)
            {
                var imgResult = new InquireVehicleCaptureData();

                try
                {
                    if (e.frameObjectArgs.FrameObjectList != null && e.frameObjectArgs.FrameObjectList.Count > 0)
                    {
                        var itemsFullPlate = e.frameObjectArgs.FrameObjectList.Where(x => x.Label == EnumTypes.ObjectTypes.FullPlate ||
                                                                x.Label == EnumTypes.ObjectTypes.PlateMotorcyclePlate ||
                                                                x.Label == EnumTypes.ObjectTypes.PlateFullPlate);
                        // The image is taken from the first detected object in the list, not from
                        // the matched plate object itself.
                        if (itemsFullPlate != null && itemsFullPlate.Count() > 0)
                        {
                            var item = e.frameObjectArgs.FrameObjectList[0];
                            imgResult.ImageBase64String = item.ConvertMatToBase64(item.Frame);
                        }
                    }
                }
                catch (Exception ex)
                {
                    exError = ex;
                }
                finally
                {
                    // The event is raised only when an image was produced; an exception before
                    // that leaves the string empty, so the captured error is not reported.
                    if (!string.IsNullOrEmpty(imgResult.ImageBase64String))
                    {
                        RaiseEvent(JaltaRen.Communication.Common.EnumType.MessageType.RequestCameraCCTVCapture, exError, false, null, HardwareContexts[0].HardwareId, imgResult, null);
                    }                    
                }               
            }
        }
        /// <summary>
        /// Marks the link as communicating and raises the status change only on the first tick
        /// after connecting; the lock keeps a timer callback and another caller from raising it
        /// twice.
        /// </summary>
        private void SetConnectionStatus()
        {
            lock (_syncConnectionStatus)
            {
                Util.SetCulture();

                if (IsConnected && !IsCommunicating)
                {
                    IsCommunicating = true;
                   RaiseEventConnectionStatusChanged();
                }
            }
        }

        /// <summary>
        /// Runs every 10 seconds and publishes the operation mode into the single hardware context,
        /// then promotes a connected link to communicating.
        /// </summary>
        private void MessageEmptyTimerCallback(object state)
        {
            if (_emptyData == null)
            {
                _emptyData = new EmptyData();
            }
            if (IsConnected && IsCommunicating)
            { //Equipment operational enabled
                _emptyData.OperationModeType = EquipmentModeTypeEnum.OperationalEnabledConfiguration;

            }
            else
            { //Equipment operational disabled
                _emptyData.OperationModeType = EquipmentModeTypeEnum.OperationalDisabled;
            }
            HardwareContexts[0].ExistsRecord = _emptyData.ExistsRecord;
            HardwareContexts[0].ExistsFingerprint = _emptyData.ExistsFingerprint;
            HardwareContexts[0].OperationMode = _emptyData.OperationModeType;
            HardwareContexts[0].FingerprintCount = _emptyData.FingerprintCount;

            _messageEmptyTimer.Change(MESSAGE_EMPTY_TIMEOUT, MESSAGE_EMPTY_TIMEOUT);
            SetConnectionStatus();
        }

        /// <summary>
        /// Hardware state is cleared on every connect outcome; IsConnected is set only when there
        /// is no error, and a failure leaves it unchanged.
        /// </summary>
        protected override void OnConnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            Util.SetCulture();
            ResetHardwareStatus();

            if (e.Error == null)
            {
                IsConnected = true;
            }
            

            RaiseConnectCompleted(e.Error, e.Cancelled, e.UserState);
        }
        protected void ResetHardwareStatus()
        {
            foreach (HardwareContext hwCtx in HardwareContexts)
            {
                hwCtx.ClearState();
                hwCtx.OperationMode = DefaultOperationMode;
            }
        }
        /// <summary>
        /// Clears both flags before notifying, so frames arriving during or after the disconnect
        /// are not reported.
        /// </summary>
        protected override void OnDisconnectCompleted(object sender, NetworkClientCompletedEventArgs e)
        {
            IsConnected = false;
            IsCommunicating = false;
            RaiseDisconnectCompleted(e.Error, e.Cancelled, e.UserState);
        }

        private void ResetConnectionStatus()
        {
            IsCommunicating = false;
            ResetHardwareStatus();
            RaiseEventConnectionStatusChanged();
        }

       
        public override void Connect()
        {
            // Does nothing while already connected; IsConnected becomes true only later, through
            // the engine's connected event.
            if (!IsConnected)
            {               
                   ObjectsDetectEngineInstance().StartCaptureOnVideoFile(_urlMonted);
            }
        }

        public override void Disconnect()
        {
			 ObjectsDetectEngineInstance().StopCapture();
             // Raises the disconnect itself rather than waiting for the engine's event, so callers
             // are notified even if the engine does not report one.
             CameraIPCommunication_OnCameraIPDesconnected(this,null);
        }
    }

    public class CameraIPException : Exception
    {
        private readonly String _message;
        /// <summary>
        /// The message is kept in a field because the base constructor is not given it; Message
        /// returns it as passed, including null.
        /// </summary>
        public CameraIPException(String message)
        {
            this._message = message;
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// The error message that explains the reason for the exception, or an empty string ("").
        /// </returns>
        public override string Message
        {
            get
            {
                return this._message;
            }
        }
    }
}
