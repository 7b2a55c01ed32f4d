/*
 * Holds a per-credential usage counter for one access profile rule; the two-argument constructor
 * sets both keys and starts the count at zero.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class CredentialRule : BaseEntity
    {
        #region Properties

        [Field("CD_PERFIL_ACESSO_REGRA")]
        public long AccessProfileRuleId { get; set; }

        [Field("CD_CREDENCIAL")]
        public decimal CredentialId { get; set; }

        [Field("QT_ACESSO_ATUAL")]
        public int CurrentAccessCount { get; set; }

        #endregion
        #region Ctor

        /// <summary>
        /// Declaring the two-argument constructor removes the implicit parameterless one, so this
        /// one is written out for any code that creates instances without arguments, such as object
        /// initializers.
        /// </summary>
        public CredentialRule()
        { }

        public CredentialRule(long accessProfileRuleId, decimal credentialId)
        {
            AccessProfileRuleId = accessProfileRuleId;
            CredentialId = credentialId;
            CurrentAccessCount = 0;
        }

        #endregion
    }
}
