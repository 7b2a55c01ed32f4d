namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; the names the 002 dialogs use are aliases of the names the protocol helpers map to device codes.
    /// </summary>
    public enum EquipmentAuthenticationEnumBio
    {
        None = 0,
        AcessoPorDigital1NLocal = FingerPrint,
        AcessoPorDigital1NRemoto = 2,
        Desabilitado = None,
        FingerPrint = 4
    }
}
