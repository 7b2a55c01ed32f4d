using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    /// <summary>
    /// Classe do tipo SendStateOutputsListData que herda IMessageData
    /// </summary>
    public class SendStateOutputsListData : IMessageData
    {
        public List<SetStateOutputData> StateOutputsList { get; set; }
        /// <summary>
        /// Starts with an empty list so outputs can be added without assigning one first.
        /// </summary>
        public SendStateOutputsListData()
		{
			StateOutputsList = new List<SetStateOutputData>();
		}
	}
}
