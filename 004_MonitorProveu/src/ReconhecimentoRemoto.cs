using System;
using UNIONCOMM.SDK.UCBioBSP;

namespace MonitorProveu
{
    /// <summary>
    /// Remote fingerprint recognition through the UCBioBSP SDK: converts between the FIR text kept in
    /// DIGITAIS.DIGITAL_VIRDI and the template the terminals store.
    /// </summary>
    public class ReconhecimentoRemoto
    {
        FrmMain frm;
        string modelo;
        UCBioAPI m_UCBioAPI;
        UCBioAPI.Export m_Export;

        public ReconhecimentoRemoto(FrmMain pfrm, string pStringConnection, string pModelo)
        {
            frm = pfrm;
            modelo = pModelo;
            m_UCBioAPI = new UCBioAPI();
            m_Export = new UCBioAPI.Export(m_UCBioAPI);
        }

        /// <summary>FIR text of a terminal template, or "" when it cannot be converted.</summary>
        public string TemplateToFir(byte[] template)
        {
            UCBioAPI.Type.HFIR hFIR;
            uint ret = m_Export.TemplateToFIR(template, out hFIR);
            if (ret != (uint)UCBioAPIError.ERROR.UCBAPI_SUCCESS)
            {
                if (frm.Debug) frm.AddLog("Erro ao converter template " + modelo + ": " + ret.ToString());
                return "";
            }
            UCBioAPI.Type.FIR_TEXTENCODE textFIR;
            m_UCBioAPI.GetTextFIRFromHandle(hFIR, out textFIR, false);
            return textFIR.TextFIR;
        }

        /// <summary>Terminal template of a FIR text, or null when it cannot be converted.</summary>
        public byte[] FirToTemplate(string fir)
        {
            UCBioAPI.Type.HFIR hFIR;
            uint ret = m_UCBioAPI.GetFIRFromTextFIR(new UCBioAPI.Type.FIR_TEXTENCODE { TextFIR = fir }, out hFIR);
            byte[] template = null;
            if (ret == (uint)UCBioAPIError.ERROR.UCBAPI_SUCCESS) ret = m_Export.FIRToTemplate(hFIR, out template);
            if (ret != (uint)UCBioAPIError.ERROR.UCBAPI_SUCCESS)
            {
                if (frm.Debug) frm.AddLog("Erro ao converter digital " + modelo + ": " + ret.ToString());
                return null;
            }
            return template;
        }
    }
}
