/*
 * Edits a grid of credential codes, passwords and optional validity dates, then sends it to one
 * device through CommunicationProvider as an add, extended add or remove list, using the id and
 * hardware id passed to the constructor. Rows can be typed in or generated from a numeric code
 * range. One shared DateTimePicker is moved over whichever validity cell is clicked and writes its
 * text back into that cell. The send handler parses those strings back into dates, and the radio
 * buttons' Tag values, set in the constructor, choose the operation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;


using ConfigBrivevan.FormUtil;

namespace ConfigBrivevan
{
    public class FormAddCredentialList : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private string _type;
        /// <summary>
        /// Display rectangle of the last clicked validity cell, used to size and place _dtpAux over
        /// it.
        /// </summary>
        private Rectangle _rectangle;
        /// <summary>
        /// One picker serves every validity cell; it is a child of the grid, so its Location is in
        /// grid coordinates.
        /// </summary>
        private DateTimePicker _dtpAux = new DateTimePicker();

        private GroupBox gbCredential;
        private Button btnEnviarComando;
        private Button btnCancelar;
        private DataGridView dgvCredential;
        private Button btnIncluir;
        private TextBox txtCodigoFim;
        private TextBox txtCodigoIni;
        private Label lblCodCartao;
        private Label label1;
        private GroupBox gbOperacao;
        private RadioButton rbExclusao;
        private RadioButton rbInclusao;

        public FormAddCredentialList(int id, int hardwareId, string type)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
            _type = type;
            // These bool Tags replace the empty strings set in InitializeComponent;
            // btnEnviarComando_Click casts the checked button's Tag to bool, so this must run
            // after InitializeComponent.
            rbInclusao.Tag = true;
            rbExclusao.Tag = false;
            dgvCredential.Controls.Add(_dtpAux);
            _dtpAux.Visible = false;
            _dtpAux.Format = DateTimePickerFormat.Custom;
            _dtpAux.CalendarMonthBackground = SystemColors.Info;
            _dtpAux.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            _dtpAux.TextChanged += _dtpAux_TextChange;
            // Columns 2 and 3 are dtValidaDe and dtValidaAte, in the order InitializeComponent
            // adds them.
            dgvCredential.Columns[2].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            dgvCredential.Columns[3].DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
            // The validity checkbox, and with it the date columns and the extended add, is offered
            // only when type equals the REP name.
            if (type != ProtocolTypeEnum.REP.ToString())
                chkInformarValidade.Visible = false;
        }

        private void _dtpAux_TextChange(object sender, EventArgs e)
        {
            // Stores the picker's formatted text, not a DateTime, in the clicked cell; that is why
            // the send handler reads these cells as strings and parses them.
            dgvCredential.CurrentCell.Value = _dtpAux.Text.ToString();
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            List<CredentialVO> CreditList = new List<CredentialVO>();
            string cod = string.Empty;
            string pwd = string.Empty;
            bool addcommand = false;

            // Rows with a blank code or password are skipped, including an untouched new row whose
            // cells are null.
            for (int i = 0; i < dgvCredential.Rows.Count; i++)
            {
                cod = dgvCredential.Rows[i].Cells["Codigo"].Value as string;
                pwd = dgvCredential.Rows[i].Cells["Senha"].Value as string;

                if(!string.IsNullOrWhiteSpace(cod) && !string.IsNullOrWhiteSpace(pwd))
                {
                    DateTime? dtBegin = null;
                    DateTime? dtEnd = null;
                    DateTime valDateTime;

                    string sdtBegin = dgvCredential.Rows[i].Cells["dtValidaDe"].Value as string;
                    string sdtEnd = dgvCredential.Rows[i].Cells["dtValidaAte"].Value as string;

                    // An empty or unparseable validity cell leaves the date null;
                    // DateTime.TryParse uses the current culture, not the picker's custom format
                    // string.
                    if (!string.IsNullOrEmpty(sdtBegin))
                    {
                        if (DateTime.TryParse(sdtBegin, out valDateTime))
                        {
                            dtBegin = valDateTime;
                        }
                    }
                    if (!string.IsNullOrEmpty(sdtEnd))
                    {
                        if (DateTime.TryParse(sdtEnd, out valDateTime))
                        {
                            dtEnd = valDateTime;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(cod) && !string.IsNullOrWhiteSpace(pwd))
                    {
                        CredentialVO credentialVO = new CredentialVO();
                        credentialVO.Code = cod;
                        credentialVO.Password = pwd;
                        credentialVO.DateTimeValidBegin = dtBegin;
                        credentialVO.DateTimeValidEnd = dtEnd;
                        CreditList.Add(credentialVO);
                    }
                }
            }
            
            // Exactly one radio button in the group is checked, and its Tag (true for inclusion,
            // false for exclusion) picks the operation.
            addcommand = (bool)gbOperacao.Controls.OfType<RadioButton>().Single(p => p.Checked).Tag;

            if (addcommand)
            {
                // With validity enabled, the extended call carries the dates; the plain add and
                // the remove receive the same list objects.
                if (chkInformarValidade.Checked)
                {
                    CommunicationProvider.Instance.AddCredentialExtendedList(_id, _hardwareId, CreditList);
                }
                else
                {
                    CommunicationProvider.Instance.AddCredentialList(_id, _hardwareId, CreditList);
                }
            }
            else
            {
                CommunicationProvider.Instance.RemoveCredentialList(_id, _hardwareId, CreditList);
            }
        }

        private void btnCancelar_Click(object sender, EventArgs e)
        {
            // Asks the provider to cancel the list command for this same device.
            CommunicationProvider.Instance.CancelList(_id, _hardwareId);
        }

        private void btnIncluir_Click(object sender, EventArgs e)
        {
            int codigoini;
            int codigofin;

            // The box accepts 16 characters, but values above int.MaxValue fail to parse and show
            // the invalid-code message.
            if (!int.TryParse(txtCodigoIni.Text, out codigoini))
            {
                MessageBox.Show("Código inicial inválido");
                return;
            }

            if (!int.TryParse(txtCodigoFim.Text, out codigofin))
            {
                MessageBox.Show("Código final inválido");
                return;
            }
            if (codigoini > codigofin)
            {
                MessageBox.Show("O código final deve ser maior que o inicial");
                return;
            }

            // Adds one row per code with both ends inclusive, each with password 123456 and empty
            // dates; for example, 5 and 7 add rows 5, 6 and 7.
            for (int i = codigoini; i <= codigofin; i++)
            {
                dgvCredential.Rows.Add(
                i.ToString(),
                "123456");
            }
                

        }

        private void chkInformarValidade_CheckedChanged(object sender, EventArgs e)
        {
            // Hiding the columns keeps their cell values; the picker is hidden so it does not stay
            // over a hidden column.
            dgvCredential.Columns[2].Visible = chkInformarValidade.Checked;
            dgvCredential.Columns[3].Visible = chkInformarValidade.Checked;
            if(!chkInformarValidade.Checked)
            {
                _dtpAux.Visible = false;
            }
        }

        private void dgvCredential_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row and is ignored, so a header click leaves the picker as
            // it was.
            if ((e.RowIndex > -1))
            {
                switch (dgvCredential.Columns[e.ColumnIndex].Name)
                {
                    case ("dtValidaDe"):
                    case ("dtValidaAte"):
                        // The true argument clips the rectangle to the visible part of the cell.
                        _rectangle = dgvCredential.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                        _dtpAux.Size = new Size(_rectangle.Width, _rectangle.Height);
                        _dtpAux.Location = new Point(_rectangle.X, _rectangle.Y);
                        _dtpAux.Visible = true;
                        break;
                    default:
                        _dtpAux.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// The picker was placed using the old layout, so any column resize or scroll hides it
        /// instead of leaving it over the wrong cell.
        /// </summary>
        private void dgvCredential_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            _dtpAux.Visible = false;
        }

        private void dgvCredential_Scroll(object sender, ScrollEventArgs e)
        {
            _dtpAux.Visible = false;
        }

        /// <summary>
        /// Builds the controls; the column names set here are the keys the handlers use in
        /// Cells[...] and Columns[...], and Senha accepts at most 6 characters.
        /// </summary>
        private void InitializeComponent()
        {
            gbCredential = new GroupBox();
            btnCancelar = new Button();
            btnEnviarComando = new Button();
            dgvCredential = new DataGridView();
            Codigo = new DataGridViewTextBoxColumn();
            Senha = new DataGridViewTextBoxColumn();
            dtValidaDe = new DataGridViewTextBoxColumn();
            dtValidaAte = new DataGridViewTextBoxColumn();
            txtCodigoFim = new TextBox();
            txtCodigoIni = new TextBox();
            lblCodCartao = new Label();
            label1 = new Label();
            btnIncluir = new Button();
            gbOperacao = new GroupBox();
            rbExclusao = new RadioButton();
            rbInclusao = new RadioButton();
            chkInformarValidade = new CheckBox();
            gbCredential.SuspendLayout();
            gbOperacao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvCredential).BeginInit();
            SuspendLayout();
            // 
            // gbCredential
            // 
            gbCredential.BackColor = Color.WhiteSmoke;
            gbCredential.Controls.Add(chkInformarValidade);
            gbCredential.Controls.Add(gbOperacao);
            gbCredential.Controls.Add(label1);
            gbCredential.Controls.Add(lblCodCartao);
            gbCredential.Controls.Add(btnIncluir);
            gbCredential.Controls.Add(txtCodigoFim);
            gbCredential.Controls.Add(txtCodigoIni);
            gbCredential.Controls.Add(dgvCredential);
            gbCredential.Controls.Add(btnCancelar);
            gbCredential.Controls.Add(btnEnviarComando);
            gbCredential.Location = new Point(12, 12);
            gbCredential.Name = "gbCredential";
            gbCredential.Size = new Size(483, 405);
            gbCredential.TabIndex = 1;
            gbCredential.TabStop = false;
            gbCredential.Text = "Comando incluir lista de credenciais";
            // 
            // btnCancelar
            // 
            btnCancelar.Location = new Point(249, 357);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new Size(104, 25);
            btnCancelar.TabIndex = 29;
            btnCancelar.Text = "Cancelar comando";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            // 
            // btnEnviarComando
            // 
            btnEnviarComando.Location = new Point(363, 357);
            btnEnviarComando.Name = "btnEnviarComando";
            btnEnviarComando.Size = new Size(104, 25);
            btnEnviarComando.TabIndex = 25;
            btnEnviarComando.Text = "Enviar comando";
            btnEnviarComando.UseVisualStyleBackColor = true;
            btnEnviarComando.Click += btnEnviarComando_Click;
            // 
            // dgvCredential
            // 
            dgvCredential.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCredential.Columns.AddRange(new DataGridViewColumn[] { Codigo, Senha, dtValidaDe, dtValidaAte });
            dgvCredential.Location = new Point(14, 70);
            dgvCredential.Name = "dgvCredential";
            dgvCredential.Size = new Size(453, 267);
            dgvCredential.TabIndex = 30;
            dgvCredential.CellClick += dgvCredential_CellClick;
            dgvCredential.ColumnWidthChanged += dgvCredential_ColumnWidthChanged;
            dgvCredential.Scroll += dgvCredential_Scroll;
            // 
            // Codigo
            // 
            
            Codigo.HeaderText = @"Código";
            Codigo.MaxInputLength = 16;
            Codigo.Name = "Codigo";
            
            // 
            // Senha
            // 
            Senha.HeaderText = @"Senha";
            Senha.MaxInputLength = 6;
            Senha.Name = "Senha";
            // 
            // dtValidaDe
            // 
            dtValidaDe.HeaderText = @"Válida de";
            dtValidaDe.Name = "dtValidaDe";
            dtValidaDe.Visible = false;
            dtValidaDe.Width = 150;
            // 
            // dtValidaAte
            // 
            dtValidaAte.HeaderText = @"Válida até";
            dtValidaAte.Name = "dtValidaAte";
            dtValidaAte.Visible = false;
            dtValidaAte.Width = 150;
            // 
            // txtCodigoFim
            // 
            txtCodigoFim.Location = new Point(142, 40);
            txtCodigoFim.MaxLength = 16;
            txtCodigoFim.Name = "txtCodigoFim";
            txtCodigoFim.Size = new Size(100, 20);
            txtCodigoFim.TabIndex = 32;
            // 
            // txtCodigoIni
            // 
            txtCodigoIni.Location = new Point(14, 40);
            txtCodigoIni.MaxLength = 16;
            txtCodigoIni.Name = "txtCodigoIni";
            txtCodigoIni.Size = new Size(100, 20);
            txtCodigoIni.TabIndex = 31;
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
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(124, 43);
            label1.Name = "label1";
            label1.Size = new Size(10, 13);
            label1.TabIndex = 35;
            label1.Text = "-";
            // 
            // btnIncluir
            // 
            btnIncluir.Location = new Point(363, 37);
            btnIncluir.Name = "btnIncluir";
            btnIncluir.Size = new Size(104, 23);
            btnIncluir.TabIndex = 33;
            btnIncluir.Text = "Incluir códigos";
            btnIncluir.UseVisualStyleBackColor = true;
            btnIncluir.Click += btnIncluir_Click;
            // 
            // gbOperacao
            // 
            gbOperacao.Controls.Add(rbExclusao);
            gbOperacao.Controls.Add(rbInclusao);
            gbOperacao.Location = new Point(15, 344);
            gbOperacao.Name = "gbOperacao";
            gbOperacao.Size = new Size(200, 49);
            gbOperacao.TabIndex = 36;
            gbOperacao.TabStop = false;
            gbOperacao.Text = "Operação:";
            // 
            // rbExclusao
            // 
            rbExclusao.AutoSize = true;
            rbExclusao.Location = new Point(113, 21);
            rbExclusao.Name = "rbExclusao";
            rbExclusao.Size = new Size(68, 17);
            rbExclusao.TabIndex = 12;
            rbExclusao.Tag = "";
            rbExclusao.Text = "Exclusão";
            rbExclusao.UseVisualStyleBackColor = true;
            // 
            // rbInclusao
            // 
            rbInclusao.AutoSize = true;
            rbInclusao.Checked = true;
            rbInclusao.Location = new Point(14, 21);
            rbInclusao.Name = "rbInclusao";
            rbInclusao.Size = new Size(65, 17);
            rbInclusao.TabIndex = 11;
            rbInclusao.TabStop = true;
            rbInclusao.Tag = "";
            rbInclusao.Text = "Inclusão";
            rbInclusao.UseVisualStyleBackColor = true;
            // 
            // chkInformarValidade
            // 
            chkInformarValidade.AutoSize = true;
            chkInformarValidade.Location = new Point(246, 42);
            chkInformarValidade.Name = "chkInformarValidade";
            chkInformarValidade.Size = new Size(113, 17);
            chkInformarValidade.TabIndex = 38;
            chkInformarValidade.Text = "Informar validade?";
            chkInformarValidade.UseVisualStyleBackColor = true;
            chkInformarValidade.CheckedChanged += chkInformarValidade_CheckedChanged;
            // 
            // FormAddCredentialList
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(507, 425);
            Controls.Add(gbCredential);
            Name = "FormAddCredentialList";
            Text = "Configurar Equipamento";
            gbCredential.ResumeLayout(false);
            gbCredential.PerformLayout();
            gbOperacao.ResumeLayout(false);
            gbOperacao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvCredential).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Never assigned in this class, so Dispose only reaches base.Dispose.
        /// </summary>
        private IContainer components = null;
        private CheckBox chkInformarValidade;
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn Senha;
        private DataGridViewTextBoxColumn dtValidaDe;
        private DataGridViewTextBoxColumn dtValidaAte;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
