/*
 * Sends a remove-fingerprint command for the equipment identified at construction, and the fields
 * shown depend on the protocol type string. For AFD and WIEGAND26 the card code is hidden, and the
 * Miniprint/Printpoint box supplies a Pis number and a biometric module. For any other type that
 * box is hidden and the form shrinks. The click handler uses the box's visibility to decide which
 * values go into RemoveFingerprintData.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Windows.Forms;
using ConfigBrivevan.FormUtil;

namespace ConfigBrivevan
{
    public class FormRemoveFingerprint : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private string _type;
        
        private System.Windows.Forms.GroupBox groupBoxRemoveFingerprint;
        private System.Windows.Forms.TextBox txtCodCartao;
        private System.Windows.Forms.Label lblCodCartao;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.Windows.Forms.GroupBox gbMiniprintPrintPoint;
        private System.Windows.Forms.Label lblModuloBiometrico;
        private System.Windows.Forms.RadioButton rdSagem;
        private System.Windows.Forms.RadioButton rdSuprema;
        private System.Windows.Forms.Label lblPis;
        private System.Windows.Forms.TextBox txtPis;
        private System.ComponentModel.IContainer components = null;

        public FormRemoveFingerprint(int id, int hardwareId, string type)
        {
            InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
            this._type = type;

            // The type is compared as a string with the enum names, so it must match exactly, for
            // example "AFD". Any other string, including null, takes the else branch.
            if (this._type == ProtocolTypeEnum.AFD.ToString() || this._type == ProtocolTypeEnum.WIEGAND26.ToString())
            {
                this.lblCodCartao.Visible = false;
                this.txtCodCartao.Visible = false;
            }
            else
            {
                this.gbMiniprintPrintPoint.Visible = false;

                // Shrinks the form and the group box and moves the button up to close the gap left
                // by the hidden Miniprint/Printpoint box.
                this.Height = 252;
                this.groupBoxRemoveFingerprint.Height = 134;
                this.btnEnviarComando.Top = 84;
            }
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            RemoveFingerprintData data = new RemoveFingerprintData();
            data.Code = txtCodCartao.Text;
            data.DocumentNumber = txtCodCartao.Text;

            // The visibility set in the constructor selects this branch, which overwrites
            // DocumentNumber with the Pis text and adds the module type.
            if (gbMiniprintPrintPoint.Visible)
            {
                // Suprema is the fallback if neither radio button is checked. Sagem starts checked
                // by default.
                BiometricModuleTypeEnum brType = BiometricModuleTypeEnum.Suprema;

                if (rdSagem.Checked)
                    brType = BiometricModuleTypeEnum.Sagem;
                else
                    if (rdSuprema.Checked)
                    brType = BiometricModuleTypeEnum.Suprema;

                data.BiometricModuleType = brType;
                data.DocumentNumber = txtPis.Text;
            }

            CommunicationProvider.Instance.RemoveFingerprint(this._id, this._hardwareId, data);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.groupBoxRemoveFingerprint = new System.Windows.Forms.GroupBox();
            this.gbMiniprintPrintPoint = new System.Windows.Forms.GroupBox();
            this.lblModuloBiometrico = new System.Windows.Forms.Label();
            this.rdSagem = new System.Windows.Forms.RadioButton();
            this.rdSuprema = new System.Windows.Forms.RadioButton();
            this.lblPis = new System.Windows.Forms.Label();
            this.txtPis = new System.Windows.Forms.TextBox();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRemoveFingerprint.SuspendLayout();
            this.gbMiniprintPrintPoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRemoveFingerprint
            // 
            this.groupBoxRemoveFingerprint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRemoveFingerprint.Controls.Add(this.gbMiniprintPrintPoint);
            this.groupBoxRemoveFingerprint.Controls.Add(this.txtCodCartao);
            this.groupBoxRemoveFingerprint.Controls.Add(this.lblCodCartao);
            this.groupBoxRemoveFingerprint.Controls.Add(this.btnEnviarComando);
            this.groupBoxRemoveFingerprint.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRemoveFingerprint.Name = "groupBoxRemoveFingerprint";
            this.groupBoxRemoveFingerprint.Size = new System.Drawing.Size(390, 323);
            this.groupBoxRemoveFingerprint.TabIndex = 2;
            this.groupBoxRemoveFingerprint.TabStop = false;
            this.groupBoxRemoveFingerprint.Text = "Comando exclui digital de um cartão";
            // 
            // gbMiniprintPrintPoint
            // 
            this.gbMiniprintPrintPoint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbMiniprintPrintPoint.Controls.Add(this.lblModuloBiometrico);
            this.gbMiniprintPrintPoint.Controls.Add(this.rdSagem);
            this.gbMiniprintPrintPoint.Controls.Add(this.rdSuprema);
            this.gbMiniprintPrintPoint.Controls.Add(this.lblPis);
            this.gbMiniprintPrintPoint.Controls.Add(this.txtPis);
            this.gbMiniprintPrintPoint.Location = new System.Drawing.Point(28, 96);
            this.gbMiniprintPrintPoint.Name = "gbMiniprintPrintPoint";
            this.gbMiniprintPrintPoint.Size = new System.Drawing.Size(158, 158);
            this.gbMiniprintPrintPoint.TabIndex = 33;
            this.gbMiniprintPrintPoint.TabStop = false;
            this.gbMiniprintPrintPoint.Text = "Miniprint/Printpoint";
            // 
            // lblModuloBiometrico
            // 
            this.lblModuloBiometrico.AutoSize = true;
            this.lblModuloBiometrico.Location = new System.Drawing.Point(6, 85);
            this.lblModuloBiometrico.Name = "lblModuloBiometrico";
            this.lblModuloBiometrico.Size = new System.Drawing.Size(110, 15);
            this.lblModuloBiometrico.TabIndex = 32;
            this.lblModuloBiometrico.Text = "Módulo biométrico";
            // 
            // rdSagem
            // 
            this.rdSagem.AutoSize = true;
            this.rdSagem.Checked = true;
            this.rdSagem.Location = new System.Drawing.Point(6, 103);
            this.rdSagem.Name = "rdSagem";
            this.rdSagem.Size = new System.Drawing.Size(58, 17);
            this.rdSagem.TabIndex = 30;
            this.rdSagem.TabStop = true;
            this.rdSagem.Text = "Sagem";
            this.rdSagem.UseVisualStyleBackColor = true;
            // 
            // rdSuprema
            // 
            this.rdSuprema.AutoSize = true;
            this.rdSuprema.Location = new System.Drawing.Point(6, 128);
            this.rdSuprema.Name = "rdSuprema";
            this.rdSuprema.Size = new System.Drawing.Size(67, 17);
            this.rdSuprema.TabIndex = 31;
            this.rdSuprema.Text = "Suprema";
            this.rdSuprema.UseVisualStyleBackColor = true;
            // 
            // lblPis
            // 
            this.lblPis.AutoSize = true;
            this.lblPis.Location = new System.Drawing.Point(6, 27);
            this.lblPis.Name = "lblPis";
            this.lblPis.Size = new System.Drawing.Size(24, 15);
            this.lblPis.TabIndex = 28;
            this.lblPis.Text = "Pis";
            // 
            // txtPis
            // 
            this.txtPis.Location = new System.Drawing.Point(9, 45);
            this.txtPis.MaxLength = 16;
            this.txtPis.Name = "txtPis";
            this.txtPis.Size = new System.Drawing.Size(124, 21);
            this.txtPis.TabIndex = 29;
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(28, 49);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 21);
            this.txtCodCartao.TabIndex = 27;
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(25, 31);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(100, 15);
            this.lblCodCartao.TabIndex = 21;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(262, 270);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormRemoveFingerprint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(472, 409);
            this.Controls.Add(this.groupBoxRemoveFingerprint);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRemoveFingerprint";
            this.Text = "Configurar Equipamento";
            this.groupBoxRemoveFingerprint.ResumeLayout(false);
            this.groupBoxRemoveFingerprint.PerformLayout();
            this.gbMiniprintPrintPoint.ResumeLayout(false);
            this.gbMiniprintPrintPoint.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
