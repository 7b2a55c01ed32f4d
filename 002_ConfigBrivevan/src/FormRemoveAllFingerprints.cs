/*
 * Sends a clear-fingerprints command through the shared CommunicationProvider for the equipment
 * identified at construction. One checkbox decides whether credentials are cleared as well. The
 * checkbox state is read at click time, so changing it between clicks changes what each command
 * asks for.
 */
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConfigBrivevan.FormUtil;
using JaltaRen.Communication.Messages;
using System.Runtime.InteropServices.WindowsRuntime;

namespace ConfigBrivevan
{
    public class FormRemoveAllFingerprints : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;

        private System.Windows.Forms.GroupBox groupBoxRemoveAllFingerprints;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.Windows.Forms.CheckBox chkClearCredentials;
        private System.ComponentModel.IContainer components = null;

        public FormRemoveAllFingerprints(int id, int hardwareId)
        {
            InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            ClearFingerprintsProgrammingData data = new ClearFingerprintsProgrammingData();
            // The checkbox starts unchecked, so by default ClearCredentials is sent as false.
            data.ClearCredentials = chkClearCredentials.Checked;

            CommunicationProvider.Instance.ClearFingerprintsProgramming(this._id, this._hardwareId, data);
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
        /// PerformLayout on the group box lets the AutoSize checkbox size itself once layout
        /// resumes.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRemoveAllFingerprints = new System.Windows.Forms.GroupBox();
            this.chkClearCredentials = new System.Windows.Forms.CheckBox();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRemoveAllFingerprints.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRemoveAllFingerprints
            // 
            this.groupBoxRemoveAllFingerprints.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRemoveAllFingerprints.Controls.Add(this.chkClearCredentials);
            this.groupBoxRemoveAllFingerprints.Controls.Add(this.btnEnviarComando);
            this.groupBoxRemoveAllFingerprints.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRemoveAllFingerprints.Name = "groupBoxRemoveAllFingerprints";
            this.groupBoxRemoveAllFingerprints.Size = new System.Drawing.Size(390, 94);
            this.groupBoxRemoveAllFingerprints.TabIndex = 2;
            this.groupBoxRemoveAllFingerprints.TabStop = false;
            this.groupBoxRemoveAllFingerprints.Text = "Comando limpa todas as digitais";
            // 
            // chkClearCredentials
            // 
            this.chkClearCredentials.AutoSize = true;
            this.chkClearCredentials.Location = new System.Drawing.Point(22, 50);
            this.chkClearCredentials.Name = "chkClearCredentials";
            this.chkClearCredentials.Size = new System.Drawing.Size(147, 19);
            this.chkClearCredentials.TabIndex = 26;
            this.chkClearCredentials.Text = "Limpar as credenciais";
            this.chkClearCredentials.UseVisualStyleBackColor = true;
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
            // FormRemoveAllFingerprints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 174);
            this.Controls.Add(this.groupBoxRemoveAllFingerprints);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRemoveAllFingerprints";
            this.Text = "Configurar Equipamento";
            this.groupBoxRemoveAllFingerprints.ResumeLayout(false);
            this.groupBoxRemoveAllFingerprints.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
