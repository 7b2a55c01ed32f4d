using JaltaRen.SharedTypes.Enums;
using System.Collections.Generic;
using System.Linq;

namespace ConfigBrivevan
{
    /// <summary>
    /// Maps each entry/exit batch access mode to its Portuguese label and back.
    /// </summary>
    public class BatchAccessTypeNameHelper
    {
        /// <summary>
        /// Labels must stay unique, or the reverse map throws when the type initializes.
        /// </summary>
        private static readonly Dictionary<BatchAccessTypeEnum, string> _genericMapping = new Dictionary<BatchAccessTypeEnum, string>()
        {
            { BatchAccessTypeEnum.ConsultaListaSoCartao, "Consulta lista - só cartão" },
            { BatchAccessTypeEnum.ConsultaListaECartaoComSenha, "Consulta lista - cartão com senha" },
            { BatchAccessTypeEnum.ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria, "Consulta lista - cartão e digital, saída com senha obrigatória" },
            { BatchAccessTypeEnum.AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver, "Acesso liberado sem registro - cartão e digital, saída com senha se houver" },
            { BatchAccessTypeEnum.ConsultaListaECartaoComSenhaEDigital, "Consulta lista - cartão com senha e digital" },
            { BatchAccessTypeEnum.AcessoLiberadoSemRegistro, "Acesso liberado sem registro" },
            { BatchAccessTypeEnum.AcessoBloqueado, "Acesso bloqueado" },
        };

        private static readonly Dictionary<string, BatchAccessTypeEnum> _specificMapping = _genericMapping.ToDictionary(x => x.Value, y => y.Key);

        public static string GetSpecificType(BatchAccessTypeEnum type)
            => _genericMapping[type];

        /// <summary>
        /// Needs the exact label text; unknown text throws KeyNotFoundException.
        /// </summary>
        public static BatchAccessTypeEnum GetGenericType(string type)
            => _specificMapping[type];
    }
}
