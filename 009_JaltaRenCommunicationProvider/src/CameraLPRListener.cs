/*
 * Receives license-plate reports from LPR cameras over HTTP, checks Basic credentials against the
 * configured user and password, maps the reported camera name to an equipment number and raises
 * onLicensePlateEvent. Listening validates the address and port, starts the HttpListener and runs
 * a worker thread that starts the request loop and then the camera probe loop. The loops share
 * _camStatusDic: a camera's first accepted report marks it connected and records its endpoint, and
 * the probe loop then reconnects to that address on port 80, reporting changes through
 * watchConnectionStatusEvent.
 */
using JaltaRen.Communication.Messages.ValueObject;
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Logger;
using JaltaRen.Communication.Common.Resources;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using JaltaRen.Communication.Entities;
using System.Threading.Tasks;
using System.Net.Sockets;

namespace JaltaRen.Communication.Provider
{
    public class CameraLPRListener
    {
        // Delegates
        public delegate void DelOnLicensePlateEvent(int equipNumber, ZKLprData data);
        public delegate void DelWatchConnectionStatus(int watchID, bool isConnected);

        //Attributes
        public Dictionary<String, int> _camNamesAndEquipNumbersDic = new Dictionary<string, int>();
        /// <summary>
        /// Keyed by equipment number, with one entry per value of the name dictionary, each
        /// starting disconnected; it is the only set the probe loop walks.
        /// </summary>
        public Dictionary<int, CameraStatus> _camStatusDic = new Dictionary<int, CameraStatus>();

        /// <summary>
        /// A plain delegate field rather than an event, so callers assign it directly;
        /// OnLicensePlateEvent skips the call while it is null.
        /// </summary>
        public DelOnLicensePlateEvent onLicensePlateEvent;
        /// <summary>
        /// Raised with true or false only when a camera's IsConected flag changes, from either the
        /// request loop or the probe loop.
        /// </summary>
        public event DelWatchConnectionStatus watchConnectionStatusEvent;

        public HttpListener _httpListener { get; private set; }
        public bool listeningThreadStop  { get; private set; }
        public int _listenPort  { get; private set; }
        private ProtocolTypeEnum _hardwareType { get; set; }
        public IPAddress _listenAdress { get; private set; }
        public Thread _listeningThread { get; private set; }

        // User and Password sent for lpr camera
        private string _userLpr { get; set; }
        private string _passwordLpr { get; set; }

        /// <summary>
        /// Camera names are looked up upper-cased in ProcessRequest, so the keys of
        /// camNamesAndEquipNumbersDic must be upper-case to match; the dictionary is stored by
        /// reference.
        /// </summary>
        public CameraLPRListener(string listenAdress, int listenPort, ProtocolTypeEnum hardwareType, string userLpr, string passwordLpr,
            Dictionary<String, int> camNamesAndEquipNumbersDic)
        {
            _listenAdress = IPAddress.Parse(listenAdress);
            _listenPort = listenPort;
            _hardwareType = hardwareType;
            _userLpr = userLpr;
            _passwordLpr = passwordLpr;
            _httpListener = new HttpListener();
            _httpListener.Prefixes.Add(string.Format("http://{0}:{1}/", _listenAdress, _listenPort));

            _httpListener.AuthenticationSchemes = AuthenticationSchemes.Basic;
            // Failures writing a response to a client that has gone away do not throw into the
            // request loop.
            _httpListener.IgnoreWriteExceptions = true;            
            
            _camNamesAndEquipNumbersDic = camNamesAndEquipNumbersDic;

            _camStatusDic.Clear();

            foreach (KeyValuePair<String, int> item in camNamesAndEquipNumbersDic)
            {
                CameraStatus newStatus = new CameraStatus() { IsConected = false };
                // Add throws ArgumentException if two camera names share an equipment number.
                _camStatusDic.Add(item.Value, newStatus);
            }
        }

        /// <summary>
        /// HandleIncomingConnections is not awaited: it runs until its first await on
        /// GetContextAsync and continues on completion callbacks, while HandleCheckConnectCameras
        /// never awaits, so this thread stays inside its probe loop.
        /// </summary>
        private void ListeningThread()
        {
            HandleIncomingConnections();
            HandleCheckConnectCameras();
        }

        public void Listening()
        {
            // Both checks throw before Start, so a bad address or a port already held by a TCP
            // listener leaves nothing running.
            CheckIpAvailable();
            CheckPortAvailable();
            _httpListener.Start();
            _listeningThread = new Thread(ListeningThread);
            _listeningThread.Start();
        }
        
