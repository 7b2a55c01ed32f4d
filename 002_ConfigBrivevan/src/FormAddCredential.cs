/*
 * A dialog that adds one card credential to a piece of equipment through the shared
 * CommunicationProvider instance. The send handler requires the card code and password, and the
 * registration number may be left empty. If "Informar validade?" is ticked, it builds an
 * AddCredentialExtendedData with optional begin and end dates. Otherwise it sends a plain
 * AddCredentialData. The checkbox handlers enable or disable the validity group and each date
 * picker, and the numeric key filter limits what can be typed in the code and password boxes.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    public class FormAddCredential : FormUtil.JaltaRenBaseForm
    {
        /// <summary>
        /// Passed unchanged with every credential command.
        /// </summary>
        private int _id;
        private int _hardwareId;

        private GroupBox groupBoxAddCredential;
        private Label lblCodCartao;
        private Button btnEnviarComando;
        private Label lblSenhaCartao;
        private TextBox txtSenhaCartao;
        private TextBox txtCodCartao;
        private TextBox txtMatricula;
        private Label label1;
        private CheckBox chkInformarValidade;
        private GroupBox grpValidade;
        private CheckBox chkValidaAte;
        private CheckBox chkValidaDe;
        private DateTimePicker dtValidaAte;
        private DateTimePicker dtValidaDe;
        private System.ComponentModel.IContainer components = null;

        public FormAddCredential( int id, int hardwareId )
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click( object sender, EventArgs e )
        {
            // The checks run in order, code first and then password. Only the first missing field
            // is reported, and nothing is sent until both are filled.
            if ( txtCodCartao.Text == string.Empty )
            {
                MessageBox.Show( "É necessário preencher o código do cartão" );
            }
            else if ( txtSenhaCartao.Text == string.Empty )
            {
                MessageBox.Show( "É necessário preencher a senha do cartão" );
            }
            else
            {
                // Taking this branch is what decides whether AddCredentialExtended or
                // AddCredential is called.
                if ( chkInformarValidade.Checked )
                {
                    AddCredentialExtendedData cred = new AddCredentialExtendedData();
                    cred.Code = txtCodCartao.Text;
                    cred.Password = txtSenhaCartao.Text;
                    cred.DocumentNumber = txtMatricula.Text;

                    // Each date is assigned only when its own checkbox is ticked. An unticked
                    // bound leaves that property unassigned here.
                    if ( chkValidaDe.Checked )
                    {
                        cred.DateTimeValidBegin = dtValidaDe.Value;
                    }
                    if ( chkValidaAte.Checked )
                    {
                        cred.DateTimeValidEnd = dtValidaAte.Value;
                    }
                    CommunicationProvider.Instance.AddCredentialExtended( _id, _hardwareId, cred );
                }
                else
                {
                    AddCredentialData cred = new AddCredentialData();
                    cred.Code = txtCodCartao.Text;
                    cred.Password = txtSenhaCartao.Text;
                    cred.DocumentNumber = txtMatricula.Text;
                    CommunicationProvider.Instance.AddCredential( _id, _hardwareId, cred );
                }
            }
        }

        private void NumericKeyPress( object sender, KeyPressEventArgs e )
        {
            // Setting Handled to true drops the keystroke. Typing 'a' fails both tests and is
            // dropped, '7' passes, and Backspace passes as a control character.
            e.Handled = !Char.IsNumber( e.KeyChar ) && !Char.IsControl( e.KeyChar );
        }

        private void chkInformarValidade_CheckedChanged( object sender, EventArgs e )
        {
            // grpValidade starts disabled in the designer, which matches chkInformarValidade
            // starting unchecked.
            grpValidade.Enabled = chkInformarValidade.Checked;
        }

        private void chkValidaDe_CheckedChanged( object sender, EventArgs e )
        {
            // Both date checkboxes start checked and their pickers start enabled, so each picker's
            // enabled state follows its checkbox from the first toggle on.
            dtValidaDe.Enabled = chkValidaDe.Checked;
        }

        private void chkValidaAte_CheckedChanged( object sender, EventArgs e )
        {
            dtValidaAte.Enabled = chkValidaAte.Checked;
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.groupBoxAddCredential = new System.Windows.Forms.GroupBox();
            this.chkInformarValidade = new System.Windows.Forms.CheckBox();
            this.grpValidade = new System.Windows.Forms.GroupBox();
            this.chkValidaAte = new System.Windows.Forms.CheckBox();
            this.chkValidaDe = new System.Windows.Forms.CheckBox();
            this.dtValidaAte = new System.Windows.Forms.DateTimePicker();
            this.dtValidaDe = new System.Windows.Forms.DateTimePicker();
            this.txtMatricula = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSenhaCartao = new System.Windows.Forms.TextBox();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.lblSenhaCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxAddCredential.SuspendLayout();
            this.grpValidade.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAddCredential
            // 
            this.groupBoxAddCredential.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxAddCredential.Controls.Add(this.chkInformarValidade);
            this.groupBoxAddCredential.Controls.Add(this.grpValidade);
            this.groupBoxAddCredential.Controls.Add(this.txtMatricula);
            this.groupBoxAddCredential.Controls.Add(this.label1);
            this.groupBoxAddCredential.Controls.Add(this.txtSenhaCartao);
            this.groupBoxAddCredential.Controls.Add(this.txtCodCartao);
            this.groupBoxAddCredential.Controls.Add(this.lblCodCartao);
            this.groupBoxAddCredential.Controls.Add(this.lblSenhaCartao);
            this.groupBoxAddCredential.Controls.Add(this.btnEnviarComando);
            this.groupBoxAddCredential.Location = new System.Drawing.Point(44, 30);
            this.groupBoxAddCredential.Name = "groupBoxAddCredential";
            this.groupBoxAddCredential.Size = new System.Drawing.Size(390, 266);
            this.groupBoxAddCredential.TabIndex = 0;
            this.groupBoxAddCredential.TabStop = false;
            this.groupBoxAddCredential.Text = "Comando insere cartão na lista";
            // 
            // chkInformarValidade
            // 
            this.chkInformarValidade.AutoSize = true;
            this.chkInformarValidade.Location = new System.Drawing.Point(186, 40);
            this.chkInformarValidade.Name = "chkInformarValidade";
            this.chkInformarValidade.Size = new System.Drawing.Size(128, 19);
            this.chkInformarValidade.TabIndex = 34;
            this.chkInformarValidade.Text = "Informar validade?";
            this.chkInformarValidade.UseVisualStyleBackColor = true;
            this.chkInformarValidade.CheckedChanged += new System.EventHandler(this.chkInformarValidade_CheckedChanged);
            // 
            // grpValidade
            // 
            this.grpValidade.Controls.Add(this.chkValidaAte);
            this.grpValidade.Controls.Add(this.chkValidaDe);
            this.grpValidade.Controls.Add(this.dtValidaAte);
            this.grpValidade.Controls.Add(this.dtValidaDe);
            this.grpValidade.Enabled = false;
            this.grpValidade.Location = new System.Drawing.Point(187, 62);
            this.grpValidade.Name = "grpValidade";
            this.grpValidade.Size = new System.Drawing.Size(186, 141);
            this.grpValidade.TabIndex = 33;
            this.grpValidade.TabStop = false;
            // 
            // chkValidaAte
            // 
            this.chkValidaAte.AutoSize = true;
            this.chkValidaAte.Checked = true;
            this.chkValidaAte.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkValidaAte.Location = new System.Drawing.Point(15, 77);
            this.chkValidaAte.Name = "chkValidaAte";
            this.chkValidaAte.Size = new System.Drawing.Size(83, 19);
            this.chkValidaAte.TabIndex = 165;
            this.chkValidaAte.Text = "Válida até:";
            this.chkValidaAte.UseVisualStyleBackColor = true;
            this.chkValidaAte.CheckedChanged += new System.EventHandler(this.chkValidaAte_CheckedChanged);
            // 
            // chkValidaDe
            // 
            this.chkValidaDe.AutoSize = true;
            this.chkValidaDe.Checked = true;
            this.chkValidaDe.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkValidaDe.Location = new System.Drawing.Point(14, 25);
            this.chkValidaDe.Name = "chkValidaDe";
            this.chkValidaDe.Size = new System.Drawing.Size(80, 19);
            this.chkValidaDe.TabIndex = 164;
            this.chkValidaDe.Text = "Válida de:";
            this.chkValidaDe.UseVisualStyleBackColor = true;
            this.chkValidaDe.CheckedChanged += new System.EventHandler(this.chkValidaDe_CheckedChanged);
            // 
            // dtValidaAte
            // 
            this.dtValidaAte.CalendarMonthBackground = System.Drawing.SystemColors.Info;
            this.dtValidaAte.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtValidaAte.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtValidaAte.Location = new System.Drawing.Point(13, 101);
            this.dtValidaAte.Name = "dtValidaAte";
            this.dtValidaAte.Size = new System.Drawing.Size(160, 21);
            this.dtValidaAte.TabIndex = 163;
            // 
            // dtValidaDe
            // 
            this.dtValidaDe.CalendarMonthBackground = System.Drawing.SystemColors.Info;
            this.dtValidaDe.CustomFormat = "dd/MM/yyyy HH:mm:ss";
            this.dtValidaDe.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtValidaDe.Location = new System.Drawing.Point(13, 49);
            this.dtValidaDe.Name = "dtValidaDe";
            this.dtValidaDe.Size = new System.Drawing.Size(160, 21);
            this.dtValidaDe.TabIndex = 162;
            // 
            // txtMatricula
            // 
            this.txtMatricula.Location = new System.Drawing.Point(49, 38);
            this.txtMatricula.MaxLength = 16;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(124, 21);
            this.txtMatricula.TabIndex = 30;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 15);
            this.label1.TabIndex = 29;
            this.label1.Text = "Matricula";
            // 
            // txtSenhaCartao
            // 
            this.txtSenhaCartao.Location = new System.Drawing.Point(49, 127);
            this.txtSenhaCartao.MaxLength = 6;
            this.txtSenhaCartao.Name = "txtSenhaCartao";
            this.txtSenhaCartao.Size = new System.Drawing.Size(54, 21);
            this.txtSenhaCartao.TabIndex = 28;
            this.txtSenhaCartao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(49, 80);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 21);
            this.txtCodCartao.TabIndex = 27;
            this.txtCodCartao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(46, 62);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(100, 15);
            this.lblCodCartao.TabIndex = 21;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // lblSenhaCartao
            // 
            this.lblSenhaCartao.AutoSize = true;
            this.lblSenhaCartao.Location = new System.Drawing.Point(46, 109);
            this.lblSenhaCartao.Name = "lblSenhaCartao";
            this.lblSenhaCartao.Size = new System.Drawing.Size(97, 15);
            this.lblSenhaCartao.TabIndex = 23;
            this.lblSenhaCartao.Text = "Senha do cartão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(269, 224);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormAddCredential
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(477, 333);
            this.Controls.Add(this.groupBoxAddCredential);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormAddCredential";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Equipamento";
            this.groupBoxAddCredential.ResumeLayout(false);
            this.groupBoxAddCredential.PerformLayout();
            this.grpValidade.ResumeLayout(false);
            this.grpValidade.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
