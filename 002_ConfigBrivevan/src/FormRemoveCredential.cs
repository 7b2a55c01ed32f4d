/*
 * Sends a remove-credential command for one card to the equipment chosen at construction. The card
 * is identified by a card code plus a Matricula value that is not checked. The click handler makes
 * sure the card code is filled in, then packs both text boxes into a RemoveCredentialData and
 * passes it to the shared CommunicationProvider. NumericKeyPress limits typing in the card code
 * box to digits.
 */
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConfigBrivevan.FormUtil;
using JaltaRen.Communication.Messages;

namespace ConfigBrivevan
{
    public class FormRemoveCredential : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;

        private System.Windows.Forms.GroupBox groupBoxRemoveCredential;
        private System.Windows.Forms.TextBox txtCodCartao;
        private System.Windows.Forms.Label lblCodCartao;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.Windows.Forms.TextBox txtMatricula;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.IContainer components = null;

        public FormRemoveCredential(int id, int hardwareId)
        {
            InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Only an exactly empty card code is refused: a message is shown and nothing is sent.
            // The Matricula box may be empty and is sent as is.
            if(txtCodCartao.Text == string.Empty)
            {
                MessageBox.Show("É necessário preencher o código do cartão");
            }
            else
            {
                RemoveCredentialData data = new RemoveCredentialData();
                data.Code = txtCodCartao.Text;
                data.DocumentNumber = txtMatricula.Text;

                CommunicationProvider.Instance.RemoveCredential(this._id, this._hardwareId, data);
            }
        }

        /// <summary>
        /// Setting Handled to true discards the key. For example, '7' and Backspace pass, while 'a'
        /// or '-' is dropped.
        /// </summary>
        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            //===================================================================================
            // SE a tecla digitada NÃO for um caractere de CONTROLE (BackSpace, Delete, Esc, etc..)
            // E não for um caractere numérico, então, NÃO deixa o caracter ser digitado.
            // OBS: foi colocado nessa rotina, pq o evento é o mesmo para todos os componentes
            //      que tiverem esse evento.
            //===================================================================================
            e.Handled = !Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Only txtCodCartao and the form itself get the digit filter. txtMatricula accepts any
        /// character up to its 16-character limit.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRemoveCredential = new System.Windows.Forms.GroupBox();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.txtMatricula = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxRemoveCredential.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRemoveCredential
            // 
            this.groupBoxRemoveCredential.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRemoveCredential.Controls.Add(this.txtMatricula);
            this.groupBoxRemoveCredential.Controls.Add(this.label1);
            this.groupBoxRemoveCredential.Controls.Add(this.txtCodCartao);
            this.groupBoxRemoveCredential.Controls.Add(this.lblCodCartao);
            this.groupBoxRemoveCredential.Controls.Add(this.btnEnviarComando);
            this.groupBoxRemoveCredential.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRemoveCredential.Name = "groupBoxRemoveCredential";
            this.groupBoxRemoveCredential.Size = new System.Drawing.Size(390, 174);
            this.groupBoxRemoveCredential.TabIndex = 1;
            this.groupBoxRemoveCredential.TabStop = false;
            this.groupBoxRemoveCredential.Text = "Comando exclui cartão na lista";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(49, 87);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 21);
            this.txtCodCartao.TabIndex = 27;
            this.txtCodCartao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(46, 69);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(100, 15);
            this.lblCodCartao.TabIndex = 21;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(262, 129);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // txtMatricula
            // 
            this.txtMatricula.Location = new System.Drawing.Point(49, 46);
            this.txtMatricula.MaxLength = 16;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(124, 21);
            this.txtMatricula.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 15);
            this.label1.TabIndex = 31;
            this.label1.Text = "Matricula";
            // 
            // FormRemoveCredential
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 244);
            this.Controls.Add(this.groupBoxRemoveCredential);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRemoveCredential";
            this.Text = "Configurar Equipamento";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            this.groupBoxRemoveCredential.ResumeLayout(false);
            this.groupBoxRemoveCredential.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
