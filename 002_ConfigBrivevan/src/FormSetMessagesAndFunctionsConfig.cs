/*
 * Builds and sends one command that programs an item in a device's list of messages and functions,
 * for the device named by the id and hardware id given to the constructor. The user picks a
 * message type with two radio buttons. A single CheckedChanged handler refills the code combo box
 * and turns the function-flag check boxes on or off to match. The send button checks that a code
 * and a text were given. It then chooses one of four CommunicationProvider calls, based on the
 * message type and the 40-character check box, and copies the control states into the matching
 * data object.
 */
using JaltaRen.Communication.Common;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    /// <summary>
    /// The form keeps no state between sends except the two ids. Each click reads the controls as
    /// they are at that moment.
    /// </summary>
    public class FormSetMessagesAndFunctionsConfig : ConfigBrivevan.FormUtil.JaltaRenBaseForm
    {
        /// <summary>
        /// _id and _hardwareId are set once in the constructor and passed unchanged as the first
        /// two arguments of every provider call.
        /// </summary>
        private int _id;
        private int _hardwareId;

        private System.Windows.Forms.GroupBox groupBoxSetMessagesAndFunctionsConfig;
        private System.Windows.Forms.TextBox txtTextoMensagem;
        private System.Windows.Forms.Label lblTextoMensagem;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.Windows.Forms.Label lblTipoMensagem;
        private System.Windows.Forms.RadioButton radioButtonMensagemFuncao;
        private System.Windows.Forms.RadioButton radioButtonMensagemSistema;
        private System.Windows.Forms.CheckBox checkBoxArmazenaRegLiberados;
        private System.Windows.Forms.CheckBox checkBoxArmazenaRegBloqueados;
        private System.Windows.Forms.CheckBox checkBoxPermiteTeclado;
        private System.Windows.Forms.CheckBox checkBoxRespeitaAcionamento;
        private System.Windows.Forms.CheckBox checkBoxConsultaLista;
        private System.Windows.Forms.CheckBox checkBoxAtivaFuncao;
        private System.Windows.Forms.ComboBox comboBoxCodigoMensagem;
        private System.Windows.Forms.Label lblCodigoMensagem;
        private System.Windows.Forms.Label lblParametrosMensagem;
        private System.Windows.Forms.CheckBox checkBoxFuncaoRetorno;
        private System.Windows.Forms.CheckBox checkBoxConsulta;
        private System.Windows.Forms.CheckBox checkBoxFaixaHoraria;
        private System.Windows.Forms.CheckBox checkBoxSenha;
        private System.Windows.Forms.CheckBox checkBoxMensagem;
        private System.Windows.Forms.CheckBox checkBoxVersao;
        private System.Windows.Forms.CheckBox checkBoxFuncaoProtegida;
        private System.Windows.Forms.CheckBox checkBoxFuncaoPermanente;
        private CheckBox ckbPermitirMsg40Caracteres;
        private System.ComponentModel.IContainer components = null;

        public FormSetMessagesAndFunctionsConfig(int id, int hardwareId)
        {
            // InitializeComponent must run before anything else here, because it creates every
            // control the following lines use.
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;

            // These disables match system-message mode. The handler raised by the next statement
            // applies the same state again.
            checkBoxAtivaFuncao.Enabled = false;
            checkBoxConsultaLista.Enabled = false;
            checkBoxRespeitaAcionamento.Enabled = false;
            checkBoxPermiteTeclado.Enabled = false;
            checkBoxArmazenaRegBloqueados.Enabled = false;
            checkBoxArmazenaRegLiberados.Enabled = false;
            checkBoxFuncaoProtegida.Enabled = false;
            checkBoxVersao.Enabled = false;
            checkBoxMensagem.Enabled = false;
            checkBoxSenha.Enabled = false;
            checkBoxFaixaHoraria.Enabled = false;
            checkBoxConsulta.Enabled = false;
            checkBoxFuncaoRetorno.Enabled = false;
            checkBoxFuncaoPermanente.Enabled = false;
            // The designer leaves both radio buttons unchecked, so setting Checked here raises
            // CheckedChanged. That event fills the combo box with the localized enum names;
            // without it the combo would start empty.
            radioButtonMensagemSistema.Checked = true;
        }

        /// <summary>
        /// This handler is wired only to the system radio button, but it still runs in both
        /// directions. When the function button is checked, WinForms unchecks the system button in
        /// the same group box, which raises this event too. The combo is cleared first so the two
        /// code lists never mix.
        /// </summary>
        private void radioButtonMensagemSistema_CheckedChanged(object sender, EventArgs e)
        {
            bool isChecked = false;
            comboBoxCodigoMensagem.Items.Clear();
            if (radioButtonMensagemSistema.Checked)
            {
                // The displayed strings are the dictionary's values. The send handler turns the
                // chosen one back into an enum value with ParseLocalizedName, so these names must
                // round-trip through it.
                var enumValues = EnumHelper.GetLocalizedNames<MessageItemTypeEnum>();
                comboBoxCodigoMensagem.Items.AddRange(enumValues.Values.ToArray());
                isChecked = false;
            }
            else if (radioButtonMensagemFuncao.Checked)
            {
                // Function codes are the integers 1 through 40, added as items. Choosing 7 makes
                // the combo's Text "7", and that string is sent as the Code.
                for (int i = 1; i <= 40; i++)
                {
                    comboBoxCodigoMensagem.Items.Add(i);
                }
                isChecked = true;
            }
            // The flags are only enabled in function mode. Disabling a check box does not clear
            // its Checked state, but the send handler reads the flags only in the function branch.
            checkBoxAtivaFuncao.Enabled = isChecked;
            checkBoxConsultaLista.Enabled = isChecked;
            checkBoxRespeitaAcionamento.Enabled = isChecked;
            checkBoxPermiteTeclado.Enabled = isChecked;
            checkBoxArmazenaRegBloqueados.Enabled = isChecked;
            checkBoxArmazenaRegLiberados.Enabled = isChecked;
            checkBoxFuncaoProtegida.Enabled = isChecked;
            checkBoxVersao.Enabled = isChecked;
            checkBoxMensagem.Enabled = isChecked;
            checkBoxSenha.Enabled = isChecked;
            checkBoxFaixaHoraria.Enabled = isChecked;
            checkBoxConsulta.Enabled = isChecked;
            checkBoxFuncaoRetorno.Enabled = isChecked;
            checkBoxFuncaoPermanente.Enabled = isChecked;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // The combo uses DropDownList style, so its Text stays empty until an item is picked.
            // Switching the message type clears the items, so the user must pick a code again.
            if (comboBoxCodigoMensagem.Text == string.Empty)
            {
                MessageBox.Show("É necessário escolher o código da mensagem");
                return;
            }
            // The text box caps input at 40 characters through MaxLength, whichever command
            // variant is sent. This check only rejects empty text.
            if (txtTextoMensagem.Text == string.Empty)
            {
                MessageBox.Show("É necessário preencher o texto da mensagem");
                return;
            }
            if (radioButtonMensagemSistema.Checked)
            {
                // Maps the displayed localized name back to the MessageItemTypeEnum value that the
                // device command carries.
                var systemMessageCode = EnumHelper.ParseLocalizedName<MessageItemTypeEnum>(comboBoxCodigoMensagem.Text);
                // The 40-character check box only selects which variant is sent: the "2" data type
                // and method when checked, the plain ones otherwise.
                if (ckbPermitirMsg40Caracteres.Checked)
                {
                    AddSystemMessage2Data addSystemMessageData = new AddSystemMessage2Data();
                    addSystemMessageData.Code = systemMessageCode;
                    addSystemMessageData.Text = txtTextoMensagem.Text;
                    CommunicationProvider.Instance.AddSystemMessage2(_id, _hardwareId, addSystemMessageData);
                }
                else
                {
                    AddSystemMessageData addSystemMessageData = new AddSystemMessageData();
                    addSystemMessageData.Code = systemMessageCode;
                    addSystemMessageData.Text = txtTextoMensagem.Text;
                    CommunicationProvider.Instance.AddSystemMessage(_id, _hardwareId, addSystemMessageData);
                }
            }
            else if (radioButtonMensagemFuncao.Checked)
            {
                // In function mode the code is sent as the combo text itself, for example "12",
                // without being parsed.
                if (ckbPermitirMsg40Caracteres.Checked)
                {
                    // Both function variants copy the same fourteen flags. A new flag has to be
                    // added to both blocks. Note that CheckInquireAccess comes from
                    // checkBoxConsulta, while InquireCardList comes from checkBoxConsultaLista.
                    AddFunction2Data addFunctionData = new AddFunction2Data();
                    addFunctionData.Code = comboBoxCodigoMensagem.Text;
                    addFunctionData.Text = txtTextoMensagem.Text;
                    addFunctionData.ActivateFunction = checkBoxAtivaFuncao.Checked;
                    addFunctionData.CheckInquireAccess = checkBoxConsulta.Checked;
                    addFunctionData.RespectActuation = checkBoxRespeitaAcionamento.Checked;
                    addFunctionData.AllowAccessThroughKeyboard = checkBoxPermiteTeclado.Checked;
                    addFunctionData.StoreBlockedRecords = checkBoxArmazenaRegBloqueados.Checked;
                    addFunctionData.StoreAllowedRecords = checkBoxArmazenaRegLiberados.Checked;
                    addFunctionData.ProtectedFunction = checkBoxFuncaoProtegida.Checked;
                    addFunctionData.CheckVersion = checkBoxVersao.Checked;
                    addFunctionData.CheckMessage = checkBoxMensagem.Checked;
                    addFunctionData.CheckPassword = checkBoxSenha.Checked;
                    addFunctionData.CheckTimeSlot = checkBoxFaixaHoraria.Checked;
                    addFunctionData.InquireCardList = checkBoxConsultaLista.Checked;
                    addFunctionData.CallbackFunction = checkBoxFuncaoRetorno.Checked;
                    addFunctionData.PermanentFunction = checkBoxFuncaoPermanente.Checked;
                    CommunicationProvider.Instance.AddFunction2(_id, _hardwareId, addFunctionData);
                }
                else
                {
                    AddFunctionData addFunctionData = new AddFunctionData();
                    addFunctionData.Code = comboBoxCodigoMensagem.Text;
                    addFunctionData.Text = txtTextoMensagem.Text;
                    addFunctionData.ActivateFunction = checkBoxAtivaFuncao.Checked;
                    addFunctionData.CheckInquireAccess = checkBoxConsulta.Checked;
                    addFunctionData.RespectActuation = checkBoxRespeitaAcionamento.Checked;
                    addFunctionData.AllowAccessThroughKeyboard = checkBoxPermiteTeclado.Checked;
                    addFunctionData.StoreBlockedRecords = checkBoxArmazenaRegBloqueados.Checked;
                    addFunctionData.StoreAllowedRecords = checkBoxArmazenaRegLiberados.Checked;
                    addFunctionData.ProtectedFunction = checkBoxFuncaoProtegida.Checked;
                    addFunctionData.CheckVersion = checkBoxVersao.Checked;
                    addFunctionData.CheckMessage = checkBoxMensagem.Checked;
                    addFunctionData.CheckPassword = checkBoxSenha.Checked;
                    addFunctionData.CheckTimeSlot = checkBoxFaixaHoraria.Checked;
                    addFunctionData.InquireCardList = checkBoxConsultaLista.Checked;
                    addFunctionData.CallbackFunction = checkBoxFuncaoRetorno.Checked;
                    addFunctionData.PermanentFunction = checkBoxFuncaoPermanente.Checked;
                    CommunicationProvider.Instance.AddFunction(_id, _hardwareId, addFunctionData);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it was created. The base form still gets Dispose in
            // every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. Only two events are wired here: CheckedChanged on the
        /// system radio button and Click on the send button. Every function-flag check box starts
        /// checked, the 40-character box starts unchecked, and the text box is limited to 40
        /// characters.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxSetMessagesAndFunctionsConfig = new System.Windows.Forms.GroupBox();
            this.ckbPermitirMsg40Caracteres = new System.Windows.Forms.CheckBox();
            this.checkBoxFuncaoPermanente = new System.Windows.Forms.CheckBox();
            this.checkBoxFuncaoRetorno = new System.Windows.Forms.CheckBox();
            this.checkBoxConsulta = new System.Windows.Forms.CheckBox();
            this.checkBoxFaixaHoraria = new System.Windows.Forms.CheckBox();
            this.checkBoxSenha = new System.Windows.Forms.CheckBox();
            this.checkBoxMensagem = new System.Windows.Forms.CheckBox();
            this.checkBoxVersao = new System.Windows.Forms.CheckBox();
            this.checkBoxFuncaoProtegida = new System.Windows.Forms.CheckBox();
            this.lblParametrosMensagem = new System.Windows.Forms.Label();
            this.comboBoxCodigoMensagem = new System.Windows.Forms.ComboBox();
            this.lblCodigoMensagem = new System.Windows.Forms.Label();
            this.checkBoxArmazenaRegLiberados = new System.Windows.Forms.CheckBox();
            this.checkBoxArmazenaRegBloqueados = new System.Windows.Forms.CheckBox();
            this.checkBoxPermiteTeclado = new System.Windows.Forms.CheckBox();
            this.checkBoxRespeitaAcionamento = new System.Windows.Forms.CheckBox();
            this.checkBoxConsultaLista = new System.Windows.Forms.CheckBox();
            this.checkBoxAtivaFuncao = new System.Windows.Forms.CheckBox();
            this.radioButtonMensagemFuncao = new System.Windows.Forms.RadioButton();
            this.radioButtonMensagemSistema = new System.Windows.Forms.RadioButton();
            this.txtTextoMensagem = new System.Windows.Forms.TextBox();
            this.lblTipoMensagem = new System.Windows.Forms.Label();
            this.lblTextoMensagem = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxSetMessagesAndFunctionsConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetMessagesAndFunctionsConfig
            // 
            this.groupBoxSetMessagesAndFunctionsConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.ckbPermitirMsg40Caracteres);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxFuncaoPermanente);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxFuncaoRetorno);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxConsulta);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxFaixaHoraria);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxSenha);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxVersao);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxFuncaoProtegida);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.lblParametrosMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.comboBoxCodigoMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.lblCodigoMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxArmazenaRegLiberados);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxArmazenaRegBloqueados);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxPermiteTeclado);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxRespeitaAcionamento);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxConsultaLista);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.checkBoxAtivaFuncao);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.radioButtonMensagemFuncao);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.radioButtonMensagemSistema);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.txtTextoMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.lblTipoMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.lblTextoMensagem);
            this.groupBoxSetMessagesAndFunctionsConfig.Controls.Add(this.btnEnviarComando);
            this.groupBoxSetMessagesAndFunctionsConfig.Location = new System.Drawing.Point(42, 39);
            this.groupBoxSetMessagesAndFunctionsConfig.Name = "groupBoxSetMessagesAndFunctionsConfig";
            this.groupBoxSetMessagesAndFunctionsConfig.Size = new System.Drawing.Size(442, 515);
            this.groupBoxSetMessagesAndFunctionsConfig.TabIndex = 1;
            this.groupBoxSetMessagesAndFunctionsConfig.TabStop = false;
            this.groupBoxSetMessagesAndFunctionsConfig.Text = "Comando programa item da lista de mensagens e funções";
            // 
            // ckbPermitirMsg40Caracteres
            // 
            this.ckbPermitirMsg40Caracteres.AutoSize = true;
            this.ckbPermitirMsg40Caracteres.Location = new System.Drawing.Point(240, 207);
            this.ckbPermitirMsg40Caracteres.Name = "ckbPermitirMsg40Caracteres";
            this.ckbPermitirMsg40Caracteres.Size = new System.Drawing.Size(146, 19);
            this.ckbPermitirMsg40Caracteres.TabIndex = 50;
            this.ckbPermitirMsg40Caracteres.Text = "Permitir 40 caracteres";
            this.ckbPermitirMsg40Caracteres.UseVisualStyleBackColor = true;
            // 
            // checkBoxFuncaoPermanente
            // 
            this.checkBoxFuncaoPermanente.AutoSize = true;
            this.checkBoxFuncaoPermanente.Checked = true;
            this.checkBoxFuncaoPermanente.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFuncaoPermanente.Location = new System.Drawing.Point(240, 418);
            this.checkBoxFuncaoPermanente.Name = "checkBoxFuncaoPermanente";
            this.checkBoxFuncaoPermanente.Size = new System.Drawing.Size(137, 19);
            this.checkBoxFuncaoPermanente.TabIndex = 49;
            this.checkBoxFuncaoPermanente.Text = "Função permanente";
            this.checkBoxFuncaoPermanente.UseVisualStyleBackColor = true;
            // 
            // checkBoxFuncaoRetorno
            // 
            this.checkBoxFuncaoRetorno.AutoSize = true;
            this.checkBoxFuncaoRetorno.Checked = true;
            this.checkBoxFuncaoRetorno.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFuncaoRetorno.Location = new System.Drawing.Point(240, 393);
            this.checkBoxFuncaoRetorno.Name = "checkBoxFuncaoRetorno";
            this.checkBoxFuncaoRetorno.Size = new System.Drawing.Size(126, 19);
            this.checkBoxFuncaoRetorno.TabIndex = 48;
            this.checkBoxFuncaoRetorno.Text = "Função de retorno";
            this.checkBoxFuncaoRetorno.UseVisualStyleBackColor = true;
            // 
            // checkBoxConsulta
            // 
            this.checkBoxConsulta.AutoSize = true;
            this.checkBoxConsulta.Checked = true;
            this.checkBoxConsulta.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConsulta.Location = new System.Drawing.Point(240, 368);
            this.checkBoxConsulta.Name = "checkBoxConsulta";
            this.checkBoxConsulta.Size = new System.Drawing.Size(110, 19);
            this.checkBoxConsulta.TabIndex = 47;
            this.checkBoxConsulta.Text = "Checa consulta";
            this.checkBoxConsulta.UseVisualStyleBackColor = true;
            // 
            // checkBoxFaixaHoraria
            // 
            this.checkBoxFaixaHoraria.AutoSize = true;
            this.checkBoxFaixaHoraria.Checked = true;
            this.checkBoxFaixaHoraria.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFaixaHoraria.Location = new System.Drawing.Point(240, 343);
            this.checkBoxFaixaHoraria.Name = "checkBoxFaixaHoraria";
            this.checkBoxFaixaHoraria.Size = new System.Drawing.Size(132, 19);
            this.checkBoxFaixaHoraria.TabIndex = 46;
            this.checkBoxFaixaHoraria.Text = "Checa faixa horária";
            this.checkBoxFaixaHoraria.UseVisualStyleBackColor = true;
            // 
            // checkBoxSenha
            // 
            this.checkBoxSenha.AutoSize = true;
            this.checkBoxSenha.Checked = true;
            this.checkBoxSenha.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSenha.Location = new System.Drawing.Point(240, 318);
            this.checkBoxSenha.Name = "checkBoxSenha";
            this.checkBoxSenha.Size = new System.Drawing.Size(98, 19);
            this.checkBoxSenha.TabIndex = 45;
            this.checkBoxSenha.Text = "Checa senha";
            this.checkBoxSenha.UseVisualStyleBackColor = true;
            // 
            // checkBoxMensagem
            // 
            this.checkBoxMensagem.AutoSize = true;
            this.checkBoxMensagem.Checked = true;
            this.checkBoxMensagem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMensagem.Location = new System.Drawing.Point(240, 293);
            this.checkBoxMensagem.Name = "checkBoxMensagem";
            this.checkBoxMensagem.Size = new System.Drawing.Size(127, 19);
            this.checkBoxMensagem.TabIndex = 44;
            this.checkBoxMensagem.Text = "Checa mensagem";
            this.checkBoxMensagem.UseVisualStyleBackColor = true;
            // 
            // checkBoxVersao
            // 
            this.checkBoxVersao.AutoSize = true;
            this.checkBoxVersao.Checked = true;
            this.checkBoxVersao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxVersao.Location = new System.Drawing.Point(240, 268);
            this.checkBoxVersao.Name = "checkBoxVersao";
            this.checkBoxVersao.Size = new System.Drawing.Size(100, 19);
            this.checkBoxVersao.TabIndex = 43;
            this.checkBoxVersao.Text = "Checa versão";
            this.checkBoxVersao.UseVisualStyleBackColor = true;
            // 
            // checkBoxFuncaoProtegida
            // 
            this.checkBoxFuncaoProtegida.AutoSize = true;
            this.checkBoxFuncaoProtegida.Checked = true;
            this.checkBoxFuncaoProtegida.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFuncaoProtegida.Location = new System.Drawing.Point(30, 418);
            this.checkBoxFuncaoProtegida.Name = "checkBoxFuncaoProtegida";
            this.checkBoxFuncaoProtegida.Size = new System.Drawing.Size(123, 19);
            this.checkBoxFuncaoProtegida.TabIndex = 42;
            this.checkBoxFuncaoProtegida.Text = "Função Protegida";
            this.checkBoxFuncaoProtegida.UseVisualStyleBackColor = true;
            // 
            // lblParametrosMensagem
            // 
            this.lblParametrosMensagem.AutoSize = true;
            this.lblParametrosMensagem.Location = new System.Drawing.Point(27, 248);
            this.lblParametrosMensagem.Name = "lblParametrosMensagem";
            this.lblParametrosMensagem.Size = new System.Drawing.Size(279, 15);
            this.lblParametrosMensagem.TabIndex = 41;
            this.lblParametrosMensagem.Text = "Escolha os parâmetros da mensagem de função :";
            // 
            // comboBoxCodigoMensagem
            // 
            this.comboBoxCodigoMensagem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCodigoMensagem.FormattingEnabled = true;
            this.comboBoxCodigoMensagem.IntegralHeight = false;
            this.comboBoxCodigoMensagem.Location = new System.Drawing.Point(30, 139);
            this.comboBoxCodigoMensagem.Name = "comboBoxCodigoMensagem";
            this.comboBoxCodigoMensagem.Size = new System.Drawing.Size(151, 23);
            this.comboBoxCodigoMensagem.TabIndex = 40;
            // 
            // lblCodigoMensagem
            // 
            this.lblCodigoMensagem.AutoSize = true;
            this.lblCodigoMensagem.Location = new System.Drawing.Point(27, 121);
            this.lblCodigoMensagem.Name = "lblCodigoMensagem";
            this.lblCodigoMensagem.Size = new System.Drawing.Size(190, 15);
            this.lblCodigoMensagem.TabIndex = 39;
            this.lblCodigoMensagem.Text = "Escolha o código da mensagem :";
            // 
            // checkBoxArmazenaRegLiberados
            // 
            this.checkBoxArmazenaRegLiberados.AutoSize = true;
            this.checkBoxArmazenaRegLiberados.Checked = true;
            this.checkBoxArmazenaRegLiberados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxArmazenaRegLiberados.Location = new System.Drawing.Point(30, 393);
            this.checkBoxArmazenaRegLiberados.Name = "checkBoxArmazenaRegLiberados";
            this.checkBoxArmazenaRegLiberados.Size = new System.Drawing.Size(186, 19);
            this.checkBoxArmazenaRegLiberados.TabIndex = 38;
            this.checkBoxArmazenaRegLiberados.Text = "Armazena registros liberados";
            this.checkBoxArmazenaRegLiberados.UseVisualStyleBackColor = true;
            // 
            // checkBoxArmazenaRegBloqueados
            // 
            this.checkBoxArmazenaRegBloqueados.AutoSize = true;
            this.checkBoxArmazenaRegBloqueados.Checked = true;
            this.checkBoxArmazenaRegBloqueados.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxArmazenaRegBloqueados.Location = new System.Drawing.Point(30, 368);
            this.checkBoxArmazenaRegBloqueados.Name = "checkBoxArmazenaRegBloqueados";
            this.checkBoxArmazenaRegBloqueados.Size = new System.Drawing.Size(200, 19);
            this.checkBoxArmazenaRegBloqueados.TabIndex = 37;
            this.checkBoxArmazenaRegBloqueados.Text = "Armazena registros bloqueados";
            this.checkBoxArmazenaRegBloqueados.UseVisualStyleBackColor = true;
            // 
            // checkBoxPermiteTeclado
            // 
            this.checkBoxPermiteTeclado.AutoSize = true;
            this.checkBoxPermiteTeclado.Checked = true;
            this.checkBoxPermiteTeclado.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPermiteTeclado.Location = new System.Drawing.Point(30, 343);
            this.checkBoxPermiteTeclado.Name = "checkBoxPermiteTeclado";
            this.checkBoxPermiteTeclado.Size = new System.Drawing.Size(183, 19);
            this.checkBoxPermiteTeclado.TabIndex = 36;
            this.checkBoxPermiteTeclado.Text = "Permite digitação via teclado";
            this.checkBoxPermiteTeclado.UseVisualStyleBackColor = true;
            // 
            // checkBoxRespeitaAcionamento
            // 
            this.checkBoxRespeitaAcionamento.AutoSize = true;
            this.checkBoxRespeitaAcionamento.Checked = true;
            this.checkBoxRespeitaAcionamento.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRespeitaAcionamento.Location = new System.Drawing.Point(30, 318);
            this.checkBoxRespeitaAcionamento.Name = "checkBoxRespeitaAcionamento";
            this.checkBoxRespeitaAcionamento.Size = new System.Drawing.Size(150, 19);
            this.checkBoxRespeitaAcionamento.TabIndex = 33;
            this.checkBoxRespeitaAcionamento.Text = "Respeita acionamento";
            this.checkBoxRespeitaAcionamento.UseVisualStyleBackColor = true;
            // 
            // checkBoxConsultaLista
            // 
            this.checkBoxConsultaLista.AutoSize = true;
            this.checkBoxConsultaLista.Checked = true;
            this.checkBoxConsultaLista.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxConsultaLista.Location = new System.Drawing.Point(30, 293);
            this.checkBoxConsultaLista.Name = "checkBoxConsultaLista";
            this.checkBoxConsultaLista.Size = new System.Drawing.Size(99, 19);
            this.checkBoxConsultaLista.TabIndex = 32;
            this.checkBoxConsultaLista.Text = "Consulta lista";
            this.checkBoxConsultaLista.UseVisualStyleBackColor = true;
            // 
            // checkBoxAtivaFuncao
            // 
            this.checkBoxAtivaFuncao.AutoSize = true;
            this.checkBoxAtivaFuncao.Checked = true;
            this.checkBoxAtivaFuncao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAtivaFuncao.Location = new System.Drawing.Point(30, 268);
            this.checkBoxAtivaFuncao.Name = "checkBoxAtivaFuncao";
            this.checkBoxAtivaFuncao.Size = new System.Drawing.Size(91, 19);
            this.checkBoxAtivaFuncao.TabIndex = 31;
            this.checkBoxAtivaFuncao.Text = "Ativa função";
            this.checkBoxAtivaFuncao.UseVisualStyleBackColor = true;
            // 
            // radioButtonMensagemFuncao
            // 
            this.radioButtonMensagemFuncao.AutoSize = true;
            this.radioButtonMensagemFuncao.Location = new System.Drawing.Point(30, 82);
            this.radioButtonMensagemFuncao.Name = "radioButtonMensagemFuncao";
            this.radioButtonMensagemFuncao.Size = new System.Drawing.Size(145, 19);
            this.radioButtonMensagemFuncao.TabIndex = 30;
            this.radioButtonMensagemFuncao.Text = "Mensagem de função";
            this.radioButtonMensagemFuncao.UseVisualStyleBackColor = true;
            // 
            // radioButtonMensagemSistema
            // 
            this.radioButtonMensagemSistema.AutoSize = true;
            this.radioButtonMensagemSistema.Location = new System.Drawing.Point(30, 57);
            this.radioButtonMensagemSistema.Name = "radioButtonMensagemSistema";
            this.radioButtonMensagemSistema.Size = new System.Drawing.Size(151, 19);
            this.radioButtonMensagemSistema.TabIndex = 29;
            this.radioButtonMensagemSistema.Text = "Mensagem de sistema";
            this.radioButtonMensagemSistema.UseVisualStyleBackColor = true;
            this.radioButtonMensagemSistema.CheckedChanged += new System.EventHandler(this.radioButtonMensagemSistema_CheckedChanged);
            // 
            // txtTextoMensagem
            // 
            this.txtTextoMensagem.Location = new System.Drawing.Point(30, 205);
            this.txtTextoMensagem.MaxLength = 40;
            this.txtTextoMensagem.Name = "txtTextoMensagem";
            this.txtTextoMensagem.Size = new System.Drawing.Size(151, 21);
            this.txtTextoMensagem.TabIndex = 28;
            // 
            // lblTipoMensagem
            // 
            this.lblTipoMensagem.AutoSize = true;
            this.lblTipoMensagem.Location = new System.Drawing.Point(27, 39);
            this.lblTipoMensagem.Name = "lblTipoMensagem";
            this.lblTipoMensagem.Size = new System.Drawing.Size(173, 15);
            this.lblTipoMensagem.TabIndex = 21;
            this.lblTipoMensagem.Text = "Escolha o tipo da mensagem :";
            // 
            // lblTextoMensagem
            // 
            this.lblTextoMensagem.AutoSize = true;
            this.lblTextoMensagem.Location = new System.Drawing.Point(27, 187);
            this.lblTextoMensagem.Name = "lblTextoMensagem";
            this.lblTextoMensagem.Size = new System.Drawing.Size(120, 15);
            this.lblTextoMensagem.TabIndex = 23;
            this.lblTextoMensagem.Text = "Texto da mensagem";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(312, 469);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormSetMessagesAndFunctionsConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(526, 591);
            this.Controls.Add(this.groupBoxSetMessagesAndFunctionsConfig);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormSetMessagesAndFunctionsConfig";
            this.Text = "Configurar Equipamento";
            this.groupBoxSetMessagesAndFunctionsConfig.ResumeLayout(false);
            this.groupBoxSetMessagesAndFunctionsConfig.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
