/*
 * Dialog that sends an operation-status inquiry whenever its single button is clicked, through the
 * shared CommunicationProvider instance, for the id pair passed to its constructor. The form keeps
 * no other state and shows no answer.
 */
using System;
using System.Windows.Forms;

using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Provider;
using ConfigBrivevan.FormUtil;
using System.Drawing;
using System.ComponentModel;

namespace ConfigBrivevan
{
    public class FormInquireOperationStatus : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private GroupBox groupBoxInquireStatus;
        private Button btnEnviarComando;
        private IContainer components = null;

        public FormInquireOperationStatus(int id, int hardwareId)
        {
            // Builds the controls first; the ids are read only later by the click handler, so
            // assigning them afterwards is harmless.
            InitializeComponent();

            _id = id;
            _hardwareId = hardwareId;
        }

        #region Web Events
        
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Each click issues a new inquiry with the stored ids.
            CommunicationProvider.Instance.InquireOperationStatus(_id, _hardwareId);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxInquireStatus = new System.Windows.Forms.GroupBox();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxInquireStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInquireStatus
            // 
            this.groupBoxInquireStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxInquireStatus.Controls.Add(this.btnEnviarComando);
            this.groupBoxInquireStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxInquireStatus.Location = new System.Drawing.Point(42, 39);
            this.groupBoxInquireStatus.Name = "groupBoxInquireStatus";
            this.groupBoxInquireStatus.Size = new System.Drawing.Size(390, 94);
            this.groupBoxInquireStatus.TabIndex = 2;
            this.groupBoxInquireStatus.TabStop = false;
            this.groupBoxInquireStatus.Text = "Comando solicita status do equipamento";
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
            // FormInquireOperationStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 174);
            this.Controls.Add(this.groupBoxInquireStatus);
            this.Name = "FormInquireOperationStatus";
            this.Text = "Configurar Equipamento";
            this.groupBoxInquireStatus.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