        public void StopListening()
        {
            listeningThreadStop = true;

            if (_httpListener != null)
            {
                _httpListener.Stop();
                _httpListener = null;
            }

            if (_listeningThread != null)
            {
                _listeningThread.Abort();
                _listeningThread = null;
            }
        }

        /// <summary>
        /// Walks every camera in turn and sleeps 30 seconds after each one, so with three cameras
        /// each is probed about every 90 seconds; cameras whose RemoteEndPoint is still null are
        /// only slept over.
        /// </summary>
        public async Task HandleCheckConnectCameras()
        {
            while (true)
            {
                if (_camStatusDic != null && _camStatusDic.Count > 0)
                {
                    foreach (KeyValuePair<int, CameraStatus> itemCamStatus in _camStatusDic)
                    {
                        try
                        {
                        
                            // RemoteEndPoint is set only in ProcessRequest, so a camera is probed
                            // only after it has sent an accepted report.
                            if (itemCamStatus.Value.RemoteEndPoint != null)
                            {
                                // check if socket hasn't already been connected
                                if (itemCamStatus.Value.SocketClient != null)
                                {
                                    // The previous probe socket stays open until here, so each
                                    // camera holds at most one socket at a time.
                                    itemCamStatus.Value.SocketClient.Close();
                                    itemCamStatus.Value.SocketClient = null;
                                }

                                // define new socket
                                itemCamStatus.Value.SocketClient = new Socket( AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                                
                                // no linger option
                                itemCamStatus.Value.SocketClient.LingerState = new LingerOption(false, 0);

                                // connect in this end point with port 80
                                itemCamStatus.Value.SocketClient.Connect(itemCamStatus.Value.RemoteEndPoint.Address, 80);

                                // A successful connect raises the event only on a change from
                                // disconnected, so repeated successes stay silent.
                                if (itemCamStatus.Value.IsConected == false)
                                {
                                    itemCamStatus.Value.IsConected = true;
                                    watchConnectionStatusEvent(itemCamStatus.Key, true);
                                }
                            }
                        }
                        catch
                        {
                            // Any failure, including a refused or timed-out connect, marks a
                            // connected camera disconnected and reports false once.
                            if (itemCamStatus.Value.IsConected == true)
                            {
                                itemCamStatus.Value.IsConected = false;
                                watchConnectionStatusEvent(itemCamStatus.Key, false);
                            }
                        }

                        Thread.Sleep(30 * 1000);
                    }
                }
            }
        }

        /// <summary>
        /// Each iteration awaits one request, authenticates it, processes it and always answers
        /// with an empty 200, whether the credentials fail or processing throws.
        /// </summary>
        public async Task HandleIncomingConnections()
        {
            while (true)
            {
                HttpListenerContext ctx = await _httpListener.GetContextAsync();

                HttpListenerRequest req = ctx.Request;
                
                HttpListenerResponse resp = ctx.Response;

                String auth = req.Headers["AUTHORIZATION"];

                String authorizationUsername = "";
                String authorizationPassword = "";
                string requestBody = string.Empty;

                try
                {
                    if (auth != null)
                    {
                        // The decoded text is split on colons and its first two parts become user
                        // and password; text without a colon throws IndexOutOfRangeException,
                        // which the catch below logs.
                        string authorizationEncoded = auth.Replace("Basic ", "");
                        String[] userPass = DecodeAuthFromHeader(authorizationEncoded).Split(':');
                        authorizationUsername = userPass[0];
                        authorizationPassword = userPass[1];
                    }
                    // With no Authorization header both values stay empty, so the request passes
                    // only if the configured user and password are empty too.
                    if (Validate(authorizationUsername, authorizationPassword))
                    {
                        // A request with no declared length, or length zero, is processed with an
                        // empty body.
                        if (req.ContentLength64 > 0)
                        {
                            using (StreamReader reader = new StreamReader(req.InputStream))
                            {
                                requestBody = reader.ReadToEnd();
                            }
                        }
                        ProcessRequest(requestBody, ctx.Request.RemoteEndPoint);
                    }
                    else
                    {
                        CommunicationLogger.Log(CommunicationLogger.DefaultFileLogger, LogType.Exception,
                            JaltaRenCommunicationStrings.MSG_EQPI_INCORRECT_USERNAME_OR_PASSWORD, null, null);
                    }

                }
                catch (Exception ex)
                {
                    CommunicationLogger.Log(CommunicationLogger.DefaultFileLogger, LogType.Exception, string.Empty, null, ex);

                }
                
                ProcessResponse(resp, HttpStatusCode.OK);
            }
        }

        /// <summary>
        /// An unknown camera name gives equipment number 0 and the report is dropped, so 0 cannot
        /// serve as an equipment number. For example, a report naming "gate1" matches the key
        /// "GATE1" mapped to 5, marks camera 5 connected if it was not, and raises the plate event
        /// for 5.
        /// </summary>
        private void ProcessRequest(string body, IPEndPoint remoteEndPoint)
        {
            if (body != null)
            {
                ZKLprData data = JsonHelper.ConvertJsonStringToObject<ZKLprData>(body);
                string   camNamesDic = data.infoplate.CamName.ToUpper();
                int equipNumber = _camNamesAndEquipNumbersDic.ContainsKey(camNamesDic) ? _camNamesAndEquipNumbersDic[camNamesDic]:0;
                if (equipNumber!= 0)
                {
                    try
                    {
                        if (_camStatusDic.ContainsKey(equipNumber) && (_camStatusDic[equipNumber].IsConected == false))
                        {
                            if (watchConnectionStatusEvent != null)
                            {
                                // Here the event is null-checked and raised before the flag is
                                // set, so a handler still sees the camera as disconnected.
                                watchConnectionStatusEvent(equipNumber, true);
                            }
                            _camStatusDic[equipNumber].IsConected = true;

                            // The endpoint is recorded only on the transition to connected, so a
                            // camera marked connected keeps its recorded address for probing until
                            // it is marked disconnected again.
                            _camStatusDic[equipNumber].RemoteEndPoint = remoteEndPoint;

                        }
                    }
                    catch (Exception)
                    {
                        // If the status update throws, the plate event for this request is
                        // skipped.
                        return;
                    }


                    string licencePlateLPRMsg = string.Format(JaltaRenCommunicationStrings.MSG_LICENSE_PLATE_LPR_RECEIVED, equipNumber, data.infoplate.Plate);
                    CommunicationLogger.Log(CommunicationLogger.DefaultFileLogger, LogType.Info, licencePlateLPRMsg, null, null);

                    OnLicensePlateEvent(equipNumber, data);
                }                
            }
        }

        private void OnLicensePlateEvent(int equipNumber, ZKLprData data)
        {
            // Deal to event
            if (onLicensePlateEvent != null)
            {
                onLicensePlateEvent(equipNumber, data);
            }
        }
    
        /// <summary>
        /// Any active TCP listener on the same port, bound to any address, counts as a clash.
        /// </summary>
        private void CheckPortAvailable()
        {
            IPGlobalProperties props = IPGlobalProperties.GetIPGlobalProperties();
            foreach (IPEndPoint ep in props.GetActiveTcpListeners())
            {
                if (ep.Port == _listenPort)
                {
                    throw new Exception("Port already in use");
                }
            }
        }

        /// <summary>
        /// The address counts as valid if some active TCP listener is already bound to it or it is
        /// assigned to a local network interface.
        /// </summary>
        private void CheckIpAvailable()
        {
            IPGlobalProperties props = IPGlobalProperties.GetIPGlobalProperties();
            foreach (IPEndPoint ep in props.GetActiveTcpListeners())
            {
                if (ep.Address.Equals(_listenAdress))
                {
                    return;
                }
            }
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation ua in ni.GetIPProperties().UnicastAddresses)
                {
                    if (ua.Address.Equals(_listenAdress))
                    {
                        return;
                    }
                }
            }
            throw new Exception("Invalid IP for this machine");
        }

        private string DecodeAuthFromHeader(string auth)
        {
            // Throws FormatException on invalid base64; the caller's catch logs it and the request
            // still gets 200.
            return Encoding.UTF8.GetString(Convert.FromBase64String(auth));
        }

        private bool Validate(string username, string password)
        {
            return username == _userLpr && password == _passwordLpr;
        }

        private void ProcessResponse(HttpListenerResponse response, HttpStatusCode httpStatusCode)
        {
            // Add this to avoid this error -> The specified network name is no longer available
            response.Headers.Clear();
            response.SendChunked = false;
            response.StatusCode = Convert.ToInt32(httpStatusCode);
            // Server and Date are sent with empty values, and the response has no body and a fixed
            // zero length instead of chunking.
            response.Headers.Add("Server", string.Empty);
            response.Headers.Add("Date", string.Empty);
            response.ContentLength64 = 0;
            response.Close();
        }

    }
}
