// Stand-in for the UCBioBSP fingerprint-reader SDK (UNIONCOMM.SDK.UCBioBSP), continued: the FIR
// text decoding and the FIR <-> device template conversion that 004 MonitorProveu's
// ReconhecimentoRemoto uses. A device template is the FIR's finger data in a fixed 800-byte block
// (zero-filled); a FIR made from a template carries the 800 bytes as its data.
using System;

namespace UNIONCOMM.SDK.UCBioBSP
{
    public partial class UCBioAPI
    {
        /// <summary>Handle to the FIR behind a text encoding (the reverse of GetTextFIRFromHandle).</summary>
        public UInt32 GetFIRFromTextFIR(Type.FIR_TEXTENCODE pTextFIR, out Type.HFIR hFIR)
        {
            hFIR = null;
            byte[] fir;
            try { fir = Convert.FromBase64String(pTextFIR.TextFIR); }
            catch { return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE; }
            if (fir.Length < FirHeaderLength || BitConverter.ToInt32(fir, 2) != fir.Length - FirHeaderLength)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE;
            hFIR = new Type.HFIR(fir);
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }

        public class Export
        {
            public const int TemplateSize = 800;

            public Export(UCBioAPI api)
            {
            }

            public UInt32 FIRToTemplate(Type.HFIR hFIR, out byte[] template)
            {
                template = null;
                if (hFIR == null || hFIR.FIR == null || hFIR.FIR.Length < FirHeaderLength)
                    return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE;
                int n = hFIR.FIR.Length - FirHeaderLength;
                if (n > TemplateSize)
                    return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE;
                template = new byte[TemplateSize];
                Array.Copy(hFIR.FIR, FirHeaderLength, template, 0, n);
                return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
            }

            public UInt32 TemplateToFIR(byte[] template, out Type.HFIR hFIR)
            {
                hFIR = null;
                if (template == null || template.Length != TemplateSize)
                    return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE;
                hFIR = NewFir(template);
                return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
            }
        }
    }
}
