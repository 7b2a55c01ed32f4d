using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Check-in record for the external ixverention; the comments on each property name the
    /// matching field in the ixverention file.
    /// </summary>
    public class UniSolutionIxverentionCOMDto
    {
        /// <summary>
        /// Carries no attributes, so none of these fields is validated on binding.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Data hora do registro do arquivo
        /// </summary>
        public DateTime RegisterDate { get; set; }

        /// <summary>
        /// CPFOPERATORCHECKIN
        /// </summary>
        public string CpfRegisterOperator { get; set; }

        /// <summary>
        /// CPFOPERATORREGISTER
        /// </summary>
        public string CpfOccurrenceOperator { get; set; }

        /// <summary>
        /// PROCOTOL_NUMBER
        /// </summary>
        public string ProtocolNumber { get; set; }

        /// <summary>
        /// EMERGENCY_DESC
        /// </summary>
        public string Contingency { get; set; }

        /// <summary>
        /// DIRECTION_DESC
        /// </summary>
        public string Direction { get; set; }

        /// <summary>
        /// Documento / DOC_NUMBER / VEHICLEPLATE
        /// </summary>
        public string Document { get; set; }

        /// <summary>
        /// NAME_FIRST + NAME_LAST
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// SN
        /// </summary>
        public string Equipment { get; set; }

        /// <summary>
        /// CAMERANAME
        /// </summary>
        public string ListCam { get; set; }

        /// <summary>
        /// Visitor ou Person ou Vehicle
        /// </summary>
        public string Identification { get; set; }
    }
}
