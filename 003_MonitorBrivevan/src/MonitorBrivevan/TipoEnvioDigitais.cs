/*
 * Selects which fingerprints to send (active, changed, or a specific set), stored as the ints 0 to
 * 2.
 */
namespace MonitorBrivevan
{
    public enum TipoEnvioDigitais: int
    {
        Ativas = 0,
        Alteradas = 1,
        Especifica = 2
    }
}
