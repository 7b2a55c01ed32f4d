/*
 * Enrolls one fingerprint through the UCBioBSP SDK and keeps the text-encoded template in StrFir.
 * CadastrarDig runs the whole sequence. It writes SwitchCV.ini next to the executable to name the
 * reader type, creates the SDK object and loads a Portuguese skin for VIRDI. It then opens the
 * first listed device through AbreDispositivo, captures through CapturaTemplatesRRDcomInterface,
 * and closes the device. The opened device ID is kept in nOpennedDevice so CloseDevice releases
 * the same device later. Errors reach the user through message boxes and the MsgErro property, not
 * thrown exceptions.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Cryptography;
using UNIONCOMM.SDK.UCBioBSP;
using System.IO;

namespace Cadastrador
{
    class CadastradorVrd
    {
        /// <summary>
        /// Device ID chosen by AbreDispositivo and read by CloseDevice, so both must run on the
        /// same instance.
        /// </summary>
        short nOpennedDevice;
        private string _strFir;
        private string _MsgErro;
        private string _Modelo;

        public string StrFir
        {
            get { return _strFir; }
            set { _strFir = value; }
        }

        public string MsgErro
        {
            get { return _MsgErro; }
            set { _MsgErro = value; }
        }

        public string Modelo
        {
            get { return _Modelo; }
            set { _Modelo = value; }
        }

        /// <summary>
        /// Returns the entry assembly's folder with a trailing backslash, so a bare file name such
        /// as SwitchCV.ini can be appended directly.
        /// </summary>
        public string getExePath()
        {
            string s = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
            s += @"\";
            return s;
        }

        /// <summary>
        /// Returns 0 whenever the device opened, even if capture then failed and left StrFir empty.
        /// It returns 1 when the device could not be opened and -1 on an unexpected exception.
        /// Callers must check StrFir to know whether a template was obtained.
        /// </summary>
        public int CadastrarDig(int idBiometrico)
        {

            UCBioAPI m_UCBioAPI = null;
            try
            {
                // A missing or empty model falls back to VIRDI, which also turns on the skin step
                // below.
                if (Modelo == null || Modelo == "")
                {
                    Modelo = "VIRDI";
                }

                bool bResultado = false;
                // Retries writing the ini file until it succeeds or about 10000 ms of TickCount
                // have passed; failed attempts are only written to the console.
                int index = Environment.TickCount;
                do
                {
                    try
                    {
                        //ARQUIVO DE INICIALIZAÇÃO DO SISTEMA
                        string path = getExePath() + "SwitchCV.ini";
                        if (System.IO.File.Exists(path))
                            System.IO.File.Delete(path);

                        // Any model other than CAMA, including an unknown value, is written as
                        // TIPO_LEITOR:VIRDI.
                        string conteudo = "TIPO_LEITOR:VIRDI";
                        if (Modelo == "CAMA")
                        {
                            conteudo = "TIPO_LEITOR:CAMA";
                        }

                        System.IO.File.WriteAllText(path, conteudo + Environment.NewLine, Encoding.UTF8);
                        bResultado = true;

                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                    }
                } while (!bResultado && (Environment.TickCount - index < 10000));


                m_UCBioAPI = new UCBioAPI();
                if (Modelo == "VIRDI")
                {
                    // The skin is looked up beside the executing assembly and is applied only when
                    // that file exists.
                    string sPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    sPath += "\\UCBioBSPSkin_Portuguese.dll";
                    if (System.IO.File.Exists(sPath))
                        m_UCBioAPI.SetSkinResource(sPath);
                }

                // Device
                if (AbreDispositivo(m_UCBioAPI))
                {
                    string templateCadastro = "";
                    // templateCadastro stays empty when capture fails, so StrFir becomes empty
                    // instead of keeping an earlier value.
                    CapturaTemplatesRRDcomInterface(idBiometrico, ref templateCadastro, m_UCBioAPI);
                    StrFir = templateCadastro;
                    return 0;
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Falha ao abrir dispositivo. " + MsgErro);
                    return 1;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Erro ao inicializar: " + ex.Message);
                return -1;
            }
            finally
            {
                // Runs on every return path, including after a failed open or an exception.
                CloseDevice(m_UCBioAPI);
                m_UCBioAPI = null;
            }
        }

        /// <summary>
        /// Sets templates and returns true only when Enroll succeeds and the text FIR is non-empty.
        /// Every other outcome shows a message box and returns false.
        /// </summary>
        private bool CapturaTemplatesRRDcomInterface(int nCartao, ref string templates, UCBioAPI m_UCBioAPI)
        {
            try
            {
                UCBioAPI.Type.HFIR hCapturedFIR;
                UInt32 nRet = m_UCBioAPI.Enroll(null, out hCapturedFIR, null, -1, null, null);
                if (nRet == (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS)
                {
                    UCBioAPI.Type.FIR_TEXTENCODE tmpTextFIR;
                    nRet = m_UCBioAPI.GetTextFIRFromHandle(hCapturedFIR, out tmpTextFIR, true);
                    if (nRet == (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS && tmpTextFIR.TextFIR.Length > 0)
                    {
                        templates = tmpTextFIR.TextFIR;
                        return true;
                    }
                    else
                        MessageBox.Show("Erro ao cadastrar. Código: " + nRet.ToString() + " Tam. template: " + tmpTextFIR.TextFIR.Length);
                }
                else
                    MessageBox.Show("Operação cancelada. Código: " + nRet.ToString());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Erro ao cadastrar: " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// Opens the first device listed by EnumerateDevice and stores its ID in nOpennedDevice. On
        /// failure, MsgErro holds the return code or exception message for CadastrarDig's message
        /// box.
        /// </summary>
        private bool AbreDispositivo(UCBioAPI m_UCBioAPI)
        {
            try
            {
                UInt32 nRetCode;
                UInt32 nDevCnt;
                Int16[] nDevIDList;
                UCBioAPI.Type.DEVICE_INFO_EX[] pDevInfoList;

                //Enumerate the quantity of plugged device and information about it.
                nRetCode = m_UCBioAPI.EnumerateDevice(out nDevCnt, out nDevIDList, out pDevInfoList);
                //if nDevCnt value is 0 then there is no available device.
                if ((nRetCode != (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS) || (nDevCnt == 0))
                {
                    return false;
                }
                //Get the first DEVICE ID.
                nOpennedDevice = nDevIDList[0];

                // The chosen ID is closed before it is opened, so an earlier open of the same
                // device does not remain.
                m_UCBioAPI.CloseDevice(nOpennedDevice);
                nRetCode = m_UCBioAPI.OpenDevice(nOpennedDevice);
                if (nRetCode == (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS)
                {
                    return true;
                }
                MsgErro = "Código: " + nRetCode.ToString();
                return false;
            }
            catch (Exception ex)
            {
                MsgErro = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Exceptions from closing are swallowed so this cleanup, called from CadastrarDig's
        /// finally, cannot replace its return value.
        /// </summary>
        private void CloseDevice(UCBioAPI m_UCBioAPI)
        {
            try
            {
                if (m_UCBioAPI != null)
                {
                    m_UCBioAPI.CloseDevice(nOpennedDevice);
                }
            }
            catch
            {
            }
        }

    }
}
