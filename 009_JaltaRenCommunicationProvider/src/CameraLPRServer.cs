using JaltaRen.Communication.Common.Exceptions;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Util;
using System;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Single process-wide server that keeps one listener per server address and port and forwards
    /// plate readings and camera link status as events.
    /// </summary>
    public class CameraLPRServer
    {
        private static volatile CameraLPRServer _instance;
        private static object _syncRoot = new Object();
        /// <summary>
        /// Double-checked locking; the volatile field keeps another thread from seeing a partly
        /// built instance.
        /// </summary>
        public static CameraLPRServer Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                        {
                            _instance = new CameraLPRServer();
                        }
                    }
                }
                return _instance;
            }
        }

        private Dictionary<string, CameraLPRListener> _watchListeners = new Dictionary<string, CameraLPRListener>();

        public event EventHandler<CommunicationCompletedEventArgs> InquireVehicleCapture;
        public event EventHandler<CommunicationCompletedEventArgs> CameraLPRServerConnectionStatus;

        /// <summary>
        /// The handler is passed in as a copy, so an unsubscribe between the null check and the
        /// call cannot cause a null reference.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T eventArgs) where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }


        private CameraLPRServer() { }

        public void CameraLPRListenerStart(ProtocolTypeEnum hardwareType, string ipServer, int portListener, string userLpr, string passwordLpr, Dictionary<string, int> camNamesAndEquipNumbersDic)
        {
            string key = ipServer + ":" + portListener.ToString();
            if (hardwareType == ProtocolTypeEnum.ZKTecoProLPR5000_G1 && !_watchListeners.ContainsKey(key))
            {
                //ZKTeco
                _watchListeners.Add(key, new CameraLPRListener(ipServer, portListener, hardwareType, userLpr, passwordLpr, camNamesAndEquipNumbersDic));
                _watchListeners[key].watchConnectionStatusEvent += CameraLPRServer_watchConnectionStatusEvent;
                _watchListeners[key].onLicensePlateEvent += new CameraLPRListener.DelOnLicensePlateEvent(CameraLPRServer_OnReceiveLicensePlateZkEvent);

                try
                {
                    _watchListeners[key].Listening();
                    foreach (var cte in camNamesAndEquipNumbersDic)
                    {
                        var msg = String.Format(JaltaRenCommunicationStrings.MSG_IN_LISTENING_MODE, cte.Value);
                        CommunicationLogger.Log("DefaultFileLogger", LogType.INFORMATION, msg, null, null);
                    }
                }
                catch (Exception ex)
                {
                    // If listening fails the entry is removed so a later start can retry the same
                    // key; "throw ex" rethrows with a reset stack trace.
                    _watchListeners.Remove(key);
                    throw ex;
                }
            }
        }

        public void CameraLPRListenerStop(string ipServer, int portListener)
        {
            string key = ipServer + ":" + portListener.ToString();
            // Stopping an unknown key is a no-op.
            if (_watchListeners.ContainsKey(key))
            {
               _watchListeners[key].StopListening();
               _watchListeners[key] = null;
               _watchListeners.Remove(key);
            }
        }

        private void CameraLPRServer_OnReceiveLicensePlateZkEvent(int camId, ZKLprData data)
        {
            var dataCapture = new InquireVehicleCaptureData();
            dataCapture.DataZKLpr = data.infoplate;
            dataCapture.IsZKLpr = true;

            // The camera id is passed as both ids, and the raw plate data is passed as the user
            // state.
            var eventArgs = new CommunicationCompletedEventArgs(null, false, data, camId, camId, dataCapture, null);

            this.RaiseEvent(this.InquireVehicleCapture, eventArgs);
        }

        private void CameraLPRServer_watchConnectionStatusEvent(int camId, bool isConnected)
        {
            // A disconnected status carries an EquipmentConnectionException as the error; a
            // connected status carries no error.
            var eventArgs = new CommunicationCompletedEventArgs(((isConnected) ? null : new EquipmentConnectionException("Camera not connected", null)), false, isConnected, camId, camId, null, null);
            this.RaiseEvent(this.CameraLPRServerConnectionStatus, eventArgs);
        }
    }

  
}
