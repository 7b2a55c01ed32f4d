using System;

namespace JaltaRen.SharedTypes.DTO
{
    /// <summary>
    /// Serializable plain carrier for an area. It has no validation, and the Id and Number fields
    /// are separate values.
    /// </summary>
    [Serializable]
    public class AreaDto
    {
        #region Propriedades

        /// <summary>
        /// Id da área.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Número da área.
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Descrição.
        /// </summary>
        public string Description { get; set; }

        #endregion
    }
}
