/*
 * Abstract base for messages. Subclasses alone set Type, IsSoftwareControl, Data and
 * CustomTimeout, while Address, Number and NetworkId are publicly settable.
 */
using System;
using JaltaRen.Communication.Common.EnumType;

namespace JaltaRen.Communication.Messages
{
    public abstract class BaseMessage
    {
        public MessageType Type { get; protected set; }

        public bool IsSoftwareControl { get; protected set; }
        
        public int Address { get; set; }

        public Char Number { get; set; }

        public int NetworkId { get; set; }

        public IMessageData Data { get; protected set; }

        public int CustomTimeout { get; protected set; }

        /// <summary>
        /// Packs the current Number and NetworkId into a new ControlData, which SetControlData can
        /// later copy back.
        /// </summary>
        public ControlData GetControlData()
        {
            return new ControlData(Number, NetworkId);
        }

        public void SetControlData(ControlData controlData)
        {
            // A null argument leaves Number and NetworkId unchanged instead of throwing.
            if(controlData != null)
            {
                Number = controlData.Number;
                NetworkId = controlData.NetworkId;
            }
        }
    }
}
