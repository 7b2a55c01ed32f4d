using System;

namespace MonitorBrivevan
{
    public static partial class Funcoes
    {
        /// <summary>
        /// The same as the FrmMainBrivevan overload, for the Proveu monitor's form (this part is built
        /// only into MonitorProveu).
        /// </summary>
        public static FirebirdSql.Data.FirebirdClient.FbConnection NewFBConnection(string stringConnection, MonitorProveu.FrmMain frm)
        {
            FirebirdSql.Data.FirebirdClient.FbConnection con = new FirebirdSql.Data.FirebirdClient.FbConnection(frm.vConfigBanco.StringConnection);
            try
            {
                con.Open();
            }
            catch (Exception e)
            {
                frm.AddLog("Erro ao abrir conexão: " + e.Message);
                FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
            }
            return con;
        }
    }
}
