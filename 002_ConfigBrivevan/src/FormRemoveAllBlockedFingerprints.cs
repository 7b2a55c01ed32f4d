/*
 * Shows one button that, when clicked, asks the shared CommunicationProvider instance to remove
 * all blocked fingerprints from the equipment identified by the id and hardware id passed to the
 * constructor. The form reads no other input.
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
    public class FormRemoveAllBlockedFingerprints : JaltaRenBaseForm
    {
        /// <summary>
        /// Both identifiers are stored after InitializeComponent runs and are passed unchanged on
        /// every click.
        /// </summary>
        private int _id;
        private int _hardwareId;

        private System.Windows.Forms.GroupBox groupBoxRemoveAllBlockedFingerprints;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.ComponentModel.IContainer components = null;

        public FormRemoveAllBlockedFingerprints(int id, int hardwareId)
        {
            InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            CommunicationProvider.Instance.RemoveAllBlockedFingerprints(this._id, this._hardwareId);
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
            this.groupBoxRemoveAllBlockedFingerprints = new System.Windows.Forms.GroupBox();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRemoveAllBlockedFingerprints.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRemoveAllBlockedFingerprints
            // 
            this.groupBoxRemoveAllBlockedFingerprints.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRemoveAllBlockedFingerprints.Controls.Add(this.btnEnviarComando);
            this.groupBoxRemoveAllBlockedFingerprints.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRemoveAllBlockedFingerprints.Name = "groupBoxRemoveAllBlockedFingerprints";
            this.groupBoxRemoveAllBlockedFingerprints.Size = new System.Drawing.Size(390, 94);
            this.groupBoxRemoveAllBlockedFingerprints.TabIndex = 3;
            this.groupBoxRemoveAllBlockedFingerprints.TabStop = false;
            this.groupBoxRemoveAllBlockedFingerprints.Text = "Comando limpa todas as digitais bloqueadas";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(262, 44);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormRemoveAllBlockedFingerprints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 174);
            this.Controls.Add(this.groupBoxRemoveAllBlockedFingerprints);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRemoveAllBlockedFingerprints";
            this.Text = "Configurar Equipamento";
            this.groupBoxRemoveAllBlockedFingerprints.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
