/*
 * Mirrors CredentialRule for a person: it holds a usage counter per access profile rule, keyed by
 * a long PersonId instead of a decimal credential id.
 */
namespace JaltaRen.Communication.Entities.DTO
{
    public class PersonRule : BaseEntity
    {
        #region Properties

        [Field("CD_PERFIL_ACESSO_REGRA")]
        public long AccessProfileRuleId { get; set; }

        [Field("CD_PESSOA")]
        public long PersonId { get; set; }

        [Field("QT_ACESSO_ATUAL")]
        public int CurrentAccessCount { get; set; }

        #endregion
        #region Ctor

        public PersonRule()
        { }

        /// <summary>
        /// Sets both keys and an explicit zero count, so a new pairing starts with no recorded
        /// uses.
        /// </summary>
        public PersonRule(long accessProfileRuleId, long personId)
        {
            AccessProfileRuleId = accessProfileRuleId;
            PersonId = personId;
            CurrentAccessCount = 0;
        }

        #endregion
    }
}
