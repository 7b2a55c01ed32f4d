/*
 * Ties one action set id to an equipment configuration, a period and an expression, with the
 * digital output type, a position index and the expression and period numbers. Each is stored
 * under its Field name; the ids here are int, unlike the long ids of the access profile entities.
 */
using JaltaRen.SharedTypes.Enums;

namespace JaltaRen.Communication.Entities.DTO
{
    public class ActionEquipmentConfig : BaseEntity
    {
        [Field("CD_CONJUNTO_ACAO")]
        public int Id { get; set; }
        [Field("CD_CONFIG_EQUIPAMENTO")]
        public int EquipmentConfigId { get; set; }
        [Field("CD_PERIODO")]
        public int PeriodId { get; set; }
        [Field("CD_EXPRESSAO")]
        public int ExpressionId { get; set; }
        [Field("TP_SAIDA_DIGITAL")]
        public OutputTypeEnum OutputType { get; set; }
        [Field("NU_POS")]
        public int ActionEquipmentConfigIndex { get; set; }
        [Field("NU_EXPRESSAO")]
        public int ExpressionNumber { get; set; }
        [Field("NU_PERIODO")]
        public int PeriodNumber { get; set; }
    }
}
