namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Both is its own value, not New combined with Old as flags.
    /// </summary>
    public enum FingerprintStatusType
    {
        /// <summary>
        /// New Fingerprint
        /// </summary>
        New = 0,
        
        /// <summary>
        /// Old Fingerprint
        /// </summary>
        Old = 1,
        
        /// <summary>
        /// New and Old Fingerprint
        /// </summary>
        Both = 2,
        Invalid = 3,
        Invalidated = 4,
        Unknown = Both, // Biopoint "02": new and old fingerprints
        Valid = 6,
        Onlynew = New,
        Onlyold = Old,
        All = Both
    }
}
