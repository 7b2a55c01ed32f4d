using System;
using System.Collections.Generic;

namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// A person as the push terminal stores it (table "user"). Pin is the person's key on the
    /// device; IsAutorized turns true once the device confirmed its access rule (userauthorize).
    /// </summary>
    public class ZKAIPersonData
    {
        public int Index { get; set; }
        public decimal Pin { get; set; }
        public decimal CardNumber { get; set; }
        public string PassWord { get; set; }
        public int Group { get; set; }
        public string Name { get; set; }
        public int StartTime { get; set; }
        public int EndTime { get; set; }
        public PrivilegeTypeEnum Privilege { get; set; }
        public bool IsAutorized { get; set; }
    }

    /// <summary>
    /// One biometric template (tables "biodata" and "templatev10"). No is the finger or palm slot;
    /// Type is the device's biometric type number (1 fingerprint, 8 palm, 9 visible-light face).
    /// </summary>
    public class ZKAIBiometricData
    {
        public decimal Pin { get; set; }
        public int No { get; set; }
        public int Index { get; set; }
        public bool Valid { get; set; }
        public bool Duress { get; set; }
        public int Type { get; set; }
        public int MajorVerion { get; set; }
        public int MinorVersion { get; set; }
        public int Format { get; set; }
        public int Size { get; set; }
        public string Template { get; set; }
        public BiopetricDataTypeEnum BiopetricDataType { get; set; }
    }

    public class BiometricDataCollect : List<ZKAIBiometricData>
    {
    }

    /// <summary>
    /// A face photo (table "biophoto"); Content is the image in base64.
    /// </summary>
    public class ZKAIFaceData
    {
        public decimal Pin { get; set; }
        public string FileName { get; set; }
        public int Type { get; set; }
        public int Size { get; set; }
        public string Content { get; set; }
    }

    public class ZKAIFaceDataCollect : List<ZKAIFaceData>
    {
    }

    /// <summary>
    /// One real-time access event (table "rtlog").
    /// </summary>
    public class ZKAIRealTimeEventData
    {
        public DateTime DateTimeAccess { get; set; }
        public decimal Pin { get; set; }
        public decimal CardNumber { get; set; }
        public int Event { get; set; }
        public int MaskFlag { get; set; }
        public decimal Temperature { get; set; }
    }

    public class ZKAIRealTimeEventDataCollect : List<ZKAIRealTimeEventData>
    {
    }

    /// <summary>
    /// Device options (answer to GET OPTIONS) joined with the counters the device reported.
    /// </summary>
    public class ZKAIConfigData
    {
        public string SerialNumber { get; set; }
        public string FirmVersion { get; set; }
        public DateTime CurrentDateTime { get; set; }
        public int UserCount { get; set; }
        public int SupervisorCount { get; set; }
        public int MaxUserCount { get; set; }
        public int BioPhotoCount { get; set; }
        public int MaxBioPhotoCount { get; set; }
    }

    /// <summary>
    /// The parameters a device sent when it registered (registry/push body, key=value pairs).
    /// </summary>
    public class ZKAIPushData
    {
        public Dictionary<string, string> Options { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Verification styles of the device's verify-style mask; the value is the bit index (0-27)
    /// that ZKAIVerifyStylesData casts from.
    /// </summary>
    public enum VerifyTypeEnum
    {
    }
}
