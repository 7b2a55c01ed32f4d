/*
 * Wraps a serial or socket connection in an asynchronous, event-driven client. Connect,
 * Disconnect, Reconnect and Send each run the subclass's Process method on a thread-pool thread
 * through delegate BeginInvoke, and the matching callback collects the result with EndInvoke and
 * raises a completion event carrying any exception. The _connectionStatus flag, set under a lock,
 * lets only one connection operation be pending at a time. After a successful connect, Receive and
 * ReceiveCallback call each other in a loop that reads, raises ReceiveCompleted and reads again
 * until IsConnected is false.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Threading;

namespace JaltaRen.Communication.Provider
{
    // This class allows the user to send and receive messages to and from the
    // equipments. It is designed to encapsulate the socket or serial API and 
    // provide to the application an event driven workflow. Users should
    // manually call the Connect() to establish the connection with the equipment.
    // Users can also check the connection status using the property IsConnected.
    public abstract class NetworkClient : INetworkClient, IDisposable
    {
        /// <summary>
        /// Shared by all instances; Interlocked.Increment in the constructor gives each client a
        /// distinct Id starting at 1.
        /// </summary>
        private static int _id;
        private bool _connectionStatus;
        private readonly object _syncConnectionStatus = new object();

        protected string Host { get; set; }
        protected bool ReceiveOnConnect { get; set; }

        public event EventHandler<NetworkClientCompletedEventArgs> ConnectCompleted;
        public event EventHandler<NetworkClientCompletedEventArgs> DisconnectCompleted;
        public event EventHandler<NetworkClientCompletedEventArgs> ReceiveCompleted;
        public event EventHandler<NetworkClientCompletedEventArgs> SendCompleted;

        public bool IsConnected { get; protected set; }
        public int Id { get; protected set; }
        public string Info { get; protected set; }
        public bool IsSocketConected { get; protected set; }


        public NetworkClient(string host)
        {
            this.Id = Interlocked.Increment(ref _id);
            this.Host = host;
            this.IsConnected = false;
        }

        /// <summary>
        /// Returns at once when already connected or when another connection operation is pending,
        /// so repeated calls do not open a second handle. The outcome arrives only through
        /// ConnectCompleted.
        /// </summary>
        public void Connect()
        {
            lock (_syncConnectionStatus)
            {
                if (IsConnected || _connectionStatus)
                {
                    return;
                }

                _connectionStatus = true;
            }


            System.Action action = ProcessConnect;
            action.BeginInvoke(new AsyncCallback(ConnectCallback), null);
        }

        protected void ConnectCallback(IAsyncResult result)
        {
            Exception error = null;
            // Read before the outcome is known, so a Reconnect on a live client does not start a
            // second receive loop below.
            var wasConnected = this.IsConnected;

            try
            {
                var processAction = (result as AsyncResult).AsyncDelegate as System.Action;
                // EndInvoke rethrows any exception ProcessConnect threw on the pool thread, so a
                // failed connect lands in the catch and is reported in the event args.
                processAction.EndInvoke(result);

                this.IsConnected = true;
            }
            catch (Exception e)
            {
                error = e;
                this.IsConnected = false;
            }
            finally
            {
                // Cleared before the event is raised, so a handler can call Connect or Reconnect
                // again from inside ConnectCompleted.
                _connectionStatus = false;
                RaiseEvent(this.ConnectCompleted, error, false, null);
            }

            // Serial and socket clients both set ReceiveOnConnect, so a successful connect starts
            // the receive loop unless one is already running.
            if (this.ReceiveOnConnect && error == null && !wasConnected)
            {
                Receive();
            }
        }

        /// <summary>
        /// Unlike Connect, this does not check IsConnected, so it runs ProcessDisconnect even on a
        /// client that never connected. It returns early only when a connection operation is
        /// already pending.
        /// </summary>
        public void Disconnect()
        {
            lock (_syncConnectionStatus)
            {
                if (_connectionStatus)
                {
                    return;
                }

                _connectionStatus = true;
            }

            // Set before the close runs, so Send ignores new messages and the next Receive
            // returns, which ends the receive loop.
            this.IsConnected = false;

            System.Action action = ProcessDisconnect;
            action.BeginInvoke(new AsyncCallback(DisconnectCallback), null);
        }

        protected void DisconnectCallback(IAsyncResult result)
        {
            Exception error = null;

            try
            {
                var processAction = (result as AsyncResult).AsyncDelegate as System.Action;
                processAction.EndInvoke(result);
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                _connectionStatus = false;
                RaiseEvent(this.DisconnectCompleted, error, false, null);
            }
        }

        /// <summary>
        /// When the client is not connected, the message is dropped with no event. Otherwise
        /// SendCompleted reports only success or the exception, not which message it concerned.
        /// </summary>
        public void Send(string message)
        {
            if (!IsConnected)
            {
                return;
            }

            System.Action<string> action = new System.Action<string>(delegate (string msgToSend) { ProcessSend(msgToSend); });
            action.BeginInvoke(message, new AsyncCallback(SendCallback), null);
        }

        protected void SendCallback(IAsyncResult result)
        {
            Exception error = null;

            try
            {
                var processAction = (result as AsyncResult).AsyncDelegate as System.Action<string>;
                processAction.EndInvoke(result);
            }
            catch (Exception e)
            {
                error = e;
            }
            finally
            {
                RaiseEvent(this.SendCompleted, error, false, null);
            }
        }

        public void Receive()
        {
            if (!IsConnected)
            {
                return;
            }

            // The 100 ms pause runs on the calling thread, which inside the loop is the pool
            // thread of the previous ReceiveCallback. For the serial client, whose read returns
            // empty when nothing is waiting, this pause sets the polling interval.
            Thread.Sleep(100);
            Func<string> action = new Func<string>(delegate () { return ProcessReceive(); });
            action.BeginInvoke(new AsyncCallback(this.ReceiveCallback), null);
        }

        protected void ReceiveCallback(IAsyncResult result)
        {
            Exception error = null;
            var message = string.Empty;
            var raiseMessage = true;

            try
            {
                var processAction = (result as AsyncResult).AsyncDelegate as Func<string>;
                message = processAction.EndInvoke(result);
                // An empty read with no error is not reported, so handlers never receive a blank
                // successful message; errors are always reported, with an empty message.
                raiseMessage = message != string.Empty;
            }
            catch (Exception e)
            {
                error = e;
                message = string.Empty;
                raiseMessage = true;
            }
            finally
            {
                if (raiseMessage)
                {
                    RaiseEvent(this.ReceiveCompleted, error, false, null, message);
                }

                // Called whether or not the read failed; the loop stops only when Receive finds
                // IsConnected false.
                Receive();
            }
        }

        public void Dispose()
        {
            ProcessDispose();
        }

        /// <summary>
        /// Same as Connect but without the IsConnected check, so it runs ProcessConnect over a live
        /// connection; both subclasses dispose the old handle first.
        /// </summary>
        public void Reconnect()
        {
            lock (_syncConnectionStatus)
            {
                if (_connectionStatus)
                {
                    return;
                }
                _connectionStatus = true;
            }


            System.Action action = ProcessConnect;
            action.BeginInvoke(new AsyncCallback(this.ConnectCallback), null);
        }

        /// <summary>
        /// Handlers run synchronously on the pool thread that finished the operation, so a slow
        /// ReceiveCompleted handler delays the next read.
        /// </summary>
        private void RaiseEvent(EventHandler<NetworkClientCompletedEventArgs> handler, Exception error, bool cancelled, object state, string message)
        {
            if (handler != null)
            {
                var eventArgs = new NetworkClientCompletedEventArgs(error, cancelled, state, this.Id, message);
                handler.Invoke(this, eventArgs);
            }
        }

        private void RaiseEvent(EventHandler<NetworkClientCompletedEventArgs> handler, Exception error, bool cancelled, object state)
        {
            RaiseEvent(handler, error, cancelled, state, string.Empty);
        }

        protected abstract void ProcessConnect();
        protected abstract void ProcessDisconnect();
        protected abstract void ProcessSend(string message);
        protected abstract string ProcessReceive();
        protected abstract void ProcessDispose();
    }
}
