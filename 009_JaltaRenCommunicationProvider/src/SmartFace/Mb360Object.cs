/*
 * Mutable record of one device's state, grouping ZKAIPush configuration, a keep-alive stopwatch,
 * connection and command status, stored-record counters and a command list. Commands is a public
 * field that starts as an empty list, so it is not null unless reassigned.
 */
using JaltaRen.Communication.Provider.ZKAIPush;
using System.Collections.Generic;
using System.Diagnostics;

namespace JaltaRen.Communication.Provider.SmartFace
{
	public class Mb360Object
	{
		public int Id { get; set; }
        public Stopwatch swKeepAliveTimeout { get; set; }
        public ZKAIPushData Configs { get; set; }
        public bool Conected { get; set; }
        public int CommandStatus { get; set; }
        public int SeqCommand { get; set; }
        public int UserCount { get; set; }
        public int SupervisorCount { get; set; }
        public int FingerCount { get; set; }
        public int FaceCount { get; set; }
        public int TransactionCount { get; set; }
        public List<ZKAIPushCommand> Commands = new List<ZKAIPushCommand>();
		public System.DateTime? pushDateTimeUpdate { get; set; }
	}

}
