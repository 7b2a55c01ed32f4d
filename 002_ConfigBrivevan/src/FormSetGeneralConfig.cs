/*
 * Shows a Windows Forms dialog that collects a device's general settings and sends them as one
 * SetGeneralConfigData through the CommunicationProvider singleton. The settings are actuation
 * type and time, batch entrance and exit access, card digit count, check-digit type, turnstile
 * direction, encryption and fingerprint mode. The constructor builds the controls, then replaces
 * the actuation and access lists with the entries allowed for the protocol string it receives.
 * Choosing an actuation type turns the time box on or off. The send button reads every control,
 * turns combo display texts back into enums through the name helpers, and stops with a message
 * before sending if a numeric box does not parse.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigBrivevan.FormUtil;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using JaltaRen.SharedTypes.Enums;

namespace ConfigBrivevan
{
    public class FormSetGeneralConfig : JaltaRenBaseForm
    {
        /// <summary>
        /// _id and _hardwareId come from the constructor and are passed unchanged to every
        /// CommunicationProvider call to pick the target equipment.
        /// </summary>
        private int _id;
        private int _hardwareId;
        private string _type;

        private GroupBox groupBoxSetGeneralConfig;
        private Button btnEnviarComando;
        /// <summary>
        /// Holds the two tab pages: actuation and batch access on one, the real-time card and
        /// reader options on the other.
        /// </summary>
        private TabControl tbMiniprintPrintpoint;
        private TabPage AcionamentoConfiguracaoBatch;
        /// <summary>
        /// Filled by the designer with three fixed strings, and the protocol type does not change
        /// it.
        /// </summary>
        private ComboBox comboBoxAcionamentoSegundoRele;
        private Label label2;
        private Label lblAcessoSaida;
        /// <summary>
        /// The designer gives both access boxes a nine-entry list, but the constructor clears it
        /// and loads the protocol's list in its place, so that list is what the user sees.
        /// </summary>
        private ComboBox comboBoxAcessoSaida;
        private Label lblAcessoEntrada;
        private ComboBox comboBoxAcessoEntrada;
        private Label lblValidacaoAcesso;
        /// <summary>
        /// Has no designer items, so it stays empty until CarregarComboBoxTipoAcionamento fills it,
        /// and until the user picks an entry its Text is empty.
        /// </summary>
        private ComboBox comboBoxTipoAcionamento;
        /// <summary>
        /// MaxLength 4 and the DecimalKeyPress filter limit what can be typed, but the value is
        /// only validated when the send button parses it.
        /// </summary>
        private TextBox txtTempoAcionamento;
        private Label lblTempoAcionamento;
        private Label lblTipoAcionamento;
        private TabPage ConfiguraçãoRealTime;
        /// <summary>
        /// The designer sets this box to "4", so an untouched form sends MaxDigitCount 4.
        /// </summary>
        private TextBox textBoxNumDigitosCartao;
        private TextBox textBoxNumFunil;
        private TextBox txtCodigoCliente;
        private Panel panel8;
        private RadioButton radioButtonRTComSenha;
        private RadioButton radioButtonModoBatch;
        private RadioButton radioButtonRTSemSenha;
        private Label label8;
        private Label label7;
        private Label label6;
        private Panel panel4;
        private RadioButton radioButtonNaoUsaVersao;
        private RadioButton radioButtonUsaVersao;
        private Label label1;
        private Panel panel3;
        private RadioButton radioButtonNaoSinaliza;
        private RadioButton radioButtonSinalizaInstrucao;
        private Label lblSinalizacaoInstrucao;
        private Panel panel2;
        private RadioButton radioButtonSentidoHorario;
        private RadioButton radioButtonSentidoAntiHorario;
        private Panel panel1;
        private RadioButton radioButtonVerificadorMod11;
        private RadioButton radioButtonNaoPossuiVerificador;
        private RadioButton radioButtonVerificadorMod10;
        private Label label3;
        private CheckBox checkBoxCriptografia;
        private Label lblTipoVerificador;
        private Label lblNumeroDigitos;
        private Panel panel6;
        private RadioButton radioButton1NRemoto;
        private RadioButton radioButtonDesabilitado;
        private RadioButton radioButton1NLocal;
        private Label label50;
        /// <summary>
        /// Designer component container, released in Dispose when disposing is true.
        /// </summary>
        private IContainer components = null;


        /// <summary>
        /// Each member has an explicit value, so reordering the members would not change their
        /// numbers.
        /// </summary>
        enum ControllerDoorType
        {
            OneDoorAndTwoWay = 0,
            TwoDoorAndSingleWay = 1,
            TwoDoorAndTwoWay = 2,
            FourDoorAndSingleWay = 3
        }



        /// <summary>
        /// type is expected to equal the string form of ProtocolTypeEnum.Argos, Standard or
        /// Garvetra. For any other value the Carregar methods leave itens null, and AddRange(null)
        /// throws ArgumentNullException, so the form cannot be built.
        /// </summary>
        public FormSetGeneralConfig(int id, int hardwareId, string type)
        {
            // Must run first: the Carregar calls below use combo boxes that only exist after
            // InitializeComponent creates them.
            InitializeComponent();

            // Each loader clears its combo box before filling it, so the designer's items for the
            // access boxes are replaced rather than added to.
            CarregarComboBoxTipoAcionamento(type);
            CarregarComboBoxAcessoEntrada(type);
            CarregarComboBoxAcessoSaida(type);

            // The ids are stored only after the lists load, so a bad type string throws before any
            // field is set.
            _id = id;
            _hardwareId = hardwareId;
            _type = type;

            // Starts disabled because no actuation type is selected yet.
            // comboBoxTipoAcionamento_SelectedIndexChanged turns it on once a type other than
            // continuous actuation is chosen.
            txtTempoAcionamento.Enabled = false;            
        }

        /// <summary>
        /// Fills the first-relay actuation list for the given protocol: 14 entries for Argos, 12
        /// for Standard, 5 for Garvetra. The choice is later mapped back by its display text, not
        /// by index. So the order may differ between protocols, as SemDefinicao does, but each
        /// display name must map back through GetGenericType.
        /// </summary>
        private void CarregarComboBoxTipoAcionamento(string type)
        {
            // Stays null when type matches no branch, which the constructor summary describes.
            object[] itens = null;
            // Clearing first means a second call with another type shows only the new protocol's
            // entries instead of the two lists joined.
            comboBoxTipoAcionamento.Items.Clear();

            // The match is exact and case-sensitive against the enum member's name, so "argos"
            // would match no branch.
            if (type == ProtocolTypeEnum.Argos.ToString())
            {
                itens = new object[]
                {
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoContinuo),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoPulso),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemReversa),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemIndevida),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentes),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentesIntercalados),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.SemDefinicao),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaXOR),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaNegado),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaXOR),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaNegado),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoPulsoContinuo),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentesInvResetaContagem),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDeIntercalamentoComResetDeContagem)
                };
            }
            else if (type == ProtocolTypeEnum.Standard.ToString())
            {
                itens = new object[]
                {
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoContinuo),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoPulso),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemReversa),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemIndevida),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentes),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentesIntercalados),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaXOR),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.SemDefinicao),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaReversaNegado),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaXOR),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresDuplaEntradaIndevidaNegado),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoPulsoContinuo)
                };
            }
            else if (type == ProtocolTypeEnum.Garvetra.ToString())
            {
                itens = new object[]
                {
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoContinuo),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoPulso),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemReversa),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComFimDeCursoPassagemIndevida),
                    ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoComSensoresConvergentes)
                };
            }

            // Each item is the display string from GetSpecificType. With DropDownList style, the
            // combo's Text is the selected item's string, which the send handler later passes to
            // GetGenericType.
            comboBoxTipoAcionamento.Items.AddRange(itens);
        }

        /// <summary>
        /// Argos and Garvetra get seven entry options and Standard gets the first four. The exit
        /// list is built the same way and should be kept in step.
        /// </summary>
        private void CarregarComboBoxAcessoEntrada(string type)
        {
            object[] itens = null;
            comboBoxAcessoEntrada.Items.Clear();

            // Argos and Garvetra use the same seven-entry list. Only Standard is limited.
            if (type == ProtocolTypeEnum.Argos.ToString() || type == ProtocolTypeEnum.Garvetra.ToString())
            {
                itens = new object[]
                {
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaSoCartao),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenha),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenhaEDigital),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistro),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoBloqueado)
                };
            }
            else if (type == ProtocolTypeEnum.Standard.ToString())
            {
                itens = new object[]
                {
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaSoCartao),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenha),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver)
                };
            }

            // The entrance and exit boxes are filled separately, so the user can pick a different
            // access rule for each direction.
            comboBoxAcessoEntrada.Items.AddRange(itens);
        }

        /// <summary>
        /// Builds the same per-protocol lists as CarregarComboBoxAcessoEntrada, in the same order,
        /// for the exit box.
        /// </summary>
        private void CarregarComboBoxAcessoSaida(string type)
        {
            object[] itens = null;
            comboBoxAcessoSaida.Items.Clear();

            if (type == ProtocolTypeEnum.Argos.ToString() || type == ProtocolTypeEnum.Garvetra.ToString())
            {
                itens = new object[]
                {
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaSoCartao),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenha),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenhaEDigital),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistro),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoBloqueado)
                };
            }
            else if (type == ProtocolTypeEnum.Standard.ToString())
            {
                itens = new object[]
                {
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaSoCartao),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoComSenha),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.ConsultaListaECartaoEDigitalComSaidaComSenhaObrigatoria),
                    BatchAccessTypeNameHelper.GetSpecificType(BatchAccessTypeEnum.AcessoLiberadoSemRegistroECartaoEDigitalComSaidaComSenhaSeHouver)
                };
            }

            comboBoxAcessoSaida.Items.AddRange(itens);
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // These are nullable, so a combo with nothing selected is sent as null instead of the
            // enum's first member. The two numbers start at 0, the value sent for an empty box.
            ActuationTypeEnum? actuationTypeEnum = null;
            CheckerTypeEnum? checkerTypeEnum = null;
            EquipmentAuthenticationEnumBio? equipmentAuthenticationEnumBio = null;
            var maxDigitCount = 0;
            EntranceDirectionTypeEnum? entranceDirectionType;

            BatchAccessTypeEnum? batchAccessTypeEnumEntrada = null;
            decimal actuationTime = 0;
            BatchAccessTypeEnum? batchAccessTypeEnumSaida = null;

            // With DropDownList style, an empty Text means no item is selected, so Actuation is
            // left null in that case.
            if (!string.IsNullOrEmpty(comboBoxTipoAcionamento.Text)) actuationTypeEnum = ActuationTypeNameHelper.GetGenericType(comboBoxTipoAcionamento.Text);

            // An empty box sends 0, which is also the result after continuous actuation clears it.
            // decimal.TryParse reads with the current culture, so the decimal separator accepted
            // depends on the machine. Text such as "1.2.3" is rejected with a message and nothing
            // is sent.
            if (string.IsNullOrWhiteSpace(txtTempoAcionamento.Text)) actuationTime = 0;
            else if (!decimal.TryParse(txtTempoAcionamento.Text, out actuationTime))
            {
                MessageBox.Show("Tempo de acionamento inválido.");
                return;
            }

            // Entrance and exit are mapped on their own, so either can be null while the other is
            // set.
            if (!string.IsNullOrEmpty(comboBoxAcessoEntrada.Text)) batchAccessTypeEnumEntrada = BatchAccessTypeNameHelper.GetGenericType(comboBoxAcessoEntrada.Text);

            if (!string.IsNullOrEmpty(comboBoxAcessoSaida.Text)) batchAccessTypeEnumSaida = BatchAccessTypeNameHelper.GetGenericType(comboBoxAcessoSaida.Text);

            // This box has no key filter, and pasted text reaches it either way. Non-numeric text
            // is rejected with a message and nothing is sent, and an empty box sends 0. The
            // designer default is 4.
            if (string.IsNullOrWhiteSpace(textBoxNumDigitosCartao.Text)) maxDigitCount = 0;
            else if (!int.TryParse(textBoxNumDigitosCartao.Text, out maxDigitCount))
            {
                MessageBox.Show("Número de dígitos do cartão inválido.");
                return;
            }

            // The three buttons share panel1, so at most one is checked. The designer checks "Não
            // possui verificador", so Checker stays null only if none is checked.
            if (this.radioButtonNaoPossuiVerificador.Checked)
                checkerTypeEnum = CheckerTypeEnum.SemVerificador;
            else if (this.radioButtonVerificadorMod11.Checked)
                checkerTypeEnum = CheckerTypeEnum.VerificadorModulo11;
            else if (this.radioButtonVerificadorMod10.Checked)
                checkerTypeEnum = CheckerTypeEnum.VerificadorModulo10;

            // Only two options exist, so any state other than Horario checked, including neither
            // checked, is sent as AntiHorario and never as null.
            entranceDirectionType = radioButtonSentidoHorario.Checked ? EntranceDirectionTypeEnum.Horario : EntranceDirectionTypeEnum.AntiHorario;

            
            // The three buttons share panel6, so at most one of these separate ifs matches. With
            // the designer default Desabilitado, an untouched form sends Desabilitado.
            if (this.radioButtonDesabilitado.Checked) equipmentAuthenticationEnumBio = EquipmentAuthenticationEnumBio.Desabilitado;
                if (this.radioButton1NLocal.Checked) equipmentAuthenticationEnumBio = EquipmentAuthenticationEnumBio.AcessoPorDigital1NLocal;
                if (this.radioButton1NRemoto.Checked) equipmentAuthenticationEnumBio = EquipmentAuthenticationEnumBio.AcessoPorDigital1NRemoto;

            // Built only after both numeric parses succeed. Values go in exactly as parsed: for
            // example "-5" in the digit box gives MaxDigitCount -5, and "-1" in the time box gives
            // ActuationTime -1.
            var setGeneralConfigData = new SetGeneralConfigData 
            { 
                Actuation = actuationTypeEnum,
                ActuationTime = actuationTime,
                EntranceBatchAccess = batchAccessTypeEnumEntrada,
                ExitBatchAccess = batchAccessTypeEnumSaida,
                MaxDigitCount = maxDigitCount,
                Checker = checkerTypeEnum,
                EntranceDirectionType = entranceDirectionType,
                EncryptionEnabled = checkBoxCriptografia.Checked,
                AuthenticationTypeBio = equipmentAuthenticationEnumBio
            };


            // Sends the stored ids with the assembled data. The form does not change or reset any
            // control after the call.
            CommunicationProvider.Instance.SetGeneralConfig(_id, _hardwareId, setGeneralConfigData);
        }

        /// <summary>
        /// Adds eight reading formats, all set to false. IDictionary.Add throws ArgumentException
        /// for a key already present, so the dictionary passed in must not yet hold any of these
        /// keys.
        /// </summary>
        private void InitializeFormatReadingTypeDictionary(IDictionary<FormatReadingTypeEnum, bool> formatReadingTypeDictionary)
        {
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand26, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand34, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand18, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.CodigoBarras, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Wiegand15, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Siga, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Mag7, false);
            formatReadingTypeDictionary.Add(FormatReadingTypeEnum.Abatrack, false);
        }

        /// <summary>
        /// Maps ten formats to an empty string. Besides the eight in the flag dictionary it adds
        /// Wiegand30 and DsTrackGerais, so the two dictionaries have different key sets.
        /// </summary>
        private void InitializeCardFormatDictionary(IDictionary<FormatReadingTypeEnum, string> cardFormatDictionary)
        {
            cardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand26, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand34, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand18, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.CodigoBarras, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand15, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Siga, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Mag7, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Abatrack, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.Wiegand30, string.Empty);
            cardFormatDictionary.Add(FormatReadingTypeEnum.DsTrackGerais, string.Empty);
        }

        /// <summary>
        /// Compares display text, not the index, because the continuous entry is first in every
        /// protocol list, but later entries differ between protocols.
        /// </summary>
        private void comboBoxTipoAcionamento_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTipoAcionamento.Text != ActuationTypeNameHelper.GetSpecificType(ActuationTypeEnum.AcionamentoContinuo))
            {
                txtTempoAcionamento.Enabled = true;
            }
            else
            {
                txtTempoAcionamento.Enabled = false;
                txtTempoAcionamento.Text = string.Empty;
            }
        }

        /// <summary>
        /// Setting Handled to true drops the key. char.IsNumber accepts any Unicode numeric
        /// character, such as '²', not only 0–9, and control keys like Backspace pass so editing
        /// still works.
        /// </summary>
        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar);
        }

        private void cmbSetorSmartCard_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lets through digits, control keys and any punctuation. Example: '-' is dash punctuation,
        /// so "-1" can be typed, and decimal.TryParse accepts the leading sign. '!' also passes, so
        /// the parse at send time is what rejects text like "1!".
        /// </summary>
        private void DecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = !(char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar) || char.IsPunctuation(e.KeyChar));
        }

        /// <summary>
        /// Asks the same target, chosen by the stored ids, to restart. No settings are sent with
        /// it.
        /// </summary>
        private void btnReiniciar_Click(object sender, EventArgs e)
        {
            CommunicationProvider.Instance.Restart(_id, _hardwareId);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the component container is released here when disposing is true. base.Dispose
            // handles the controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSetGeneralConfig = new System.Windows.Forms.GroupBox();
            this.tbMiniprintPrintpoint = new System.Windows.Forms.TabControl();
            this.AcionamentoConfiguracaoBatch = new System.Windows.Forms.TabPage();
            this.comboBoxAcionamentoSegundoRele = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAcessoSaida = new System.Windows.Forms.Label();
            this.comboBoxAcessoSaida = new System.Windows.Forms.ComboBox();
            this.lblAcessoEntrada = new System.Windows.Forms.Label();
            this.comboBoxAcessoEntrada = new System.Windows.Forms.ComboBox();
            this.lblValidacaoAcesso = new System.Windows.Forms.Label();
            this.comboBoxTipoAcionamento = new System.Windows.Forms.ComboBox();
            this.txtTempoAcionamento = new System.Windows.Forms.TextBox();
            this.lblTempoAcionamento = new System.Windows.Forms.Label();
            this.lblTipoAcionamento = new System.Windows.Forms.Label();
            this.ConfiguraçãoRealTime = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.radioButton1NRemoto = new System.Windows.Forms.RadioButton();
            this.radioButtonDesabilitado = new System.Windows.Forms.RadioButton();
            this.radioButton1NLocal = new System.Windows.Forms.RadioButton();
            this.label50 = new System.Windows.Forms.Label();
            this.textBoxNumDigitosCartao = new System.Windows.Forms.TextBox();
            this.textBoxNumFunil = new System.Windows.Forms.TextBox();
            this.txtCodigoCliente = new System.Windows.Forms.TextBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.radioButtonRTComSenha = new System.Windows.Forms.RadioButton();
            this.radioButtonModoBatch = new System.Windows.Forms.RadioButton();
            this.radioButtonRTSemSenha = new System.Windows.Forms.RadioButton();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonNaoUsaVersao = new System.Windows.Forms.RadioButton();
            this.radioButtonUsaVersao = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButtonNaoSinaliza = new System.Windows.Forms.RadioButton();
            this.radioButtonSinalizaInstrucao = new System.Windows.Forms.RadioButton();
            this.lblSinalizacaoInstrucao = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonSentidoHorario = new System.Windows.Forms.RadioButton();
            this.radioButtonSentidoAntiHorario = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonVerificadorMod11 = new System.Windows.Forms.RadioButton();
            this.radioButtonNaoPossuiVerificador = new System.Windows.Forms.RadioButton();
            this.radioButtonVerificadorMod10 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxCriptografia = new System.Windows.Forms.CheckBox();
            this.lblTipoVerificador = new System.Windows.Forms.Label();
            this.lblNumeroDigitos = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxSetGeneralConfig.SuspendLayout();
            this.tbMiniprintPrintpoint.SuspendLayout();
            this.AcionamentoConfiguracaoBatch.SuspendLayout();
            this.ConfiguraçãoRealTime.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetGeneralConfig
            // 
            this.groupBoxSetGeneralConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxSetGeneralConfig.Controls.Add(this.tbMiniprintPrintpoint);
            this.groupBoxSetGeneralConfig.Controls.Add(this.btnEnviarComando);
            this.groupBoxSetGeneralConfig.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSetGeneralConfig.Location = new System.Drawing.Point(12, 31);
            this.groupBoxSetGeneralConfig.Name = "groupBoxSetGeneralConfig";
            this.groupBoxSetGeneralConfig.Size = new System.Drawing.Size(915, 668);
            this.groupBoxSetGeneralConfig.TabIndex = 2;
            this.groupBoxSetGeneralConfig.TabStop = false;
            this.groupBoxSetGeneralConfig.Text = "Comando parâmetros diversos";
            // 
            // tbMiniprintPrintpoint
            // 
            this.tbMiniprintPrintpoint.Controls.Add(this.AcionamentoConfiguracaoBatch);
            this.tbMiniprintPrintpoint.Controls.Add(this.ConfiguraçãoRealTime);
            this.tbMiniprintPrintpoint.Location = new System.Drawing.Point(17, 40);
            this.tbMiniprintPrintpoint.Name = "tbMiniprintPrintpoint";
            this.tbMiniprintPrintpoint.SelectedIndex = 0;
            this.tbMiniprintPrintpoint.Size = new System.Drawing.Size(882, 577);
            this.tbMiniprintPrintpoint.TabIndex = 3;
            this.tbMiniprintPrintpoint.Tag = "";
            // 
            // AcionamentoConfiguracaoBatch
            // 
            this.AcionamentoConfiguracaoBatch.BackColor = System.Drawing.Color.WhiteSmoke;
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.comboBoxAcionamentoSegundoRele);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.label2);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.lblAcessoSaida);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.comboBoxAcessoSaida);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.lblAcessoEntrada);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.comboBoxAcessoEntrada);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.lblValidacaoAcesso);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.comboBoxTipoAcionamento);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.txtTempoAcionamento);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.lblTempoAcionamento);
            this.AcionamentoConfiguracaoBatch.Controls.Add(this.lblTipoAcionamento);
            this.AcionamentoConfiguracaoBatch.Location = new System.Drawing.Point(4, 24);
            this.AcionamentoConfiguracaoBatch.Name = "AcionamentoConfiguracaoBatch";
            this.AcionamentoConfiguracaoBatch.Padding = new System.Windows.Forms.Padding(3);
            this.AcionamentoConfiguracaoBatch.Size = new System.Drawing.Size(874, 549);
            this.AcionamentoConfiguracaoBatch.TabIndex = 0;
            this.AcionamentoConfiguracaoBatch.Text = "Acionamento e Configuração Batch";
            // 
            // comboBoxAcionamentoSegundoRele
            // 
            this.comboBoxAcionamentoSegundoRele.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAcionamentoSegundoRele.DropDownWidth = 377;
            this.comboBoxAcionamentoSegundoRele.FormattingEnabled = true;
            this.comboBoxAcionamentoSegundoRele.IntegralHeight = false;
            this.comboBoxAcionamentoSegundoRele.Items.AddRange(new object[] {
            "Nunca aciona",
            "Aciona em violação",
            "Aciona em acessos bloqueados"});
            this.comboBoxAcionamentoSegundoRele.Location = new System.Drawing.Point(22, 90);
            this.comboBoxAcionamentoSegundoRele.Name = "comboBoxAcionamentoSegundoRele";
            this.comboBoxAcionamentoSegundoRele.Size = new System.Drawing.Size(377, 23);
            this.comboBoxAcionamentoSegundoRele.TabIndex = 54;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(271, 15);
            this.label2.TabIndex = 53;
            this.label2.Text = "Escolha o tipo de acionamento do segundo relê:";
            // 
            // lblAcessoSaida
            // 
            this.lblAcessoSaida.AutoSize = true;
            this.lblAcessoSaida.Location = new System.Drawing.Point(19, 239);
            this.lblAcessoSaida.Name = "lblAcessoSaida";
            this.lblAcessoSaida.Size = new System.Drawing.Size(39, 15);
            this.lblAcessoSaida.TabIndex = 52;
            this.lblAcessoSaida.Text = "Saída";
            // 
            // comboBoxAcessoSaida
            // 
            this.comboBoxAcessoSaida.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAcessoSaida.FormattingEnabled = true;
            this.comboBoxAcessoSaida.IntegralHeight = false;
            this.comboBoxAcessoSaida.Items.AddRange(new object[] {
            "Consulta lista, só cartão",
            "Consulta lista, cartão e senha",
            "Consulta lista, cartão e digital (obrigatória)",
            "Consulta lista, cartão e digital (se houver)",
            "Consulta lista, cartão, digital e senha",
            "Acesso liberado sem registro",
            "Acesso bloqueado",
            "Acesso liberado com registro (libera quando cheio)",
            "Acesso liberado com registro (bloqueia quando cheio)"});
            this.comboBoxAcessoSaida.Location = new System.Drawing.Point(75, 236);
            this.comboBoxAcessoSaida.Name = "comboBoxAcessoSaida";
            this.comboBoxAcessoSaida.Size = new System.Drawing.Size(276, 23);
            this.comboBoxAcessoSaida.TabIndex = 51;
            // 
            // lblAcessoEntrada
            // 
            this.lblAcessoEntrada.AutoSize = true;
            this.lblAcessoEntrada.Location = new System.Drawing.Point(19, 210);
            this.lblAcessoEntrada.Name = "lblAcessoEntrada";
            this.lblAcessoEntrada.Size = new System.Drawing.Size(50, 15);
            this.lblAcessoEntrada.TabIndex = 50;
            this.lblAcessoEntrada.Text = "Entrada";
            // 
            // comboBoxAcessoEntrada
            // 
            this.comboBoxAcessoEntrada.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAcessoEntrada.FormattingEnabled = true;
            this.comboBoxAcessoEntrada.IntegralHeight = false;
            this.comboBoxAcessoEntrada.Items.AddRange(new object[] {
            "Consulta lista, só cartão",
            "Consulta lista, cartão e senha",
            "Consulta lista, cartão e digital (obrigatória)",
            "Consulta lista, cartão e digital (se houver)",
            "Consulta lista, cartão, digital e senha",
            "Acesso liberado sem registro",
            "Acesso bloqueado",
            "Acesso liberado com registro (libera quando cheio)",
            "Acesso liberado com registro (bloqueia quando cheio)"});
            this.comboBoxAcessoEntrada.Location = new System.Drawing.Point(75, 207);
            this.comboBoxAcessoEntrada.Name = "comboBoxAcessoEntrada";
            this.comboBoxAcessoEntrada.Size = new System.Drawing.Size(276, 23);
            this.comboBoxAcessoEntrada.TabIndex = 49;
            // 
            // lblValidacaoAcesso
            // 
            this.lblValidacaoAcesso.AutoSize = true;
            this.lblValidacaoAcesso.Location = new System.Drawing.Point(19, 180);
            this.lblValidacaoAcesso.Name = "lblValidacaoAcesso";
            this.lblValidacaoAcesso.Size = new System.Drawing.Size(303, 15);
            this.lblValidacaoAcesso.TabIndex = 48;
            this.lblValidacaoAcesso.Text = "Escolha o tipo da validação de acesso no modo batch:";
            // 
            // comboBoxTipoAcionamento
            // 
            this.comboBoxTipoAcionamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTipoAcionamento.DropDownWidth = 377;
            this.comboBoxTipoAcionamento.FormattingEnabled = true;
            this.comboBoxTipoAcionamento.IntegralHeight = false;
            this.comboBoxTipoAcionamento.Location = new System.Drawing.Point(22, 40);
            this.comboBoxTipoAcionamento.Name = "comboBoxTipoAcionamento";
            this.comboBoxTipoAcionamento.Size = new System.Drawing.Size(377, 23);
            this.comboBoxTipoAcionamento.TabIndex = 47;
            this.comboBoxTipoAcionamento.SelectedIndexChanged += new System.EventHandler(this.comboBoxTipoAcionamento_SelectedIndexChanged);
            // 
            // txtTempoAcionamento
            // 
            this.txtTempoAcionamento.Location = new System.Drawing.Point(22, 145);
            this.txtTempoAcionamento.MaxLength = 4;
            this.txtTempoAcionamento.Name = "txtTempoAcionamento";
            this.txtTempoAcionamento.Size = new System.Drawing.Size(40, 21);
            this.txtTempoAcionamento.TabIndex = 43;
            this.txtTempoAcionamento.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.DecimalKeyPress);
            // 
            // lblTempoAcionamento
            // 
            this.lblTempoAcionamento.AutoSize = true;
            this.lblTempoAcionamento.Location = new System.Drawing.Point(19, 127);
            this.lblTempoAcionamento.Name = "lblTempoAcionamento";
            this.lblTempoAcionamento.Size = new System.Drawing.Size(308, 15);
            this.lblTempoAcionamento.TabIndex = 42;
            this.lblTempoAcionamento.Text = "Tempo de acionamento (informe o valor em segundos)";
            // 
            // lblTipoAcionamento
            // 
            this.lblTipoAcionamento.AutoSize = true;
            this.lblTipoAcionamento.Location = new System.Drawing.Point(19, 22);
            this.lblTipoAcionamento.Name = "lblTipoAcionamento";
            this.lblTipoAcionamento.Size = new System.Drawing.Size(353, 15);
            this.lblTipoAcionamento.TabIndex = 21;
            this.lblTipoAcionamento.Text = "Escolha o tipo de acionamento do equipamento (primeiro relê):";
            // 
            // ConfiguraçãoRealTime
            // 
            this.ConfiguraçãoRealTime.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ConfiguraçãoRealTime.Controls.Add(this.panel6);
            this.ConfiguraçãoRealTime.Controls.Add(this.label50);
            this.ConfiguraçãoRealTime.Controls.Add(this.textBoxNumDigitosCartao);
            this.ConfiguraçãoRealTime.Controls.Add(this.textBoxNumFunil);
            this.ConfiguraçãoRealTime.Controls.Add(this.txtCodigoCliente);
            this.ConfiguraçãoRealTime.Controls.Add(this.panel8);
            this.ConfiguraçãoRealTime.Controls.Add(this.label8);
            this.ConfiguraçãoRealTime.Controls.Add(this.label7);
            this.ConfiguraçãoRealTime.Controls.Add(this.label6);
            this.ConfiguraçãoRealTime.Controls.Add(this.panel4);
            this.ConfiguraçãoRealTime.Controls.Add(this.label1);
            this.ConfiguraçãoRealTime.Controls.Add(this.panel3);
            this.ConfiguraçãoRealTime.Controls.Add(this.lblSinalizacaoInstrucao);
            this.ConfiguraçãoRealTime.Controls.Add(this.panel2);
            this.ConfiguraçãoRealTime.Controls.Add(this.panel1);
            this.ConfiguraçãoRealTime.Controls.Add(this.label3);
            this.ConfiguraçãoRealTime.Controls.Add(this.checkBoxCriptografia);
            this.ConfiguraçãoRealTime.Controls.Add(this.lblTipoVerificador);
            this.ConfiguraçãoRealTime.Controls.Add(this.lblNumeroDigitos);
            this.ConfiguraçãoRealTime.Location = new System.Drawing.Point(4, 24);
            this.ConfiguraçãoRealTime.Name = "ConfiguraçãoRealTime";
            this.ConfiguraçãoRealTime.Size = new System.Drawing.Size(874, 549);
            this.ConfiguraçãoRealTime.TabIndex = 2;
            this.ConfiguraçãoRealTime.Text = "Configuração Real Time";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.radioButton1NRemoto);
            this.panel6.Controls.Add(this.radioButtonDesabilitado);
            this.panel6.Controls.Add(this.radioButton1NLocal);
            this.panel6.Location = new System.Drawing.Point(521, 102);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(163, 82);
            this.panel6.TabIndex = 26;
            // 
            // radioButton1NRemoto
            // 
            this.radioButton1NRemoto.AutoSize = true;
            this.radioButton1NRemoto.Location = new System.Drawing.Point(6, 53);
            this.radioButton1NRemoto.Name = "radioButton1NRemoto";
            this.radioButton1NRemoto.Size = new System.Drawing.Size(91, 19);
            this.radioButton1NRemoto.TabIndex = 21;
            this.radioButton1NRemoto.Text = "1:N Remoto";
            this.radioButton1NRemoto.UseVisualStyleBackColor = true;
            // 
            // radioButtonDesabilitado
            // 
            this.radioButtonDesabilitado.AutoSize = true;
            this.radioButtonDesabilitado.Checked = true;
            this.radioButtonDesabilitado.Location = new System.Drawing.Point(6, 3);
            this.radioButtonDesabilitado.Name = "radioButtonDesabilitado";
            this.radioButtonDesabilitado.Size = new System.Drawing.Size(94, 19);
            this.radioButtonDesabilitado.TabIndex = 10;
            this.radioButtonDesabilitado.TabStop = true;
            this.radioButtonDesabilitado.Text = "Desabilitado";
            this.radioButtonDesabilitado.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioButtonDesabilitado.UseVisualStyleBackColor = true;
            // 
            // radioButton1NLocal
            // 
            this.radioButton1NLocal.AutoSize = true;
            this.radioButton1NLocal.Location = new System.Drawing.Point(6, 28);
            this.radioButton1NLocal.Name = "radioButton1NLocal";
            this.radioButton1NLocal.Size = new System.Drawing.Size(77, 19);
            this.radioButton1NLocal.TabIndex = 11;
            this.radioButton1NLocal.Text = "1:N Local";
            this.radioButton1NLocal.UseVisualStyleBackColor = true;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(515, 83);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(150, 15);
            this.label50.TabIndex = 27;
            this.label50.Text = "Tipo de acesso por digital:";
            // 
            // textBoxNumDigitosCartao
            // 
            this.textBoxNumDigitosCartao.Location = new System.Drawing.Point(13, 40);
            this.textBoxNumDigitosCartao.Name = "textBoxNumDigitosCartao";
            this.textBoxNumDigitosCartao.Size = new System.Drawing.Size(162, 21);
            this.textBoxNumDigitosCartao.TabIndex = 25;
            this.textBoxNumDigitosCartao.Text = "4";
            // 
            // textBoxNumFunil
            // 
            this.textBoxNumFunil.Location = new System.Drawing.Point(17, 473);
            this.textBoxNumFunil.Name = "textBoxNumFunil";
            this.textBoxNumFunil.Size = new System.Drawing.Size(162, 21);
            this.textBoxNumFunil.TabIndex = 24;
            this.textBoxNumFunil.Text = "1";
            // 
            // txtCodigoCliente
            // 
            this.txtCodigoCliente.Location = new System.Drawing.Point(16, 422);
            this.txtCodigoCliente.Name = "txtCodigoCliente";
            this.txtCodigoCliente.Size = new System.Drawing.Size(162, 21);
            this.txtCodigoCliente.TabIndex = 22;
            this.txtCodigoCliente.Text = "0000";
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.radioButtonRTComSenha);
            this.panel8.Controls.Add(this.radioButtonModoBatch);
            this.panel8.Controls.Add(this.radioButtonRTSemSenha);
            this.panel8.Location = new System.Drawing.Point(17, 310);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(264, 78);
            this.panel8.TabIndex = 22;
            // 
            // radioButtonRTComSenha
            // 
            this.radioButtonRTComSenha.AutoSize = true;
            this.radioButtonRTComSenha.Location = new System.Drawing.Point(6, 51);
            this.radioButtonRTComSenha.Name = "radioButtonRTComSenha";
            this.radioButtonRTComSenha.Size = new System.Drawing.Size(237, 19);
            this.radioButtonRTComSenha.TabIndex = 21;
            this.radioButtonRTComSenha.Text = "terminal no modo real time com senha";
            this.radioButtonRTComSenha.UseVisualStyleBackColor = true;
            // 
            // radioButtonModoBatch
            // 
            this.radioButtonModoBatch.AutoSize = true;
            this.radioButtonModoBatch.Checked = true;
            this.radioButtonModoBatch.Location = new System.Drawing.Point(6, 3);
            this.radioButtonModoBatch.Name = "radioButtonModoBatch";
            this.radioButtonModoBatch.Size = new System.Drawing.Size(155, 19);
            this.radioButtonModoBatch.TabIndex = 10;
            this.radioButtonModoBatch.TabStop = true;
            this.radioButtonModoBatch.Text = "terminal no modo batch";
            this.radioButtonModoBatch.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.radioButtonModoBatch.UseVisualStyleBackColor = true;
            // 
            // radioButtonRTSemSenha
            // 
            this.radioButtonRTSemSenha.AutoSize = true;
            this.radioButtonRTSemSenha.Location = new System.Drawing.Point(6, 28);
            this.radioButtonRTSemSenha.Name = "radioButtonRTSemSenha";
            this.radioButtonRTSemSenha.Size = new System.Drawing.Size(237, 19);
            this.radioButtonRTSemSenha.TabIndex = 11;
            this.radioButtonRTSemSenha.Text = "terminal no modo real time sem senha";
            this.radioButtonRTSemSenha.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 291);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(60, 15);
            this.label8.TabIndex = 23;
            this.label8.Text = "RT/Batch:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(13, 447);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 15);
            this.label7.TabIndex = 23;
            this.label7.Text = "Núm. Funil:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(17, 399);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(76, 15);
            this.label6.TabIndex = 21;
            this.label6.Text = "Cód. Cliente:";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioButtonNaoUsaVersao);
            this.panel4.Controls.Add(this.radioButtonUsaVersao);
            this.panel4.Location = new System.Drawing.Point(289, 309);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(162, 79);
            this.panel4.TabIndex = 18;
            // 
            // radioButtonNaoUsaVersao
            // 
            this.radioButtonNaoUsaVersao.AutoSize = true;
            this.radioButtonNaoUsaVersao.Checked = true;
            this.radioButtonNaoUsaVersao.Location = new System.Drawing.Point(9, 3);
            this.radioButtonNaoUsaVersao.Name = "radioButtonNaoUsaVersao";
            this.radioButtonNaoUsaVersao.Size = new System.Drawing.Size(114, 19);
            this.radioButtonNaoUsaVersao.TabIndex = 10;
            this.radioButtonNaoUsaVersao.TabStop = true;
            this.radioButtonNaoUsaVersao.Text = "Não Usa Versão";
            this.radioButtonNaoUsaVersao.UseVisualStyleBackColor = true;
            // 
            // radioButtonUsaVersao
            // 
            this.radioButtonUsaVersao.AutoSize = true;
            this.radioButtonUsaVersao.Location = new System.Drawing.Point(9, 28);
            this.radioButtonUsaVersao.Name = "radioButtonUsaVersao";
            this.radioButtonUsaVersao.Size = new System.Drawing.Size(88, 19);
            this.radioButtonUsaVersao.TabIndex = 11;
            this.radioButtonUsaVersao.Text = "Usa Versão";
            this.radioButtonUsaVersao.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(286, 291);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(105, 15);
            this.label1.TabIndex = 18;
            this.label1.Text = "Versão de crachá:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButtonNaoSinaliza);
            this.panel3.Controls.Add(this.radioButtonSinalizaInstrucao);
            this.panel3.Location = new System.Drawing.Point(287, 102);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(162, 82);
            this.panel3.TabIndex = 17;
            // 
            // radioButtonNaoSinaliza
            // 
            this.radioButtonNaoSinaliza.AutoSize = true;
            this.radioButtonNaoSinaliza.Checked = true;
            this.radioButtonNaoSinaliza.Location = new System.Drawing.Point(9, 3);
            this.radioButtonNaoSinaliza.Name = "radioButtonNaoSinaliza";
            this.radioButtonNaoSinaliza.Size = new System.Drawing.Size(95, 19);
            this.radioButtonNaoSinaliza.TabIndex = 10;
            this.radioButtonNaoSinaliza.TabStop = true;
            this.radioButtonNaoSinaliza.Text = "Não Sinaliza";
            this.radioButtonNaoSinaliza.UseVisualStyleBackColor = true;
            // 
            // radioButtonSinalizaInstrucao
            // 
            this.radioButtonSinalizaInstrucao.AutoSize = true;
            this.radioButtonSinalizaInstrucao.Location = new System.Drawing.Point(9, 28);
            this.radioButtonSinalizaInstrucao.Name = "radioButtonSinalizaInstrucao";
            this.radioButtonSinalizaInstrucao.Size = new System.Drawing.Size(122, 19);
            this.radioButtonSinalizaInstrucao.TabIndex = 11;
            this.radioButtonSinalizaInstrucao.Text = "Sinaliza Instrução";
            this.radioButtonSinalizaInstrucao.UseVisualStyleBackColor = true;
            // 
            // lblSinalizacaoInstrucao
            // 
            this.lblSinalizacaoInstrucao.AutoSize = true;
            this.lblSinalizacaoInstrucao.Location = new System.Drawing.Point(284, 84);
            this.lblSinalizacaoInstrucao.Name = "lblSinalizacaoInstrucao";
            this.lblSinalizacaoInstrucao.Size = new System.Drawing.Size(121, 15);
            this.lblSinalizacaoInstrucao.TabIndex = 16;
            this.lblSinalizacaoInstrucao.Text = "Sinalização intrução:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonSentidoHorario);
            this.panel2.Controls.Add(this.radioButtonSentidoAntiHorario);
            this.panel2.Location = new System.Drawing.Point(13, 232);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(123, 54);
            this.panel2.TabIndex = 13;
            // 
            // radioButtonSentidoHorario
            // 
            this.radioButtonSentidoHorario.AutoSize = true;
            this.radioButtonSentidoHorario.Checked = true;
            this.radioButtonSentidoHorario.Location = new System.Drawing.Point(9, 3);
            this.radioButtonSentidoHorario.Name = "radioButtonSentidoHorario";
            this.radioButtonSentidoHorario.Size = new System.Drawing.Size(66, 19);
            this.radioButtonSentidoHorario.TabIndex = 10;
            this.radioButtonSentidoHorario.TabStop = true;
            this.radioButtonSentidoHorario.Text = "Horário";
            this.radioButtonSentidoHorario.UseVisualStyleBackColor = true;
            // 
            // radioButtonSentidoAntiHorario
            // 
            this.radioButtonSentidoAntiHorario.AutoSize = true;
            this.radioButtonSentidoAntiHorario.Location = new System.Drawing.Point(9, 28);
            this.radioButtonSentidoAntiHorario.Name = "radioButtonSentidoAntiHorario";
            this.radioButtonSentidoAntiHorario.Size = new System.Drawing.Size(88, 19);
            this.radioButtonSentidoAntiHorario.TabIndex = 11;
            this.radioButtonSentidoAntiHorario.Text = "Anti-horário";
            this.radioButtonSentidoAntiHorario.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonVerificadorMod11);
            this.panel1.Controls.Add(this.radioButtonNaoPossuiVerificador);
            this.panel1.Controls.Add(this.radioButtonVerificadorMod10);
            this.panel1.Location = new System.Drawing.Point(13, 102);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 82);
            this.panel1.TabIndex = 12;
            // 
            // radioButtonVerificadorMod11
            // 
            this.radioButtonVerificadorMod11.AutoSize = true;
            this.radioButtonVerificadorMod11.Location = new System.Drawing.Point(9, 28);
            this.radioButtonVerificadorMod11.Name = "radioButtonVerificadorMod11";
            this.radioButtonVerificadorMod11.Size = new System.Drawing.Size(145, 19);
            this.radioButtonVerificadorMod11.TabIndex = 6;
            this.radioButtonVerificadorMod11.Text = "Verificador módulo 11";
            this.radioButtonVerificadorMod11.UseVisualStyleBackColor = true;
            // 
            // radioButtonNaoPossuiVerificador
            // 
            this.radioButtonNaoPossuiVerificador.AutoSize = true;
            this.radioButtonNaoPossuiVerificador.Checked = true;
            this.radioButtonNaoPossuiVerificador.Location = new System.Drawing.Point(9, 3);
            this.radioButtonNaoPossuiVerificador.Name = "radioButtonNaoPossuiVerificador";
            this.radioButtonNaoPossuiVerificador.Size = new System.Drawing.Size(146, 19);
            this.radioButtonNaoPossuiVerificador.TabIndex = 5;
            this.radioButtonNaoPossuiVerificador.TabStop = true;
            this.radioButtonNaoPossuiVerificador.Text = "Não possui verificador";
            this.radioButtonNaoPossuiVerificador.UseVisualStyleBackColor = true;
            // 
            // radioButtonVerificadorMod10
            // 
            this.radioButtonVerificadorMod10.AutoSize = true;
            this.radioButtonVerificadorMod10.Location = new System.Drawing.Point(9, 53);
            this.radioButtonVerificadorMod10.Name = "radioButtonVerificadorMod10";
            this.radioButtonVerificadorMod10.Size = new System.Drawing.Size(145, 19);
            this.radioButtonVerificadorMod10.TabIndex = 7;
            this.radioButtonVerificadorMod10.Text = "Verificador módulo 10";
            this.radioButtonVerificadorMod10.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 212);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(270, 15);
            this.label3.TabIndex = 9;
            this.label3.Text = "Escolha o sentido de giro da catraca na entrada:";
            // 
            // checkBoxCriptografia
            // 
            this.checkBoxCriptografia.AutoSize = true;
            this.checkBoxCriptografia.Checked = true;
            this.checkBoxCriptografia.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCriptografia.Location = new System.Drawing.Point(13, 190);
            this.checkBoxCriptografia.Name = "checkBoxCriptografia";
            this.checkBoxCriptografia.Size = new System.Drawing.Size(132, 19);
            this.checkBoxCriptografia.TabIndex = 8;
            this.checkBoxCriptografia.Text = "Habilita criptografia";
            this.checkBoxCriptografia.UseVisualStyleBackColor = true;
            // 
            // lblTipoVerificador
            // 
            this.lblTipoVerificador.AutoSize = true;
            this.lblTipoVerificador.Location = new System.Drawing.Point(11, 84);
            this.lblTipoVerificador.Name = "lblTipoVerificador";
            this.lblTipoVerificador.Size = new System.Drawing.Size(220, 15);
            this.lblTipoVerificador.TabIndex = 4;
            this.lblTipoVerificador.Text = "Escolha o tipo de verificador do cartão :";
            // 
            // lblNumeroDigitos
            // 
            this.lblNumeroDigitos.AutoSize = true;
            this.lblNumeroDigitos.Location = new System.Drawing.Point(10, 22);
            this.lblNumeroDigitos.Name = "lblNumeroDigitos";
            this.lblNumeroDigitos.Size = new System.Drawing.Size(226, 15);
            this.lblNumeroDigitos.TabIndex = 2;
            this.lblNumeroDigitos.Text = "Escolha o número de dígitos do cartão : ";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(795, 630);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormSetGeneralConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(941, 714);
            this.Controls.Add(this.groupBoxSetGeneralConfig);
            this.MaximizeBox = false;
            this.Name = "FormSetGeneralConfig";
            this.Text = "Configurar Equipamento";
            this.groupBoxSetGeneralConfig.ResumeLayout(false);
            this.tbMiniprintPrintpoint.ResumeLayout(false);
            this.AcionamentoConfiguracaoBatch.ResumeLayout(false);
            this.AcionamentoConfiguracaoBatch.PerformLayout();
            this.ConfiguraçãoRealTime.ResumeLayout(false);
            this.ConfiguraçãoRealTime.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
