/*
 * Exception whose Message returns the text passed to its constructor, kept in its own field
 * instead of being given to the base constructor.
 */
using System;

namespace JaltaRen.Communication.Provider
{
    internal class MicropointXpEquipamentBusyException : Exception
    {
        private readonly string _message;
        public MicropointXpEquipamentBusyException(string message)
        {
            _message = message;
        }

        /// <summary>
        /// Needed because the base constructor never receives the text, so the inherited Message
        /// would not return it.
        /// </summary>
        public override string Message
        {
            get => _message;
        }
    }
}
