/*
 * Keeps one process-wide registry of watchComm listeners keyed by "ip:port" and raises
 * WatchCommServerConnected when a listener reports a connection. WatchCommServerListenerStart
 * records which communicationId belongs to a hardwareConfigId, then creates and starts a listener
 * for a key only once. The listener events come back through the two private handlers, which build
 * CommunicationCompletedEventArgs and raise the public event. WatchCommServerListenerStop stops a
 * listener and frees its key, so a later start can create it again.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.SharedTypes.Util;
using org.cesar.dmplight.watchComm.api;
using org.cesar.dmplight.watchComm.impl;
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Provider
{
    public class WatchCommServer
    {
        // singleton
        static volatile WatchCommServer _instance;
        private static object _syncRoot = new object();
        /// <summary>
        /// Double-checked creation: the volatile field lets the unlocked first check see a fully
        /// built instance, and the lock makes concurrent first calls create only one.
        /// </summary>
        public static WatchCommServer Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_syncRoot)
                    {
                        if (_instance == null)
                            _instance = new WatchCommServer();
                    }
                }
                return _instance;
            }
        }

        private Dictionary<string, WatchListener> _watchListeners = new Dictionary<string, WatchListener>();

        /// <summary>
        /// Maps hardwareConfigId to communicationId; connect events look a reported watch ID up
        /// here.
        /// </summary>
        private Dictionary<int, int> _equipamentsIdsCommunicationIdDic = new Dictionary<int, int>();

        private WatchCommServer()
        {
        }

        public void WatchCommServerListenerStart(ProtocolTypeEnum hardwareType, string ipServer, string keyCommunication, int portListener,
                                                 short[] equipamentsIds, int communicationId, int hardwareConfigId)
        {
            var ipPort = ipServer + ":" + portListener.ToString();

            // The first communicationId recorded for a hardwareConfigId stays; later calls with
            // the same id do not change it, and the entry remains even if listening fails below.
            if (!_equipamentsIdsCommunicationIdDic.ContainsKey(hardwareConfigId))
            {
                _equipamentsIdsCommunicationIdDic.Add(hardwareConfigId, communicationId);
            }
            // verifica se já não foi dada a inicialização no listener
            if (!_watchListeners.ContainsKey(ipPort))
            {
                // XR_10 is the only type whose listener is built with protocol, address and key
                // and reports through watchFaceConnectEvent.
                if (hardwareType == ProtocolTypeEnum.XR_10)
                {
                    _watchListeners.Add(ipPort, new WatchListener(WatchProtocolType.XR, ipServer, keyCommunication, portListener, equipamentsIds));
                    _watchListeners[ipPort].watchFaceConnectEvent += new WatchListener.DelWatchFaceConnect(_watchListener_watchFaceConnectEvent);
                }
                else // the REP models and the other PrintPoint and MiniPrint types AddCommunication sends here
                {
                    if (hardwareType == ProtocolTypeEnum.REP_C)
                    {
                        _watchListeners.Add(ipPort, new WatchListener(WatchProtocolType.REP_C, ipServer, keyCommunication, portListener, equipamentsIds));
                    }
                    else if (hardwareType == ProtocolTypeEnum.REP)
                    {
                        _watchListeners.Add(ipPort, new WatchListener(WatchProtocolType.REP, ipServer, keyCommunication, portListener, equipamentsIds));
                    }
                    else if (hardwareType == ProtocolTypeEnum.REP_P ||
                             hardwareType == ProtocolTypeEnum.XR_1000)
                    {
                        _watchListeners.Add(ipPort, new WatchListener(WatchProtocolType.ANTI_PROXY, ipServer, keyCommunication, portListener, equipamentsIds));
                    }

                    // Every model but the face terminal ends up with a listener built from port
                    // and IDs alone, subscribed to watchConnectEvent; a first listener, where one
                    // was made above, is stopped and replaced.
                    if (_watchListeners.ContainsKey(ipPort))
                    {
                        _watchListeners[ipPort].watchConnectEvent -= new WatchListener.DelWatchConnect(_watchListener_watchConnectEvent);
                        _watchListeners[ipPort].StopListening();
                    }
                    // Assigning through the indexer adds the key when no listener was created
                    // above, for example for a type with no matching branch.
                    _watchListeners[ipPort] = null;
                    _watchListeners[ipPort] = new WatchListener(portListener, equipamentsIds);
                    _watchListeners[ipPort].watchConnectEvent += new WatchListener.DelWatchConnect(_watchListener_watchConnectEvent);
                }

                // On failure the key is removed before rethrowing, so a later call with the same
                // ip and port tries again instead of being skipped.
                try
                {
                    _watchListeners[ipPort].Listening();
                }
                catch (Exception e)
                {
                    _watchListeners.Remove(ipPort);
                    throw e;
                }
            }
        }

        private void _watchListener_watchConnectEvent(short watchID, TcpClient watchConnection)
        {
            // The reported watch ID is used as a hardwareConfigId key; IDs never registered
            // through WatchCommServerListenerStart are dropped without an event.
            if (_equipamentsIdsCommunicationIdDic.ContainsKey(watchID))
            {
                var eventArgs = new CommunicationCompletedEventArgs(null, false, watchConnection, _equipamentsIdsCommunicationIdDic[watchID], watchID, null, null);
                RaiseEvent(WatchCommServerConnected, eventArgs);
            }
        }

        /// <summary>
        /// Unknown keys are ignored, and the communicationId mapping is kept. Only the face-connect
        /// handler is detached here, and removing the key lets a later start create a fresh
        /// listener.
        /// </summary>
        public void WatchCommServerListenerStop(string ipServer, int portListener)
        {
            var ipPort = ipServer + ":" + portListener.ToString();

            if (_watchListeners.ContainsKey(ipPort))
            {
                _watchListeners[ipPort].watchFaceConnectEvent -= new WatchListener.DelWatchFaceConnect(_watchListener_watchFaceConnectEvent);
                _watchListeners[ipPort].StopListening();
                _watchListeners[ipPort] = null;
                _watchListeners.Remove(ipPort);
            }
        }

        public event EventHandler<CommunicationCompletedEventArgs> WatchCommServerConnected;

        void _watchListener_watchFaceConnectEvent(short watchID, TCPComm tcpCommFace)
        {
            // No mapping lookup here: the watch ID fills both id arguments, and the TCPComm object
            // is passed in place of a TcpClient.
            var eventArgs = new CommunicationCompletedEventArgs(null, false, tcpCommFace, watchID, watchID, null, null);
            RaiseEvent(WatchCommServerConnected, eventArgs);
        }


        /// <summary>
        /// Handlers run synchronously on whatever thread the listener raises its event on.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T eventArgs) where T : EventArgs
        {
            if (handler != null)
            {
                handler.Invoke(this, eventArgs);
            }
        }

    }
}
