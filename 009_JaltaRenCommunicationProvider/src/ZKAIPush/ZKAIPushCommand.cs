namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// A command queued for a push terminal. The device fetches it on its next getrequest as
    /// "C:{SeqCommand}:{Command}" and reports the result on devicecmd with ID={SeqCommand}.
    /// MainCommandType names the operation a command is part of (e.g. SendAllConfigurations).
    /// </summary>
    public class ZKAIPushCommand
    {
        public int SeqCommand { get; private set; }
        public CommandTypeEnum? MainCommandType { get; private set; }
        public CommandTypeEnum CommandType { get; private set; }
        public string Command { get; private set; }
        public object Data { get; private set; }
        public string IpAddressByServer { get; private set; }
        public bool Sent { get; set; }
        /// <summary>
        /// Rows or options the device sent on querydata for this command before its result.
        /// </summary>
        public object QueryResult { get; set; }

        public ZKAIPushCommand(int seqCommand, CommandTypeEnum commandType, string command, object data, string ipAddressByServer)
        {
            SeqCommand = seqCommand;
            CommandType = commandType;
            Command = command;
            Data = data;
            IpAddressByServer = ipAddressByServer;
        }

        public ZKAIPushCommand(int seqCommand, CommandTypeEnum mainCommandType, CommandTypeEnum commandType, string command, object data, string ipAddressByServer)
            : this(seqCommand, commandType, command, data, ipAddressByServer)
        {
            MainCommandType = mainCommandType;
        }
    }
}
