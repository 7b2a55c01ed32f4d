using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    /// <summary>
    /// Classe para NotificationConfiguration
    /// </summary>
    public class NotificationConfiguration : BaseEntity
    {
        #region [Properties]

        /// <summary>
        /// Código do NotificationConfiguration
        /// </summary>
        [Field("CD_CONFIGURACAO_ALERTAS")]
        public int Id { get; set; }

        /// <summary>
        /// Tipo de SGBD
        /// </summary>
        [Field("TP_SGBD")]
        public DatabaseTypeEnum DatabaseType { get; set; }

        /// <summary>
        /// Host
        /// </summary>
        [Field("NM_SERVIDOR")]
        public string Host { get; set; }

        /// <summary>
        /// Porta
        /// </summary>
        [Field("NU_PORTA")]
        public int Port { get; set; }

        /// <summary>
        /// Nome da Base de Dados
        /// </summary>
        [Field("NM_BASE")]
        public string Database { get; set; }

        /// <summary>
        /// Usuário
        /// </summary>
        [Field("NM_USUARIO")]
        public string Login { get; set; }

        /// <summary>
        /// Senha
        /// </summary>
        [Field("DS_SENHA")]
        public string Password { get; set; }

        /// <summary>
        /// Flag que Habilita Notificações para este Banco
        /// </summary>
        [Field("FL_HABILITA_NOTIFICACAO")]
        public bool NotificationEnabled { get; set; }

        #endregion
    }
}
