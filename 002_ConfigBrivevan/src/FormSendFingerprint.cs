/*
 * Builds a fingerprint upload from the typed card code, template text, chosen finger and Matricula
 * field, then sends it to the device given by the constructor's id pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Common;
using ConfigBrivevan.FormUtil;

namespace ConfigBrivevan
{
    public class FormSendFingerprint : JaltaRenBaseForm
    {
        private int _id = 0;
        private int _hardwareId = 0;
        private GroupBox groupBoxSendFingerprint;
        private Label lblDigital;
        private TextBox txtCodCartao;
        private Label lblCodCartao;
        private Button btnEnviarComando;
        private TextBox txtDigital;
        private TextBox txtMatricula;
        private Label label1;
        private ComboBox cmbDedo;
        private Label lblDedo;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Controls are created before the ids are stored; the ids are reused for each send.
        /// </summary>
        public FormSendFingerprint(int id, int hardwareId)
        {
            InitializeComponent();

            this._id = id;
            this._hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Code and Template are set before the finger check, but if no finger is chosen the
            // handler returns and nothing is sent.
            SendFingerprintData sendFingerprintData = new SendFingerprintData();
            sendFingerprintData.Code = txtCodCartao.Text;
            sendFingerprintData.Template = txtDigital.Text;
            // cmbDedo is a drop-down list of "0" to "9", so "3" becomes (FingerprintTypeEnum)3.
            // With nothing selected the text is empty, so the user is asked to choose a finger.
            if (this.cmbDedo.SelectedIndex < 0)
            {
                MessageBox.Show("Selecione o dedo.");
                return;
            }
            sendFingerprintData.DefaultFingerprintType = (FingerprintTypeEnum)int.Parse(this.cmbDedo.Text);
            // DocumentNumber comes from the Matricula box, which is limited to 16 characters like
            // the card code.
            sendFingerprintData.DocumentNumber = txtMatricula.Text;

            CommunicationProvider.Instance.SendFingerprint(_id, _hardwareId, sendFingerprintData);
        }

        #region Código gerado pelo "Designer"

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then the base Form disposal
        /// follows.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txtDigital starts with a template text loaded from the form's resources and accepts up
        /// to 1,000,000,000 characters over multiple lines.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSendFingerprint));
            this.groupBoxSendFingerprint = new System.Windows.Forms.GroupBox();
            this.txtMatricula = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDigital = new System.Windows.Forms.TextBox();
            this.lblDigital = new System.Windows.Forms.Label();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.lblDedo = new System.Windows.Forms.Label();
            this.cmbDedo = new System.Windows.Forms.ComboBox();
            this.groupBoxSendFingerprint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSendFingerprint
            // 
            this.groupBoxSendFingerprint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxSendFingerprint.Controls.Add(this.cmbDedo);
            this.groupBoxSendFingerprint.Controls.Add(this.lblDedo);
            this.groupBoxSendFingerprint.Controls.Add(this.txtMatricula);
            this.groupBoxSendFingerprint.Controls.Add(this.label1);
            this.groupBoxSendFingerprint.Controls.Add(this.txtDigital);
            this.groupBoxSendFingerprint.Controls.Add(this.lblDigital);
            this.groupBoxSendFingerprint.Controls.Add(this.txtCodCartao);
            this.groupBoxSendFingerprint.Controls.Add(this.lblCodCartao);
            this.groupBoxSendFingerprint.Controls.Add(this.btnEnviarComando);
            this.groupBoxSendFingerprint.Location = new System.Drawing.Point(42, 39);
            this.groupBoxSendFingerprint.Name = "groupBoxSendFingerprint";
            this.groupBoxSendFingerprint.Size = new System.Drawing.Size(435, 314);
            this.groupBoxSendFingerprint.TabIndex = 1;
            this.groupBoxSendFingerprint.TabStop = false;
            this.groupBoxSendFingerprint.Text = "Comando envia digital";
            // 
            // txtMatricula
            // 
            this.txtMatricula.Location = new System.Drawing.Point(49, 46);
            this.txtMatricula.MaxLength = 16;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(124, 21);
            this.txtMatricula.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 15);
            this.label1.TabIndex = 40;
            this.label1.Text = "Matricula";
            // 
            // txtDigital
            // 
            this.txtDigital.Location = new System.Drawing.Point(49, 130);
            this.txtDigital.MaxLength = 1000000000;
            this.txtDigital.Multiline = true;
            this.txtDigital.Name = "txtDigital";
            this.txtDigital.Size = new System.Drawing.Size(306, 98);
            this.txtDigital.TabIndex = 38;
            this.txtDigital.Text = resources.GetString(@"txtDigital.Text");
            // 
            // lblDigital
            // 
            this.lblDigital.AutoSize = true;
            this.lblDigital.Location = new System.Drawing.Point(46, 112);
            this.lblDigital.Name = "lblDigital";
            this.lblDigital.Size = new System.Drawing.Size(42, 15);
            this.lblDigital.TabIndex = 29;
            this.lblDigital.Text = "Digital";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(49, 88);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 21);
            this.txtCodCartao.TabIndex = 27;
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(46, 70);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(100, 15);
            this.lblCodCartao.TabIndex = 21;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(313, 264);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // lblDedo
            // 
            this.lblDedo.AutoSize = true;
            this.lblDedo.Location = new System.Drawing.Point(231, 28);
            this.lblDedo.Name = "lblDedo";
            this.lblDedo.Size = new System.Drawing.Size(37, 15);
            this.lblDedo.TabIndex = 42;
            this.lblDedo.Text = "Dedo";
            // 
            // cmbDedo
            // 
            this.cmbDedo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDedo.FormattingEnabled = true;
            this.cmbDedo.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbDedo.Location = new System.Drawing.Point(234, 46);
            this.cmbDedo.Name = "cmbDedo";
            this.cmbDedo.Size = new System.Drawing.Size(70, 23);
            this.cmbDedo.TabIndex = 43;
            // 
            // FormSendFingerprint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(525, 394);
            this.Controls.Add(this.groupBoxSendFingerprint);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormSendFingerprint";
            this.Text = "Configurar Equipamento";
            this.groupBoxSendFingerprint.ResumeLayout(false);
            this.groupBoxSendFingerprint.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
