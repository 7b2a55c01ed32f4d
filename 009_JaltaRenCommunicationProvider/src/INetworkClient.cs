using System;
using JaltaRen.Communication.Provider;

namespace JaltaRen.Communication.Provider
{
    /// <summary>
    /// Cliente de Rede.
    /// </summary>
    public interface INetworkClient : IDisposable
    {
        /// <summary>
        /// Conexão
        /// </summary>
        event EventHandler<NetworkClientCompletedEventArgs> ConnectCompleted;
        /// <summary>
        /// Desconexão
        /// </summary>
        event EventHandler<NetworkClientCompletedEventArgs> DisconnectCompleted;
        /// <summary>
        /// Recebimento de pacotes
        /// </summary>
        event EventHandler<NetworkClientCompletedEventArgs> ReceiveCompleted;
        /// <summary>
        /// Envio de pacotes.
        /// </summary>
        event EventHandler<NetworkClientCompletedEventArgs> SendCompleted;

        /// <summary>
        /// Identificador
        /// </summary>
        int Id { get; }
        /// <summary>
        /// A conexão está aberta
        /// </summary>
        bool IsConnected { get; }
        /// <summary>
        /// Informação sobre o protocolo
        /// </summary>
        string Info { get; }
        /// <summary>
        /// This is separate from IsConnected, so the two can disagree. Check the one the caller
        /// actually depends on.
        /// </summary>
        bool IsSocketConected { get; }

        /// <summary>
        /// Conectar
        /// </summary>
        void Connect();
        /// <summary>
        /// Desconectar
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Enviar mensagem
        /// </summary>
        /// <param name="message"></param>
        void Send(string message);
        /// <summary>
        /// Receber mensagem
        /// </summary>
        void Receive();
        /// <summary>
        /// Reconectar
        /// </summary>
        void Reconnect();
    }
}
