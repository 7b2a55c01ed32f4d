/*
 * Holds one marking log row whose MarkingRecord string is read through the Decrypted properties.
 * Each of these getters calls a RepDecryptHelper.Instance method on MarkingRecord every time it is
 * read. It stores the result in its private backing field and returns it. When MarkingRecord is
 * null, empty or whitespace the helper is skipped and the field's last value is returned.
 * DocumentType selects the CPF-specific helper methods for the date and the document number, and
 * decides whether a time zone is read at all.
 */
using JaltaRen.Communication.Common;
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Entidade que representa o log da marcação do repr
    /// </summary>
    public class MarkingRepLog : BaseEntity
    {
        /// <summary>
        /// Backing fields hold the last result of each getter. The string fields start as null and
        /// are written only by the getters.
        /// </summary>
        private string _DecryptedMarkingRecord;

        private string _DecryptedNSR;

        /// <summary>
        /// Stays DateTime.MinValue until DecryptedDate is read while MarkingRecord is not blank.
        /// </summary>
        private DateTime _DecryptedDate;

        private string _DecryptedDocumentNumber;

        private string _DecryptedSerialNumber;

        /// <summary>
        /// Written only by DecryptedTimeZoneGMT. It holds string.Empty for non-CPF records once
        /// that getter has run on a non-blank MarkingRecord.
        /// </summary>
        private string _TimeZoneGMT;

        /// <summary>
        /// Código da entidade
        /// </summary>
        [Field("CD_LOG_MARCACAO_REP")]
        public long Id { get; set; }

        /// <summary>
        /// Data e Hora da Marcação (em Ticks)
        /// </summary>
        [Field("NU_TIMESTAMP_MARCACAO")]
        public long MarkingDateInTicks { get; set; }

        /// <summary>
        /// Registro da marcação
        /// </summary>
        [Field("DS_MARCACAO")]
        public string MarkingRecord { get; set; }

        /// <summary>
        /// Número do documento criptografado
        /// </summary>
        [Field("NU_PIS_CRIPTOGRADO")]
        public string DocumentNumber { get; set; }

        /// <summary>
        /// Tipo de documento
        /// </summary>
        [Field("TP_TIPO_DOCUMENTO")]
        public DocumentValidationTypeEnum DocumentType { get; set; }

        /// <summary>
        /// Número de série do REP
        /// </summary>
        [Field("NU_SERIE")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Registro da marcação descriptografado
        /// </summary>
        public virtual string DecryptedMarkingRecord
        {
            // Nothing is cached between reads: every read with a non-blank MarkingRecord calls the
            // helper again, so repeated reads repeat the work.
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    _DecryptedMarkingRecord = RepDecryptHelper.Instance.Decrypt(MarkingRecord);
                }

                // With a blank MarkingRecord this returns the value from an earlier read, or null
                // if there was none.
                return _DecryptedMarkingRecord;
            }
        }

        /// <summary>
        /// NSR descriptografado
        /// </summary>
        public virtual string DecryptedNSR
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    _DecryptedNSR = RepDecryptHelper.Instance.DecryptedNSR(MarkingRecord);
                }

                return _DecryptedNSR;
            }
        }

        /// <summary>
        /// Data e Hora da marcação descriptografada
        /// </summary>
        public virtual DateTime DecryptedDate
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    // CPF records use DecryptedDateForREPC; every other DocumentType value uses
                    // DecryptedDate.
                    if (DocumentType == DocumentValidationTypeEnum.CPF)
                    {
                        _DecryptedDate = RepDecryptHelper.Instance.DecryptedDateForREPC(MarkingRecord);
                    }
                    else
                    {
                        _DecryptedDate = RepDecryptHelper.Instance.DecryptedDate(MarkingRecord);
                    }
                }

                // Returns DateTime.MinValue if MarkingRecord was blank on every read so far.
                return _DecryptedDate;
            }
        }

        /// <summary>
        /// Número do documento descriptografado
        /// </summary>
        public virtual string DecryptedDocumentNumber
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    // The choice follows DocumentType at read time. Changing DocumentType changes
                    // the next result: CPF gives DecryptedCPF, anything else DecryptedPIS.
                    if (DocumentType == DocumentValidationTypeEnum.CPF)
                    {
                        _DecryptedDocumentNumber = RepDecryptHelper.Instance.DecryptedCPF(MarkingRecord);
                    }
                    else
                    {
                        _DecryptedDocumentNumber = RepDecryptHelper.Instance.DecryptedPIS(MarkingRecord);
                    }
                }

                return _DecryptedDocumentNumber;
            }
        }

        /// <summary>
        /// Número de série descriptografado
        /// </summary>
        public virtual string DecryptedSerialNumber
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    _DecryptedSerialNumber = RepDecryptHelper.Instance.DecryptedSerialNumber(MarkingRecord);
                }

                return _DecryptedSerialNumber;
            }
        }

        /// <summary>
        /// Fuso horário GMT descriptografado
        /// </summary>
        public virtual string DecryptedTimeZoneGMT
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(MarkingRecord))
                {
                    // Only CPF records get a time zone from the helper; other types yield
                    // string.Empty. A record never read with a non-blank MarkingRecord still
                    // returns null.
                    if (DocumentType == DocumentValidationTypeEnum.CPF)
                    {
                        _TimeZoneGMT = RepDecryptHelper.Instance.DecryptedTimeZoneGMT(MarkingRecord);
                    }
                    else
                    {
                        _TimeZoneGMT = string.Empty;
                    }
                }

                return _TimeZoneGMT;
            }
        }
    }
}
