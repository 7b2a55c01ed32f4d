namespace JaltaRen.Communication.Common.EnumType
{
    /// <summary>
    /// Cpf is 0, so an unset field reads as Cpf.
    /// </summary>
    public enum EmployerRegistrationType
    {
        /// <summary>
        /// Cpf
        /// </summary>
        Cpf = 0,

        /// <summary>
        /// Cnpj
        /// </summary>
        Cnpj = 1,
        CNPJ = Cnpj
    }
}
