namespace JaltaRen.Communication.Entities.DTO
{
	/// <summary>
	/// Restrição do perfil de acesso
	/// </summary>
	public class AccessProfileRestriction : BaseEntity
    {
        /// <summary>
        /// Identificação do padrão restrição do perfil de acesso
        /// </summary>
        [Field("CD_PERFIL_ACESSO_RESTRICAO")]
        public long id { get; set; }

        /// <summary>
        /// Identificação do padrão perfil de acesso
        /// </summary>
        [Field("CD_PERFIL_ACESSO")]
        public long AccessProfileId { get; set; }

        /// <summary>
        /// Identificação do padrão grupo
        /// </summary>
        [Field("CD_GRUPO")]
        public int GroupId { get; set; }

        /// <summary>
        /// Identificação do padrão área
        /// </summary>
        [Field("CD_AREA")]
        public int AreaId { get; set; }

        /// <summary>
        /// Controla Tempo
        /// </summary>
        [Field("FL_CONTROLA_TEMPO")]
        public bool ControlsTime { get; set; }

        /// <summary>
        /// Tipo do Controle do Tempo (Mínimo/Máximo)
        /// </summary>
        [Field("TP_CONTROLE_TEMPO")]
        public bool TimeControlType { get; set; }

        /// <summary>
        /// Controla Grupos
        /// </summary>
        [Field("FL_CONTROLA_TEMPO_GRUPOS")]
        public bool ControlsGroupArea { get; set; }

		/// <summary>
		/// Atualiza o último acesso?
		/// </summary>
		public bool UpdateLastAccess { get; set; }


		/// <summary>
		/// Every new instance defaults to updating the last access, including instances
		/// materialized from data, because this column has no Field mapping. Callers must clear it
		/// explicitly to skip the update.
		/// </summary>
		public AccessProfileRestriction()
        {
            UpdateLastAccess = true;
        }
    }
}
