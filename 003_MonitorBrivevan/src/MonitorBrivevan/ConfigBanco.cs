/*
 * Holds the database connection string used by other classes. GetDadosBanco opens a connection
 * with the given path, stores the path only when that open does not throw, and finalizes the
 * connection in every case.
 */
using FirebirdSql.Data.FirebirdClient;
using Ixveren;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace MonitorBrivevan
{
    class ConfigBanco
    {
        private string _StringConnection;
        public string StringConnection { 
            get { return _StringConnection; }
            set { _StringConnection = value;  }
        }

        public void GetDadosBanco(string Caminho)
        {
            FbConnection conn = null;
            try
            {
                conn = Funcoes.NewFBConnection(Caminho);
                _StringConnection = Caminho;
            }
            finally
            {
                Functions.FinalizeConn(ref conn);
            }
        }
    }
}
