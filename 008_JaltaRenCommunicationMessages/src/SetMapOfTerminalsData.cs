/*
 * Holds a terminals string and a list of integer addresses that together describe a terminal map.
 */
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SetMapOfTerminalsData que herda IMessageData
    /// </summary>
    public class SetMapOfTerminalsData : IMessageData
    {
        private List<int> addresses;

        public string Terminals { get; set; }

        public List<int> Addresses
        {
            get => addresses;
            set => addresses = value;
        }

        /// <summary>
        /// Addresses starts as an empty list, but the setter accepts any value, null included.
        /// </summary>
        public SetMapOfTerminalsData() => addresses = new List<int>();
    }
}
