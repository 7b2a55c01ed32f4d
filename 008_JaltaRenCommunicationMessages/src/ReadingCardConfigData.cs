/*
 * Card reading configuration: the registration number format, per-format card strings and smart
 * card parameters. The smart card fields can be set directly or filled by
 * PopulateSmartCardParameters from the file named by CfgFileName.
 */
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Util;
using SmartCardCFGLibrary;
using System.Collections.Generic;

namespace JaltaRen.Communication.Messages
{
    public class ReadingCardConfigData : IMessageData
    {
        public FormatReadingRegistrationNumberNewType FormatReadingRegistrationNumber { get; set; }

        public int SmartCardSector { get; set; }

        public int SmartCardBlockNumber { get; set; }

        public int SmartCardOffset { get; set; }

        public string SmartCardEncryptedKey { get; set; }

        public int SmartCardMaxDigitCount { get; set; }

        public string CfgFileName { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null until assigned.
        /// </summary>
        public IDictionary<FormatReadingTypeEnum, string> CardFormatDictionary { get; set; }

        /// <summary>
        /// Reads the file at the executable path plus a backslash plus CfgFileName through a
        /// SmartCardFileHandlerFacade built with a fixed string argument. It then overwrites the
        /// five SmartCard properties with the values read, so CfgFileName must be set before the
        /// call.
        /// </summary>
        public void PopulateSmartCardParameters()
        {
            var cfgFileHandler = new SmartCardFileHandlerFacade("D47793DA-228B-48EB-8B6D-74DE217D7A38");
            var smartProperties = cfgFileHandler.ReadFile(Functions.ExePath() + "\\" + CfgFileName);
            this.SmartCardSector = smartProperties.Setor;
            this.SmartCardBlockNumber = smartProperties.Bloco;
            this.SmartCardOffset = smartProperties.OffSet;
            this.SmartCardEncryptedKey = smartProperties.ChaveCriptografia;
            this.SmartCardMaxDigitCount = smartProperties.QtdDigitos;
        }
    }
}
