/*
 * Describes one file by its path, name and date.
 */
using System;

namespace JaltaRen.SharedTypes.DTO {
    public class ServerFileItemDTO {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public DateTime FileDate { get; set; }
    }
}
