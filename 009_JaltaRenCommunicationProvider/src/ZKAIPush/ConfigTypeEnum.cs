namespace JaltaRen.Communication.Provider.ZKAIPush
{
    /// <summary>
    /// Tipos de Configurações utilizadas da API
    /// </summary>
    public enum ConfigTypeEnum : int
    {
        DeviceVersion = 0,
        Network = 1,
        Capacity = 2,
        AccessControl = 3,
        /// <summary>
        /// All is 4 and sits after the individual kinds. Adding a new kind must not reuse 4.
        /// </summary>
        All = 4
    }
}
