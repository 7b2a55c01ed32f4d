/*
 * Serial-port version of NetworkClient. Connect opens a new SerialPort with the stored line
 * settings, send writes the message's chars as bytes, and receive takes whatever bytes are already
 * waiting without blocking.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.Exceptions;
using System;
using System.IO;
using System.IO.Ports;

namespace JaltaRen.Communication.Provider
{
    public class SerialClient : NetworkClient
    {
        int _networkRate;
        Parity _parityType;
        int _dataBits;
        StopBits _stopBitsType;
        SerialPort _clientSerial;

        public SerialClient(string host, int networkRate, Parity parityType, int dataBits, StopBits stopBitsType)
            : base(host)
        {
            this._networkRate = networkRate;
            this._parityType = parityType;
            this._dataBits = dataBits;
            this._stopBitsType = stopBitsType;

            this.Info = host;
            this.ReceiveOnConnect = true;
        }

        /// <summary>
        /// Disposes any earlier port first, so reconnecting never leaves two handles on the device.
        /// Only IOException is wrapped in EquipmentConnectionException; other open failures
        /// propagate as they are.
        /// </summary>
        protected override void ProcessConnect()
        {
            ProcessDispose();
            _clientSerial = new SerialPort(this.Host, this._networkRate, this._parityType, this._dataBits, this._stopBitsType);

            try
            {
                _clientSerial.Open();
            }
            catch (IOException e)
            {
                throw new EquipmentConnectionException(e.Message, e);
            }
        }

        protected override void ProcessDisconnect()
        {
            ProcessDispose();
        }

        protected override void ProcessSend(string message)
        {
            var data = Util.ConvertStringToByte(message);
            _clientSerial.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Reads only what BytesToRead reports, up to the 2048-byte buffer, and returns an empty
        /// string when nothing is waiting. For example, 10 pending bytes give one Read with pos =
        /// 10 and a 10-char message. Bytes that arrive after the loop wait for the next poll, so
        /// one device frame can span two calls.
        /// </summary>
        protected override string ProcessReceive()
        {
            var message = string.Empty;
            var state = new NetworkState();
            int pos = 0;
            while (_clientSerial.BytesToRead > 0 && state.BufferSize > pos)
            {
                pos += _clientSerial.Read(state.Buffer, pos, state.BufferSize - pos);
            }
            if (pos > 0)
            {
                message = Util.ConvertByteToString(state.Buffer, 0, pos);
            }

            return message;
        }

        /// <summary>
        /// Discards pending input and output before closing. Nulling the field lets this run
        /// repeatedly, since ProcessConnect, ProcessDisconnect and Dispose all call it.
        /// </summary>
        protected override void ProcessDispose()
        {
            if (_clientSerial != null)
            {
                if (_clientSerial.IsOpen)
                {
                    _clientSerial.DiscardInBuffer();
                    _clientSerial.DiscardOutBuffer();
                    _clientSerial.Close();
                }

                _clientSerial.Dispose();
            }

            _clientSerial = null;
        }
    }
}
