/*
 * Shows a small dialog that, each time its one button is clicked, asks the shared
 * CommunicationProvider instance to inquire communication status for the id and hardware id given
 * at construction. Nothing here reads or shows a reply, because the form only sends the request.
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
    public class FormInquireCommunicationStatus : JaltaRenBaseForm
    {
        /// <summary>
        /// Both ids are fixed at construction and passed unchanged on every click.
        /// </summary>
        private int _id;
        private int _hardwareId;
        private Button btnEnviarComando;
        private IContainer components = null;
        private GroupBox groupBoxInquireCommunicationStatus;

        public FormInquireCommunicationStatus(int id, int hardwareId)
        {
            InitializeComponent();

            _id = id;
            _hardwareId = hardwareId;
        }

        #region Web Events
        
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Sends a fresh request per click, so repeated clicks send repeated requests.
            CommunicationProvider.Instance.InquireCommunicationStatus(_id, _hardwareId);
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
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxInquireCommunicationStatus = new System.Windows.Forms.GroupBox();
            this.groupBoxInquireCommunicationStatus.SuspendLayout();
            this.SuspendLayout();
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
            // groupBoxInquireCommunicationStatus
            // 
            this.groupBoxInquireCommunicationStatus.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxInquireCommunicationStatus.Controls.Add(this.btnEnviarComando);
            this.groupBoxInquireCommunicationStatus.Location = new System.Drawing.Point(42, 39);
            this.groupBoxInquireCommunicationStatus.Name = "groupBoxInquireCommunicationStatus";
            this.groupBoxInquireCommunicationStatus.Size = new System.Drawing.Size(390, 94);
            this.groupBoxInquireCommunicationStatus.TabIndex = 2;
            this.groupBoxInquireCommunicationStatus.TabStop = false;
            this.groupBoxInquireCommunicationStatus.Text = "Comando solicita status da comunicação";
            // 
            // FormInquireCommunicationStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 174);
            this.Controls.Add(this.groupBoxInquireCommunicationStatus);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormInquireCommunicationStatus";
            this.Text = "Configurar Equipamento";
            this.groupBoxInquireCommunicationStatus.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
