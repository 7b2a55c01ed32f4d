/*
 * Lets the user pick one of three face requests for a device and sends it through the shared
 * CommunicationProvider when the button is clicked. The id pair given to the constructor is stored
 * and reused unchanged in every request. All three radio buttons sit in groupBox1, so they form
 * one group and at most one request goes out per click. The all-faces option starts checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Provider;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;

namespace ConfigBrivevan
{
    public class FormRequestFaces : Form
    {

        /// <summary>
        /// Passed with _hardwareId as the first two arguments of each CommunicationProvider call.
        /// </summary>
        private int _id = 0;
        private int _hardwareId = 0;
        private GroupBox groupBox1;
        private TextBox txtCodCartao;
        private Label lblCodCartao;
        private RadioButton rdbGetFaceByCode;
        private Button btnEnviarComando;
        private RadioButton rdbGetOnlyNewFaces;
        private RadioButton rdbGetAllFaces;
        private System.ComponentModel.IContainer components = null;

        public FormRequestFaces(int id, int hardwareId)
        {
            this.InitializeComponent();
            this._id = id;
            this._hardwareId = hardwareId;
        }

        #region Manipulação de eventos

        /// <summary>
        /// Only the checked option's branch runs. Both list requests ask for released credentials
        /// only and differ just in FacialStatusEnum.
        /// </summary>
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            if (this.rdbGetAllFaces.Checked)
            {
                RequestListFacesData requestListFacesData = new RequestListFacesData()
                {
                    CredencialStatusEnum = CredencialStatusTypeEnum.OnlyReleased,
                    FacialStatusEnum = FacialStatusTypeEnum.AllFaces,
                };

                CommunicationProvider.Instance.RequestListOfFaces(_id, _hardwareId, requestListFacesData);
            }

            if (this.rdbGetOnlyNewFaces.Checked)
            {
                RequestListFacesData requestListFacesData = new RequestListFacesData()
                {
                    CredencialStatusEnum = CredencialStatusTypeEnum.OnlyReleased,
                    FacialStatusEnum = FacialStatusTypeEnum.OnlyNewFaces,
                };

                CommunicationProvider.Instance.RequestListOfFaces(_id, _hardwareId, requestListFacesData);
            }

            if (this.rdbGetFaceByCode.Checked)
            {
                // Sends the card code as typed, up to the box's 16-character limit; an empty box
                // is passed on as an empty string.
                RequestFaceData requestFaceData = new RequestFaceData()
                {
                    Code = this.txtCodCartao.Text,
                };

                CommunicationProvider.Instance.RequestFace(_id, _hardwareId, requestFaceData);
            }
        }

        #endregion

        #region Código gerado pelo "Designer"

        /// <summary>
        /// Disposes the designer container when called from Dispose(), then lets the base Form
        /// release its controls.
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.rdbGetFaceByCode = new System.Windows.Forms.RadioButton();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.rdbGetOnlyNewFaces = new System.Windows.Forms.RadioButton();
            this.rdbGetAllFaces = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.txtCodCartao);
            this.groupBox1.Controls.Add(this.lblCodCartao);
            this.groupBox1.Controls.Add(this.rdbGetFaceByCode);
            this.groupBox1.Controls.Add(this.btnEnviarComando);
            this.groupBox1.Controls.Add(this.rdbGetOnlyNewFaces);
            this.groupBox1.Controls.Add(this.rdbGetAllFaces);
            this.groupBox1.Location = new System.Drawing.Point(28, 25);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(367, 141);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comando solicita lista de faces";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(39, 105);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 20);
            this.txtCodCartao.TabIndex = 29;
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(36, 87);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(88, 13);
            this.lblCodCartao.TabIndex = 28;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // rdbGetFaceByCode
            // 
            this.rdbGetFaceByCode.AutoSize = true;
            this.rdbGetFaceByCode.Location = new System.Drawing.Point(19, 68);
            this.rdbGetFaceByCode.Name = "rdbGetFaceByCode";
            this.rdbGetFaceByCode.Size = new System.Drawing.Size(121, 17);
            this.rdbGetFaceByCode.TabIndex = 3;
            this.rdbGetFaceByCode.Text = "Obter por credencial";
            this.rdbGetFaceByCode.UseVisualStyleBackColor = true;
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(219, 102);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(116, 23);
            this.btnEnviarComando.TabIndex = 2;
            this.btnEnviarComando.Text = "Enviar Comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // rdbGetOnlyNewFaces
            // 
            this.rdbGetOnlyNewFaces.AutoSize = true;
            this.rdbGetOnlyNewFaces.Location = new System.Drawing.Point(19, 45);
            this.rdbGetOnlyNewFaces.Name = "rdbGetOnlyNewFaces";
            this.rdbGetOnlyNewFaces.Size = new System.Drawing.Size(167, 17);
            this.rdbGetOnlyNewFaces.TabIndex = 1;
            this.rdbGetOnlyNewFaces.Text = "Obter apenas as novas Faces";
            this.rdbGetOnlyNewFaces.UseVisualStyleBackColor = true;
            // 
            // rdbGetAllFaces
            // 
            this.rdbGetAllFaces.AutoSize = true;
            this.rdbGetAllFaces.Checked = true;
            this.rdbGetAllFaces.Location = new System.Drawing.Point(19, 23);
            this.rdbGetAllFaces.Name = "rdbGetAllFaces";
            this.rdbGetAllFaces.Size = new System.Drawing.Size(126, 17);
            this.rdbGetAllFaces.TabIndex = 0;
            this.rdbGetAllFaces.TabStop = true;
            this.rdbGetAllFaces.Text = "Obter todas as Faces";
            this.rdbGetAllFaces.UseVisualStyleBackColor = true;
            // 
            // FormRequestFaces
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(422, 190);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormRequestFaces";
            this.Text = "FormRequestFaces";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
