/*
 * Sends a single fingerprint request for one card code to the device identified by the id pair
 * given to the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Common;
using ConfigBrivevan.FormUtil;

namespace ConfigBrivevan
{
    public class FormRequestFingerprint : JaltaRenBaseForm
    {
        private int _id = 0;
        private int _hardwareId = 0;
        private GroupBox groupBoxRequestFingerprint;
        private TextBox txtCodCartao;
        private Label lblCodCartao;
        private Button btnEnviarComando;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs first so the controls exist; the two ids are then kept for
        /// every request this form sends.
        /// </summary>
        public FormRequestFingerprint(int id, int hardwareId)
        {
            InitializeComponent();

            this._id = id;
            this._hardwareId = hardwareId;
        }

        /// <summary>
        /// Each click builds a new request from the current card-code text, which may be empty or
        /// up to 16 characters, and sends it without checks.
        /// </summary>
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            RequestFingerprintData requestFingerprintData = new RequestFingerprintData();
            requestFingerprintData.Code = txtCodCartao.Text;

            CommunicationProvider.Instance.RequestFingerprint(_id, _hardwareId, requestFingerprintData);
        }

        #region Código gerado pelo "Designer"

        /// <summary>
        /// Releases the designer container, if any, before the base Form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBoxRequestFingerprint = new System.Windows.Forms.GroupBox();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRequestFingerprint.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRequestFingerprint
            // 
            this.groupBoxRequestFingerprint.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRequestFingerprint.Controls.Add(this.txtCodCartao);
            this.groupBoxRequestFingerprint.Controls.Add(this.lblCodCartao);
            this.groupBoxRequestFingerprint.Controls.Add(this.btnEnviarComando);
            this.groupBoxRequestFingerprint.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRequestFingerprint.Name = "groupBoxRequestFingerprint";
            this.groupBoxRequestFingerprint.Size = new System.Drawing.Size(390, 174);
            this.groupBoxRequestFingerprint.TabIndex = 3;
            this.groupBoxRequestFingerprint.TabStop = false;
            this.groupBoxRequestFingerprint.Text = "Comando solicita digital";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(49, 71);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 21);
            this.txtCodCartao.TabIndex = 27;
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(46, 53);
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
            // FormRequestFingerprint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 244);
            this.Controls.Add(this.groupBoxRequestFingerprint);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRequestFingerprint";
            this.Text = "Configurar Equipamento";
            this.groupBoxRequestFingerprint.ResumeLayout(false);
            this.groupBoxRequestFingerprint.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
