/*
 * A Windows Forms dialog that builds a list of FunctionVO entries, each a code and a text, and
 * sends it to one device identified by an id and a hardware id. The constructor binds the grid and
 * the flag checkboxes to one shared BindingSource, so the checkboxes edit the flags of the grid's
 * current row. The user fills the grid from a numeric code range or types rows directly, then
 * sends it. Rows with a blank code or text are dropped, and the 40-character checkbox picks which
 * provider method receives the rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;

namespace ConfigBrivevan
{
    public class FormAddFunctionList : ConfigBrivevan.FormUtil.JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private GroupBox gbLista;
        private Label label1;
        private Label lblCodCartao;
        private Button btnIncluir;
        private TextBox txtCodigoFim;
        private TextBox txtCodigoIni;
        private Button btnCancelar;
        private Button btnEnviarComando;
        private CheckBox checkBoxFuncaoPermanente;
        private CheckBox checkBoxFuncaoRetorno;
        private CheckBox checkBoxConsulta;
        private CheckBox checkBoxFaixaHoraria;
        private CheckBox checkBoxSenha;
        private CheckBox checkBoxMensagem;
        private CheckBox checkBoxVersao;
        private CheckBox checkBoxFuncaoProtegida;
        private Label lblParametrosMensagem;
        private CheckBox checkBoxArmazenaRegLiberados;
        private CheckBox checkBoxArmazenaRegBloqueados;
        private CheckBox checkBoxPermiteTeclado;
        private CheckBox checkBoxRespeitaAcionamento;
        private CheckBox checkBoxConsultaLista;
        private CheckBox checkBoxAtivaFuncao;
        private DataGridView dgvFuncao;
        private CheckBox ckbPermitirMsg40Caracteres;
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn Texto;
        /// <summary>
        /// Shared by the grid and every flag checkbox; its current position follows the selected
        /// grid row, so a checkbox change applies only to that FunctionVO.
        /// </summary>
        private BindingSource _source = new BindingSource();
        private IContainer components = null;
        
        public FormAddFunctionList(int id, int hardwareId)
        {
            InitializeComponent();

            _id = id;
            _hardwareId = hardwareId;
            BindingList<FunctionVO> listaFuncao = new BindingList<FunctionVO>();
            _source.DataSource = listaFuncao;
            // Turned off so only the designer's Codigo and Texto columns, bound to Code and Text,
            // appear; the flag properties are edited through the checkboxes instead.
            dgvFuncao.AutoGenerateColumns = false;
            dgvFuncao.DataSource = _source;

            checkBoxAtivaFuncao.DataBindings.Add("Checked", _source, "ActivateFunction");
            checkBoxConsultaLista.DataBindings.Add("Checked", _source, "InquireCardList");
            checkBoxRespeitaAcionamento.DataBindings.Add("Checked", _source, "RespectActuation");
            checkBoxPermiteTeclado.DataBindings.Add("Checked", _source, "AllowAccessThroughKeyboard");
            checkBoxArmazenaRegBloqueados.DataBindings.Add("Checked", _source, "StoreBlockedRecords");
            checkBoxArmazenaRegLiberados.DataBindings.Add("Checked", _source, "StoreAllowedRecords");
            checkBoxFuncaoProtegida.DataBindings.Add("Checked", _source, "ProtectedFunction");
            checkBoxVersao.DataBindings.Add("Checked", _source, "CheckVersion");
            checkBoxMensagem.DataBindings.Add("Checked", _source, "CheckMessage");
            checkBoxSenha.DataBindings.Add("Checked", _source, "CheckPassword");
            checkBoxFaixaHoraria.DataBindings.Add("Checked", _source, "CheckTimeSlot");
            checkBoxConsulta.DataBindings.Add("Checked", _source, "CheckInquireAccess");
            checkBoxFuncaoRetorno.DataBindings.Add("Checked", _source, "CallbackFunction");
            checkBoxFuncaoPermanente.DataBindings.Add("Checked", _source, "PermanentFunction");
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Keeps only rows with both fields filled, e.g. a row with Code "5" and an empty Text
            // is not sent.
            List<FunctionVO> lstNew = ((_source.List as IList<FunctionVO>).Where(p => !string.IsNullOrWhiteSpace(p.Code) && !string.IsNullOrWhiteSpace(p.Text))).ToList();

            // Both calls take the same id, hardware id and filtered list; only the checkbox
            // decides which one runs.
            if (ckbPermitirMsg40Caracteres.Checked)
                CommunicationProvider.Instance.AddFunction2List(_id, _hardwareId, lstNew);
            else
                CommunicationProvider.Instance.AddFunctionList(_id, _hardwareId, lstNew);
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Uses the same id pair as the send, so it targets the device this form was opened
            // for.
            CommunicationProvider.Instance.CancelList(_id, _hardwareId);
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            int codFim = 0;
            int codIni = 0;
            // Both text boxes allow two characters, and TryParse also accepts a sign, so "-9"
            // parses as -9.
            if (!int.TryParse(txtCodigoIni.Text, out codIni))
            {
                MessageBox.Show("Código inicial inválido");
                return;
            }
            if (!int.TryParse(txtCodigoFim.Text, out codFim))
            {
                MessageBox.Show("Código final inválido");
                return;
            }
            // Equal values pass, giving a single row; start 3 and end 5 give rows "3", "4" and "5"
            // with texts "funcao3" to "funcao5".
            if (codIni > codFim)
            {
                MessageBox.Show("O código final deve ser maior que o inicial");
                return;
            }


            FunctionVO funcao = null;
            // Clearing first means each click replaces every earlier row, including typed texts
            // and flag edits.
            _source.List.Clear();
            for (int i = codIni; i <= codFim; i++)
            {
                funcao = new FunctionVO();
                funcao.Code = i.ToString();
                funcao.Text = "funcao" + i.ToString();
                _source.List.Add(funcao);
            }      
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components is never assigned in this class, so this branch does not run and only
                // base disposal happens.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every flag checkbox starts checked, the code column accepts two characters to match the
        /// range boxes, and the text column accepts 40.
        /// </summary>
        private void InitializeComponent()
        {
            gbLista = new GroupBox();
            checkBoxFuncaoPermanente = new CheckBox();
            checkBoxFuncaoRetorno = new CheckBox();
            checkBoxConsulta = new CheckBox();
            checkBoxFaixaHoraria = new CheckBox();
            checkBoxSenha = new CheckBox();
            checkBoxMensagem = new CheckBox();
            checkBoxVersao = new CheckBox();
            checkBoxFuncaoProtegida = new CheckBox();
            lblParametrosMensagem = new Label();
            checkBoxArmazenaRegLiberados = new CheckBox();
            checkBoxArmazenaRegBloqueados = new CheckBox();
            checkBoxPermiteTeclado = new CheckBox();
            checkBoxRespeitaAcionamento = new CheckBox();
            checkBoxConsultaLista = new CheckBox();
            checkBoxAtivaFuncao = new CheckBox();
            label1 = new Label();
            lblCodCartao = new Label();
            btnIncluir = new Button();
            txtCodigoFim = new TextBox();
            txtCodigoIni = new TextBox();
            dgvFuncao = new DataGridView();
            btnCancelar = new Button();
            btnEnviarComando = new Button();
            ckbPermitirMsg40Caracteres = new CheckBox();
            Codigo = new DataGridViewTextBoxColumn();
            Texto = new DataGridViewTextBoxColumn();
            gbLista.SuspendLayout();
            ((ISupportInitialize)dgvFuncao).BeginInit();
            this.SuspendLayout();
            // 
            // gbLista
            // 
            gbLista.BackColor = Color.WhiteSmoke;
            gbLista.Controls.Add(ckbPermitirMsg40Caracteres);
            gbLista.Controls.Add(checkBoxFuncaoPermanente);
            gbLista.Controls.Add(checkBoxFuncaoRetorno);
            gbLista.Controls.Add(checkBoxConsulta);
            gbLista.Controls.Add(checkBoxFaixaHoraria);
            gbLista.Controls.Add(checkBoxSenha);
            gbLista.Controls.Add(checkBoxMensagem);
            gbLista.Controls.Add(checkBoxVersao);
            gbLista.Controls.Add(checkBoxFuncaoProtegida);
            gbLista.Controls.Add(lblParametrosMensagem);
            gbLista.Controls.Add(checkBoxArmazenaRegLiberados);
            gbLista.Controls.Add(checkBoxArmazenaRegBloqueados);
            gbLista.Controls.Add(checkBoxPermiteTeclado);
            gbLista.Controls.Add(checkBoxRespeitaAcionamento);
            gbLista.Controls.Add(checkBoxConsultaLista);
            gbLista.Controls.Add(checkBoxAtivaFuncao);
            gbLista.Controls.Add(label1);
            gbLista.Controls.Add(lblCodCartao);
            gbLista.Controls.Add(btnIncluir);
            gbLista.Controls.Add(txtCodigoFim);
            gbLista.Controls.Add(txtCodigoIni);
            gbLista.Controls.Add(dgvFuncao);
            gbLista.Controls.Add(btnCancelar);
            gbLista.Controls.Add(btnEnviarComando);
            gbLista.Location = new Point(12, 12);
            gbLista.Name = "gbLista";
            gbLista.Size = new Size(483, 567);
            gbLista.TabIndex = 3;
            gbLista.TabStop = false;
            gbLista.Text = "Comando incluir lista de funções";
            // 
            // checkBoxFuncaoPermanente
            // 
            checkBoxFuncaoPermanente.AutoSize = true;
            checkBoxFuncaoPermanente.Checked = true;
            checkBoxFuncaoPermanente.CheckState = CheckState.Checked;
            checkBoxFuncaoPermanente.Location = new Point(225, 473);
            checkBoxFuncaoPermanente.Name = "checkBoxFuncaoPermanente";
            checkBoxFuncaoPermanente.Size = new Size(121, 17);
            checkBoxFuncaoPermanente.TabIndex = 65;
            checkBoxFuncaoPermanente.Text = "Função permanente";
            checkBoxFuncaoPermanente.UseVisualStyleBackColor = true;
            // 
            // checkBoxFuncaoRetorno
            // 
            checkBoxFuncaoRetorno.AutoSize = true;
            checkBoxFuncaoRetorno.Checked = true;
            checkBoxFuncaoRetorno.CheckState = CheckState.Checked;
            checkBoxFuncaoRetorno.Location = new Point(225, 448);
            checkBoxFuncaoRetorno.Name = "checkBoxFuncaoRetorno";
            checkBoxFuncaoRetorno.Size = new Size(113, 17);
            checkBoxFuncaoRetorno.TabIndex = 64;
            checkBoxFuncaoRetorno.Text = "Função de retorno";
            checkBoxFuncaoRetorno.UseVisualStyleBackColor = true;
            // 
            // checkBoxConsulta
            // 
            checkBoxConsulta.AutoSize = true;
            checkBoxConsulta.Checked = true;
            checkBoxConsulta.CheckState = CheckState.Checked;
            checkBoxConsulta.Location = new Point(225, 423);
            checkBoxConsulta.Name = "checkBoxConsulta";
            checkBoxConsulta.Size = new Size(100, 17);
            checkBoxConsulta.TabIndex = 63;
            checkBoxConsulta.Text = "Checa consulta";
            checkBoxConsulta.UseVisualStyleBackColor = true;
            // 
            // checkBoxFaixaHoraria
            // 
            checkBoxFaixaHoraria.AutoSize = true;
            checkBoxFaixaHoraria.Checked = true;
            checkBoxFaixaHoraria.CheckState = CheckState.Checked;
            checkBoxFaixaHoraria.Location = new Point(225, 398);
            checkBoxFaixaHoraria.Name = "checkBoxFaixaHoraria";
            checkBoxFaixaHoraria.Size = new Size(117, 17);
            checkBoxFaixaHoraria.TabIndex = 62;
            checkBoxFaixaHoraria.Text = "Checa faixa horária";
            checkBoxFaixaHoraria.UseVisualStyleBackColor = true;
            // 
            // checkBoxSenha
            // 
            checkBoxSenha.AutoSize = true;
            checkBoxSenha.Checked = true;
            checkBoxSenha.CheckState = CheckState.Checked;
            checkBoxSenha.Location = new Point(225, 373);
            checkBoxSenha.Name = "checkBoxSenha";
            checkBoxSenha.Size = new Size(89, 17);
            checkBoxSenha.TabIndex = 61;
            checkBoxSenha.Text = "Checa senha";
            checkBoxSenha.UseVisualStyleBackColor = true;
            // 
            // checkBoxMensagem
            // 
            checkBoxMensagem.AutoSize = true;
            checkBoxMensagem.Checked = true;
            checkBoxMensagem.CheckState = CheckState.Checked;
            checkBoxMensagem.Location = new Point(225, 348);
            checkBoxMensagem.Name = "checkBoxMensagem";
            checkBoxMensagem.Size = new Size(111, 17);
            checkBoxMensagem.TabIndex = 60;
            checkBoxMensagem.Text = "Checa mensagem";
            checkBoxMensagem.UseVisualStyleBackColor = true;
            // 
            // checkBoxVersao
            // 
            checkBoxVersao.AutoSize = true;
            checkBoxVersao.Checked = true;
            checkBoxVersao.CheckState = CheckState.Checked;
            checkBoxVersao.Location = new Point(225, 323);
            checkBoxVersao.Name = "checkBoxVersao";
            checkBoxVersao.Size = new Size(92, 17);
            checkBoxVersao.TabIndex = 59;
            checkBoxVersao.Text = "Checa versão";
            checkBoxVersao.UseVisualStyleBackColor = true;
            // 
            // checkBoxFuncaoProtegida
            // 
            checkBoxFuncaoProtegida.AutoSize = true;
            checkBoxFuncaoProtegida.Checked = true;
            checkBoxFuncaoProtegida.CheckState = CheckState.Checked;
            checkBoxFuncaoProtegida.Location = new Point(15, 473);
            checkBoxFuncaoProtegida.Name = "checkBoxFuncaoProtegida";
            checkBoxFuncaoProtegida.Size = new Size(110, 17);
            checkBoxFuncaoProtegida.TabIndex = 58;
            checkBoxFuncaoProtegida.Text = "Função Protegida";
            checkBoxFuncaoProtegida.UseVisualStyleBackColor = true;
            // 
            // lblParametrosMensagem
            // 
            lblParametrosMensagem.AutoSize = true;
            lblParametrosMensagem.Location = new Point(12, 303);
            lblParametrosMensagem.Name = "lblParametrosMensagem";
            lblParametrosMensagem.Size = new Size(240, 13);
            lblParametrosMensagem.TabIndex = 57;
            lblParametrosMensagem.Text = "Escolha os parâmetros da mensagem de função :";
            // 
            // checkBoxArmazenaRegLiberados
            // 
            checkBoxArmazenaRegLiberados.AutoSize = true;
            checkBoxArmazenaRegLiberados.Checked = true;
            checkBoxArmazenaRegLiberados.CheckState = CheckState.Checked;
            checkBoxArmazenaRegLiberados.Location = new Point(15, 448);
            checkBoxArmazenaRegLiberados.Name = "checkBoxArmazenaRegLiberados";
            checkBoxArmazenaRegLiberados.Size = new Size(160, 17);
            checkBoxArmazenaRegLiberados.TabIndex = 56;
            checkBoxArmazenaRegLiberados.Text = "Armazena registros liberados";
            checkBoxArmazenaRegLiberados.UseVisualStyleBackColor = true;
            // 
            // checkBoxArmazenaRegBloqueados
            // 
            checkBoxArmazenaRegBloqueados.AutoSize = true;
            checkBoxArmazenaRegBloqueados.Checked = true;
            checkBoxArmazenaRegBloqueados.CheckState = CheckState.Checked;
            checkBoxArmazenaRegBloqueados.Location = new Point(15, 423);
            checkBoxArmazenaRegBloqueados.Name = "checkBoxArmazenaRegBloqueados";
            checkBoxArmazenaRegBloqueados.Size = new Size(173, 17);
            checkBoxArmazenaRegBloqueados.TabIndex = 55;
            checkBoxArmazenaRegBloqueados.Text = "Armazena registros bloqueados";
            checkBoxArmazenaRegBloqueados.UseVisualStyleBackColor = true;
            // 
            // checkBoxPermiteTeclado
            // 
            checkBoxPermiteTeclado.AutoSize = true;
            checkBoxPermiteTeclado.Checked = true;
            checkBoxPermiteTeclado.CheckState = CheckState.Checked;
            checkBoxPermiteTeclado.Location = new Point(15, 398);
            checkBoxPermiteTeclado.Name = "checkBoxPermiteTeclado";
            checkBoxPermiteTeclado.Size = new Size(162, 17);
            checkBoxPermiteTeclado.TabIndex = 54;
            checkBoxPermiteTeclado.Text = "Permite digitação via teclado";
            checkBoxPermiteTeclado.UseVisualStyleBackColor = true;
            // 
            // checkBoxRespeitaAcionamento
            // 
            checkBoxRespeitaAcionamento.AutoSize = true;
            checkBoxRespeitaAcionamento.Checked = true;
            checkBoxRespeitaAcionamento.CheckState = CheckState.Checked;
            checkBoxRespeitaAcionamento.Location = new Point(15, 373);
            checkBoxRespeitaAcionamento.Name = "checkBoxRespeitaAcionamento";
            checkBoxRespeitaAcionamento.Size = new Size(132, 17);
            checkBoxRespeitaAcionamento.TabIndex = 52;
            checkBoxRespeitaAcionamento.Text = "Respeita acionamento";
            checkBoxRespeitaAcionamento.UseVisualStyleBackColor = true;
            // 
            // checkBoxConsultaLista
            // 
            checkBoxConsultaLista.AutoSize = true;
            checkBoxConsultaLista.Checked = true;
            checkBoxConsultaLista.CheckState = CheckState.Checked;
            checkBoxConsultaLista.Location = new Point(15, 348);
            checkBoxConsultaLista.Name = "checkBoxConsultaLista";
            checkBoxConsultaLista.Size = new Size(88, 17);
            checkBoxConsultaLista.TabIndex = 51;
            checkBoxConsultaLista.Text = "Consulta lista";
            checkBoxConsultaLista.UseVisualStyleBackColor = true;
            // 
            // checkBoxAtivaFuncao
            // 
            checkBoxAtivaFuncao.AutoSize = true;
            checkBoxAtivaFuncao.Checked = true;
            checkBoxAtivaFuncao.CheckState = CheckState.Checked;
            checkBoxAtivaFuncao.Location = new Point(15, 323);
            checkBoxAtivaFuncao.Name = "checkBoxAtivaFuncao";
            checkBoxAtivaFuncao.Size = new Size(86, 17);
            checkBoxAtivaFuncao.TabIndex = 50;
            checkBoxAtivaFuncao.Text = "Ativa função";
            checkBoxAtivaFuncao.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(124, 43);
            label1.Name = "label1";
            label1.Size = new Size(10, 13);
            label1.TabIndex = 35;
            label1.Text = "-";
            // 
            // lblCodCartao
            // 
            lblCodCartao.AutoSize = true;
            lblCodCartao.Location = new Point(12, 25);
            lblCodCartao.Name = "lblCodCartao";
            lblCodCartao.Size = new Size(45, 13);
            lblCodCartao.TabIndex = 34;
            lblCodCartao.Text = "Códigos";
            // 
            // btnIncluir
            // 
            btnIncluir.Location = new Point(363, 37);
            btnIncluir.Name = "btnIncluir";
            btnIncluir.Size = new Size(104, 23);
            btnIncluir.TabIndex = 33;
            btnIncluir.Text = "Incluir códigos";
            btnIncluir.UseVisualStyleBackColor = true;
            btnIncluir.Click += new EventHandler(btnIncluir_Click);
            // 
            // txtCodigoFim
            // 
            txtCodigoFim.Location = new Point(146, 40);
            txtCodigoFim.MaxLength = 2;
            txtCodigoFim.Name = "txtCodigoFim";
            txtCodigoFim.Size = new Size(100, 20);
            txtCodigoFim.TabIndex = 32;
            // 
            // txtCodigoIni
            // 
            txtCodigoIni.Location = new Point(14, 40);
            txtCodigoIni.MaxLength = 2;
            txtCodigoIni.Name = "txtCodigoIni";
            txtCodigoIni.Size = new Size(100, 20);
            txtCodigoIni.TabIndex = 31;
            // 
            // dgvFuncao
            // 
            dgvFuncao.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFuncao.Columns.AddRange(new DataGridViewColumn[] { Codigo, Texto });
            dgvFuncao.Location = new Point(14, 80);
            dgvFuncao.Name = "dgvFuncao";
            dgvFuncao.Size = new Size(453, 193);
            dgvFuncao.TabIndex = 30;
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new Point(249, 527);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(104, 25);
            btnCancelar.TabIndex = 29;
            btnCancelar.Text = "Cancelar comando";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += new EventHandler(btnCancelar_Click);
            // 
            // btnEnviarComando
            // 
            btnEnviarComando.Location = new Point(363, 527);
            btnEnviarComando.Name = "btnEnviarComando";
            btnEnviarComando.Size = new Size(104, 25);
            btnEnviarComando.TabIndex = 25;
            btnEnviarComando.Text = "Enviar comando";
            btnEnviarComando.UseVisualStyleBackColor = true;
            btnEnviarComando.Click += new EventHandler(btnEnviarComando_Click);
            // 
            // ckbPermitirMsg40Caracteres
            // 
            ckbPermitirMsg40Caracteres.AutoSize = true;
            ckbPermitirMsg40Caracteres.Location = new Point(339, 279);
            ckbPermitirMsg40Caracteres.Name = "ckbPermitirMsg40Caracteres";
            ckbPermitirMsg40Caracteres.Size = new Size(128, 17);
            ckbPermitirMsg40Caracteres.TabIndex = 66;
            ckbPermitirMsg40Caracteres.Text = "Permitir 40 caracteres";
            ckbPermitirMsg40Caracteres.UseVisualStyleBackColor = true;
            // 
            // Codigo
            // 
            Codigo.DataPropertyName = "Code";
            Codigo.HeaderText = "Código";
            Codigo.MaxInputLength = 2;
            Codigo.Name = "Codigo";
            // 
            // Texto
            // 
            Texto.DataPropertyName = "Text";
            Texto.HeaderText = "Texto";
            Texto.MaxInputLength = 40;
            Texto.Name = "Texto";
            // 
            // FormAddFunctionList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(507, 591);
            this.Controls.Add(gbLista);
            this.Name = "FormAddFunctionList";
            this.Text = "Configurar Equipamento";
            gbLista.ResumeLayout(false);
            gbLista.PerformLayout();
            ((ISupportInitialize)dgvFuncao).EndInit();
            this.ResumeLayout(false);
        }
    }
}
