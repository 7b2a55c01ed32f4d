/*
 * Declares a two-way codec between BaseMessage objects and their string encoding.
 */
using JaltaRen.Communication.Messages;

namespace JaltaRen.Communication.Provider
{
    public interface IHardwareProtocol
    {
        string EncodeMessage(BaseMessage message);
        BaseMessage DecodeMessage(string data);
    }
}
