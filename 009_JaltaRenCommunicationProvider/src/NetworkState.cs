/*
 * A new 2048-byte receive buffer, created for each read call, so reads never share storage.
 */
namespace JaltaRen.Communication.Provider
{
    internal class NetworkState
    {
        const int BUFFER_SIZE = 2048;
        byte[] _buffer = new byte[BUFFER_SIZE];

        public int BufferSize { get { return BUFFER_SIZE; } }
        public byte[] Buffer { get { return _buffer; } }
    }
}
