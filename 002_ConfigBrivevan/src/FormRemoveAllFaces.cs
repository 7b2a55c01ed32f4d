/*
 * Sends a remove-all-faces command through the shared CommunicationProvider for the equipment
 * given by the id and hardware id captured in the constructor. Each button click builds a new
 * RemoveAllFacesData and sends it, and the form reads no user input.
 */
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;

namespace ConfigBrivevan
{
    /// <summary>
    /// Derives from Form directly, unlike the sibling forms, so nothing JaltaRenBaseForm adds
    /// applies here.
    /// </summary>
    public class FormRemoveAllFaces : Form
    {
        private int _id;
        private int _hardwareId;

        private System.Windows.Forms.GroupBox groupBoxRemoveAllFaces;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.ComponentModel.IContainer components = null;

        public FormRemoveAllFaces(int id, int hardwareId)
        {
            InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            RemoveAllFacesData data = new RemoveAllFacesData();
            // RemoveType is fixed at None, so every command from this form carries the same
            // options.
            data.RemoveType = JaltaRen.SharedTypes.Enums.RemoveTypeEnum.None;

            CommunicationProvider.Instance.RemoveAllFaces(this._id, this._hardwareId, data);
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
        /// Uses 6x13 autoscale dimensions and the default font, while the other forms here use 7x15
        /// with a 9-point Microsoft Sans Serif font.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxRemoveAllFaces = new System.Windows.Forms.GroupBox();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRemoveAllFaces.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRemoveAllFaces
            // 
            this.groupBoxRemoveAllFaces.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRemoveAllFaces.Controls.Add(this.btnEnviarComando);
            this.groupBoxRemoveAllFaces.Location = new System.Drawing.Point(33, 39);
            this.groupBoxRemoveAllFaces.Name = "groupBoxRemoveAllFaces";
            this.groupBoxRemoveAllFaces.Size = new System.Drawing.Size(331, 94);
            this.groupBoxRemoveAllFaces.TabIndex = 4;
            this.groupBoxRemoveAllFaces.TabStop = false;
            this.groupBoxRemoveAllFaces.Text = "Comando limpa todas as faces";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(116, 38);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormRemoveAllFaces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(397, 172);
            this.Controls.Add(this.groupBoxRemoveAllFaces);
            this.Name = "FormRemoveAllFaces";
            this.Text = "FormRemoveAllFaces";
            this.groupBoxRemoveAllFaces.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
