/*
 * Implements a hardware protocol over plain HTTP text: DecodeMessage parses a raw request into a
 * keep-alive or access-request message, and EncodeMessage turns a reply message into an HTTP 200
 * response string. Decoding stores the request's HTTP version in _httpVersion, and the
 * acknowledgement replies reuse it, so on the same instance a decode must come before encoding an
 * acknowledgement. GET requests always yield a keep-alive message whose Type records which path
 * was hit, while a POST body with AuthType=USERID yields an access request. Message data is filled
 * through dynamic dispatch to overloads chosen by the runtime type of the message's data object.
 */
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JaltaRen.Communication.Provider.SmartFace
{
    public class SmartFaceProtocol : IHardwareProtocol
    {
        #region VARIABEIS DE CONFIG DA CLASSE CONSTUTORA

        private CommunicationConfig _config;
        private string _remoteEndPoint;

        #endregion

        #region VARIÁVEIS ESPECIFICAS POR SDK

        private const string CONST_VERB_GET = "GET";
        private const string CONST_VERB_POST = "POST";
        private const string CONST_HTTP = "HTTP";
        private const string CONST_HTTP_VERSION = "HTTP/1.0";
        /// <summary>
        /// Body sent back for a successful keep-alive; EncodeMessageData(AckData) writes its Length
        /// into the Content-Length header.
        /// </summary>
        private const string CONST_RESPONSE_START = "GET OPTION FROM:\r\nServer Ver = 2018.0.0.1\r\nDelay=30\r\nAuthenticateStatus=Success\r\n\r\n";//Response de confirmação do Response 00

        private const int CONST_LOCK_ON = 5;
        /// <summary>
        /// {0} is the HTTP version, {1} is the body length written as Content-Length, and {2} is
        /// the body itself.
        /// </summary>
        private const string CONST_RESPONSE_OK = "{0} 200 OK\r\nServer: ZK Brasil/1.0\r\nContent-Type: text/plain\r\nAccept-Ranges: bytes\r\nContent-Length: {1}\r\n\r\n{2}";
        /// <summary>
        /// {0} is the person's code and {1} is TimeoutActuation divided by 1000; the failed form
        /// below takes the same arguments with AUTH=Failed.
        /// </summary>
        private const string CONST_RESPONSE_PERSON_AUTORIZED = "AUTH=Success\tPIN={0}\tLockOn={1}\r\n\r\n";
        private const string CONST_RESPONSE_PERSON_NOT_AUTORIZED = "AUTH=Failed   PIN={0}\tLockOn={1}\r\n\r\n";
        #endregion

        #region ENUMS
        private enum RequestType
        {
            GET,
            POST
        }

        /// <summary>
        /// Filled by each DecodeMessage call and kept between calls; dataPOST_params is only
        /// replaced when a POST request is decoded.
        /// </summary>
        private string[] url_params;
        private string[] dataPOST_params;
        private const string CONST_AUTHTYPE_USERID = "AuthType=USERID";



        #endregion

        #region VARIAVEIS DA CLASSE

        private StringBuilder _buffer = new StringBuilder();

        /// <summary>
        /// The encode table maps outgoing message types to one-character codes; the decode table
        /// holds '@' for keep-alive and 'A' for access request, the only keys DecodeMessage looks
        /// up.
        /// </summary>
        private Dictionary<MessageType, char> _encodeMessageTypeMapping = new Dictionary<MessageType, char>();
        private Dictionary<char, MessageType> _decodeMessageTypeMapping = new Dictionary<char, MessageType>();

        /// <summary>
        /// HTTP version text from the most recently decoded request, such as "HTTP/1.1"; it stays
        /// empty until the first decode.
        /// </summary>
        private string _httpVersion = string.Empty;

        #endregion

        #region PROPRIEDADES

        #endregion

        #region CLASSE CONSTRUTORA

        public SmartFaceProtocol(CommunicationConfig config, string remoteEndPoint)
        {
            _config = config;
            _remoteEndPoint = remoteEndPoint;

            //Encode message
            _encodeMessageTypeMapping.Add(MessageType.AccessResponse, (char)1);
            _encodeMessageTypeMapping.Add(MessageType.Ack, (char)2);

            //Decode Message
            _decodeMessageTypeMapping.Add('@', MessageType.KeepAlive);
            _decodeMessageTypeMapping.Add('A', MessageType.AccessRequest);
        }

        #endregion

        #region MÉTODOS
        /// <summary>
        /// Returns null for empty input and for a POST that is not a user-id authentication;
        /// otherwise it returns a new message from MessageFactory.
        /// </summary>
        public BaseMessage DecodeMessage(string data)
        {
            BaseMessage messageReceived = null;
            if (data.Length > 0)
            {
                int indexFinal = 0;
                int indexFinalCompare = 0;

                RequestType requestType = RequestType.GET;

                string url = string.Empty;

                object obj = null;

                // The three-character check selects GET and the four-character check selects POST;
                // any other verb keeps the GET default.
                if (data.Substring(0, 3) == CONST_VERB_GET)
                {
                    requestType = RequestType.GET;
                }

                if (data.Substring(0, 4) == CONST_VERB_POST)
                {
                    requestType = RequestType.POST;
                }


                // Searches from index 1 for "HTTP", the token that ends the request line; the text
                // from there up to the next '\r' is the version, for example "HTTP/1.0".
                indexFinal = data.IndexOf(CONST_HTTP, 1);
                indexFinalCompare = data.IndexOf('\r', indexFinal);

                _httpVersion = data.Substring(indexFinal, indexFinalCompare - indexFinal);


                int start = data.IndexOf(' ');
                // The URL runs from after the first space up to the version token; for example,
                // "GET /iclock/cdata?SN=ABC HTTP/1.1" gives url "/iclock/cdata" and url_params
                // ["SN=ABC"].
                var urlData = data.Substring(start + 1, indexFinal - (start + 1)).TrimEnd().Split('?');

                // Without a '?', url stays empty and url_params holds a single empty parameter.
                if (urlData.Count() > 1)
                {
                    url = urlData[0];
                    url_params = urlData[1].Split('&');
                }
                else
                {
                    url_params = new string[] { string.Empty };
                }


                if (requestType == RequestType.POST)
                {
                    // The body starts after the blank line that ends the headers, hence the +4 for
                    // the length of "\r\n\r\n".
                    var indexBodyPost = data.IndexOf("\r\n\r\n");
                    string bodyPOST = data.Substring((indexBodyPost) + 4, data.Length - (indexBodyPost + 4));

                    // Body fields are tab-separated; below, the first field is taken as the id and
                    // the second must equal AuthType=USERID.
                    dataPOST_params = bodyPOST.Split('\t');
                }


                string messageReceivedTemp = string.Empty;


                switch (requestType)
                {
                    case RequestType.GET:

                        // All three GET branches create a keep-alive message and differ only in
                        // the Type passed on: 0 for /iclock/cdata, 1 for /iclock/getrequest and 2
                        // for any other path.
                        if (url == "/iclock/cdata")
                        {
                            messageReceived = MessageFactory.Create(_decodeMessageTypeMapping['@']);

                            obj = messageReceived.Data;
                            // The dynamic cast defers overload choice to runtime, so the overload
                            // matching the data's actual type runs; only the first URL parameter
                            // is passed.
                            DecodeMessageData((dynamic)obj, url_params[0], 0);
                        }
                        else if (url == "/iclock/getrequest")
                        {
                            messageReceived = MessageFactory.Create(_decodeMessageTypeMapping['@']);

                            obj = messageReceived.Data;
                            DecodeMessageData((dynamic)obj, url_params[0], 1);
                        }
                        else
                        {
                            messageReceived = MessageFactory.Create(_decodeMessageTypeMapping['@']);

                            obj = messageReceived.Data;
                            DecodeMessageData((dynamic)obj, url_params[0], 2);
                        }


                        break;
                    case RequestType.POST:
                        if (dataPOST_params.Count() > 1)
                        {
                            string _id = dataPOST_params[0];

                            if (dataPOST_params[1] == CONST_AUTHTYPE_USERID)
                            {
                                messageReceived = MessageFactory.Create(_decodeMessageTypeMapping['A']);
                                obj = messageReceived.Data;
                                // Joins the serial parameter and the body's first field with ';'
                                // for the InquireAccessData overload; for example, "SN=ABC" and
                                // body "PIN=42\tAuthType=USERID" give "SN=ABC;PIN=42", and Code
                                // becomes "42".
                                DecodeMessageData((dynamic)obj, url_params[0] + ";" + _id, 1);
                            }

                        }

                        break;
                    default:
                        break;
                }
            }



            return messageReceived;
        }

        /// <summary>
        /// Sets SerialNumber only when the parameter starts with "SN=", but sets the endpoint and
        /// Type every time.
        /// </summary>
        private void DecodeMessageData(KeepAliveData messageData, string data, int type)
        {
            if (data.Length > 0 && data.StartsWith("SN="))
            {
                messageData.SerialNumber = data.Substring(3);

            }

            messageData.RemoteEndPoint = _remoteEndPoint;
            messageData.Type = type;
        }

        /// <summary>
        /// Fills the inquiry only when data starts with "SN=" and otherwise leaves messageData
        /// untouched; Code and RegistrationNumber both get the trimmed text after "PIN=", and the
        /// time is the local clock at decoding.
        /// </summary>
        private void DecodeMessageData(InquireAccessData messageData, string data, int type)
        {
            if (data.Length > 0 && data.StartsWith("SN="))
            {
                string[] fields = data.Split(';');

                if (fields[0].StartsWith("SN="))
                {
                    messageData.SerialNumber = fields[0].Substring(3).Trim();
                }

                // Assumes a second field exists; with no ';' in data, fields[1] throws.
                if (fields[1].StartsWith("PIN="))
                {
                    messageData.Code = fields[1].Substring(4).Trim();
                    messageData.RegistrationNumber = messageData.Code; 
                }

                messageData.DateAndTime = DateTime.Now;
                messageData.AccessInquiryType = AccessInquiryType.CardOrRegistration;
            }
        }

        /// <summary>
        /// Looks the message type up in the encode table, where AccessResponse maps to (char)1 and
        /// Ack maps to (char)2.
        /// </summary>
        protected char EncodeMessageType(BaseMessage message)
        {
            if (_encodeMessageTypeMapping.ContainsKey(message.Type))
            {
                return _encodeMessageTypeMapping[message.Type];
            }
            else
            {
                return EncodeMessageType((dynamic)message.Data);
            }
        }

        /// <summary>
        /// The reply text comes from the EncodeMessageData overload picked by the runtime type of
        /// message.Data; data types without their own overload fall back to the IMessageData one,
        /// which returns an empty string.
        /// </summary>
        public string EncodeMessage(BaseMessage message)
        {
            EncodeMessageType(message);
            return EncodeMessageData((dynamic)message.Data);
        }

        private string EncodeMessageData(IMessageData messageData)
        {
            return string.Empty;
        }


        private string EncodeMessageData(AckData messageData)
        {
            
            string dataToSendClient = string.Empty;
            // Only the keep-alive success and equipment-check acknowledgements produce a reply;
            // any other DefaultMessage leaves the result empty.
            switch (messageData.DefaultMessage)
            {
                case DefaultMessageType.KeepAliveSucess:
                    dataToSendClient = string.Format(CONST_RESPONSE_OK, _httpVersion, CONST_RESPONSE_START.Length, CONST_RESPONSE_START);
                    break;
                case DefaultMessageType.EquipamentCheck:
                    // Content-Length is "2", the length of the "OK" body.
                    dataToSendClient = string.Format(CONST_RESPONSE_OK, _httpVersion, "2", "OK");
                    break;
                default:
                    break;
            }

            return dataToSendClient.ToString();
        }

        private string EncodeMessageData(AccessResponseData messageData)
        {
            StringBuilder data = new StringBuilder();

            string message = string.Empty;
            if (messageData.AccessResponseType == AccessResponseType.Allow)
            {
                // Reads only the first hardware config and uses integer division, so a
                // TimeoutActuation of 5500 gives LockOn=5.
                message = string.Format(CONST_RESPONSE_PERSON_AUTORIZED, messageData.Code, _config.HardwareConfigs[0].TimeoutActuation / 1000);
            }
            else
            {
                message = string.Format(CONST_RESPONSE_PERSON_NOT_AUTORIZED, messageData.Code, _config.HardwareConfigs[0].TimeoutActuation / 1000);
            }

            // Unlike the acknowledgements, the access reply always uses the fixed "HTTP/1.0" and
            // not the decoded version; Content-Length is the message's character count.
            data.Append(string.Format(CONST_RESPONSE_OK, CONST_HTTP_VERSION, message.Length, message));

            return data.ToString();
        }
        #endregion
    }
}
