/*
 * Describes one terminal: its code, network address and port, operating direction, model, flags,
 * and a password with its previous value.
 */
namespace MonitorBrivevan
{
    public class DadosTerminal
    {
        public int Codigo;
        public string IP;
        public string SentidoOperacao;
        public string Software;
        public string ModeloTerminal;
        public string Localizacao;
        public string AcessoDedutivo;
        public string controla_refeitorio;
        public string digital_remoto;
        /// <summary>
        /// Defaults to 5151; as a short it cannot hold ports above 32767.
        /// </summary>
        public short PortaTCP = 5151;
        public bool RRD_1_N = true;
        public bool Catraca = false;
        public string senha { get; set; }
        public int index { get; set; }
        public string senhaAnterior { get; set; }
    }
}
