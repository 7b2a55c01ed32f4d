/*
 * A holiday record holding an id and the date it falls on, each paired with a named field.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace JaltaRen.Communication.Entities.DTO
{
    public class Holiday : BaseEntity
    {
        [Field("CD_FERIADO")]
        public int Id { get; set; }

        [Field("DT_FERIADO")]
        public DateTime Date { get; set; }
    }
}
