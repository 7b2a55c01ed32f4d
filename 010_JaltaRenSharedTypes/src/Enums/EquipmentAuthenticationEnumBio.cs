namespace JaltaRen.SharedTypes.Enums
{
    /// <summary>
    /// Values are numbered in order; no caller reads them as device codes.
    /// </summary>
    public enum EquipmentAuthenticationEnumBio
    {
        None = 0,
        AcessoPorDigital1NLocal = 1,
        AcessoPorDigital1NRemoto = 2,
        Desabilitado = 3,
        FingerPrint = 4
    }
}
