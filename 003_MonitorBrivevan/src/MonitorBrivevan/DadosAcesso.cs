/*
 * Carries one access event between steps as public mutable fields: badge, person and company
 * codes, direction, reader channels, timestamp, biometric template and result.
 */
using System;


namespace MonitorBrivevan
{
    public class DadosAcesso
    {
        public string Cracha;
        public int CodigoPedestre;
        public int CodEmpresa;
        public string Nome;
        public string outNome;
        public string Tipo_Pedestre;
        public string Sentido;
        public string Tipo_Acesso;
        public int Local_Visita;
        public int CodVeiculo;
        public string SentidoDedutivo;
        public int outCanalLeitor;
        public int inCanalLeitor;
        public string LiberadoMestre;
        public string Estado;
        public int Tabela;
        public bool Reter;
        public DateTime DataHora;
        public byte[] template;
        /// <summary>
        /// templateFir starts empty, while the byte template starts as null.
        /// </summary>
        public string templateFir = "";
        public int resultado;
    }
}
