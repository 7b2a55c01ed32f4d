/*
 * Requests a device's list of fingerprints, adding credential and fingerprint filters only when
 * the protocol type string is Wiegand. For any other type, the constructor hides both filter
 * groups and shrinks the layout around the send button. The click handler checks the same type
 * again. For Wiegand it maps the two radio groups to the request's enums; otherwise it sends the
 * request with its filters left as constructed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.Communication.Provider;
using ConfigBrivevan.FormUtil;
using JaltaRen.SharedTypes.Enums;

namespace ConfigBrivevan
{
    public class FormRequestListOfFingerprints : JaltaRenBaseForm
    {
        private int _id = 0;
        private int _hardwareId = 0;
        /// <summary>
        /// Compared against ProtocolTypeEnum.Wiegand.ToString(), the enum member's name, so the
        /// match is on that exact string.
        /// </summary>
        private string _type;
        private GroupBox groupBoxRequestListOfFingerprints;
        private RadioButton radioButtonLibBloq;
        private RadioButton radioButtonBloqueado;
        private RadioButton radioButtonLiberado;
        private Label lblTipoCartao;
        private Button btnEnviarComando;
        private RadioButton radioButtonNovaAntiga;
        private RadioButton radioButtonAntiga;
        private RadioButton radioButtonNova;
        private Label lblTipoDigital;
        /// <summary>
        /// panel1 and panel2 each hold three radio buttons, forming two independent groups, so one
        /// credential choice and one fingerprint choice can be checked together.
        /// </summary>
        private Panel panel2;
        private Panel panel1;
        private System.ComponentModel.IContainer components = null;

        public FormRequestListOfFingerprints(int id, int hardwareId, string type)
        {
            InitializeComponent();

            this._id = id;
            this._hardwareId = hardwareId;
            this._type = type;

            // Must follow InitializeComponent because it hides and moves designer-created
            // controls. The form becomes 497x212, the group box 390x94, and the button moves to
            // (262, 44).
            if (_type != ProtocolTypeEnum.Wiegand.ToString())
            {
                lblTipoCartao.Visible = false;
                lblTipoDigital.Visible = false;

                panel1.Visible = false;
                panel2.Visible = false;

                this.Width = 497;
                this.Height = 212;

                groupBoxRequestListOfFingerprints.Width = 390;
                groupBoxRequestListOfFingerprints.Height = 94;

                btnEnviarComando.Top = 44;
                btnEnviarComando.Left = 262;
            }
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            RequestListOfFingerprintsData requestListOfFingerprintsData = new RequestListOfFingerprintsData();

            if (_type == ProtocolTypeEnum.Wiegand.ToString())
            {
                // Nullable so each stays empty until a checked button is found; each panel starts
                // with one button checked (Liberado and Nova).
                CredencialStatusTypeEnum? cred = null;
                JaltaRen.Communication.Common.EnumType.FingerprintStatusType? status = null;

                // Liberado, Bloqueado and LibBloq map to OnlyReleased, OnlyBlocked and
                // AllCredential. The Nova, Antiga and NovaAntiga checks below map the same way to
                // Onlynew, Onlyold and All.
                if (this.radioButtonLiberado.Checked)
                    cred = CredencialStatusTypeEnum.OnlyReleased;
                else if (this.radioButtonBloqueado.Checked)
                    cred = CredencialStatusTypeEnum.OnlyBlocked;
                else if (this.radioButtonLibBloq.Checked)
                    cred = CredencialStatusTypeEnum.AllCredential;

                if (this.radioButtonNova.Checked)
                    status = JaltaRen.Communication.Common.EnumType.FingerprintStatusType.Onlynew;
                else if (this.radioButtonAntiga.Checked)
                    status = JaltaRen.Communication.Common.EnumType.FingerprintStatusType.Onlyold;
                else if (this.radioButtonNovaAntiga.Checked)
                    status = JaltaRen.Communication.Common.EnumType.FingerprintStatusType.All;

                requestListOfFingerprintsData.CredencialStatusEnum = cred.Value;
                requestListOfFingerprintsData.FingerprintStatusType = status.Value;
            }

            // Sent for every protocol type; outside Wiegand the data object carries no filter
            // values set by this form.
            CommunicationProvider.Instance.RequestListOfFingerprints(_id, _hardwareId, requestListOfFingerprintsData);
        }

        #region Código gerado pelo "Designer"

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
            this.groupBoxRequestListOfFingerprints = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonNova = new System.Windows.Forms.RadioButton();
            this.radioButtonAntiga = new System.Windows.Forms.RadioButton();
            this.radioButtonNovaAntiga = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonLiberado = new System.Windows.Forms.RadioButton();
            this.radioButtonBloqueado = new System.Windows.Forms.RadioButton();
            this.radioButtonLibBloq = new System.Windows.Forms.RadioButton();
            this.lblTipoDigital = new System.Windows.Forms.Label();
            this.lblTipoCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxRequestListOfFingerprints.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxRequestListOfFingerprints
            // 
            this.groupBoxRequestListOfFingerprints.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxRequestListOfFingerprints.Controls.Add(this.panel2);
            this.groupBoxRequestListOfFingerprints.Controls.Add(this.panel1);
            this.groupBoxRequestListOfFingerprints.Controls.Add(this.lblTipoDigital);
            this.groupBoxRequestListOfFingerprints.Controls.Add(this.lblTipoCartao);
            this.groupBoxRequestListOfFingerprints.Controls.Add(this.btnEnviarComando);
            this.groupBoxRequestListOfFingerprints.Location = new System.Drawing.Point(42, 39);
            this.groupBoxRequestListOfFingerprints.Name = "groupBoxRequestListOfFingerprints";
            this.groupBoxRequestListOfFingerprints.Size = new System.Drawing.Size(435, 354);
            this.groupBoxRequestListOfFingerprints.TabIndex = 2;
            this.groupBoxRequestListOfFingerprints.TabStop = false;
            this.groupBoxRequestListOfFingerprints.Text = "Comando solicita lista digital";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonNova);
            this.panel2.Controls.Add(this.radioButtonAntiga);
            this.panel2.Controls.Add(this.radioButtonNovaAntiga);
            this.panel2.Location = new System.Drawing.Point(49, 184);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(146, 87);
            this.panel2.TabIndex = 44;
            // 
            // radioButtonNova
            // 
            this.radioButtonNova.AutoSize = true;
            this.radioButtonNova.Checked = true;
            this.radioButtonNova.Location = new System.Drawing.Point(3, 3);
            this.radioButtonNova.Name = "radioButtonNova";
            this.radioButtonNova.Size = new System.Drawing.Size(117, 19);
            this.radioButtonNova.TabIndex = 40;
            this.radioButtonNova.TabStop = true;
            this.radioButtonNova.Text = "Apenas as novas";
            this.radioButtonNova.UseVisualStyleBackColor = true;
            // 
            // radioButtonAntiga
            // 
            this.radioButtonAntiga.AutoSize = true;
            this.radioButtonAntiga.Location = new System.Drawing.Point(3, 28);
            this.radioButtonAntiga.Name = "radioButtonAntiga";
            this.radioButtonAntiga.Size = new System.Drawing.Size(125, 19);
            this.radioButtonAntiga.TabIndex = 41;
            this.radioButtonAntiga.TabStop = true;
            this.radioButtonAntiga.Text = "Apenas as antigas";
            this.radioButtonAntiga.UseVisualStyleBackColor = true;
            // 
            // radioButtonNovaAntiga
            // 
            this.radioButtonNovaAntiga.AutoSize = true;
            this.radioButtonNovaAntiga.Location = new System.Drawing.Point(3, 53);
            this.radioButtonNovaAntiga.Name = "radioButtonNovaAntiga";
            this.radioButtonNovaAntiga.Size = new System.Drawing.Size(112, 19);
            this.radioButtonNovaAntiga.TabIndex = 42;
            this.radioButtonNovaAntiga.TabStop = true;
            this.radioButtonNovaAntiga.Text = "Novas e antigas";
            this.radioButtonNovaAntiga.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonLiberado);
            this.panel1.Controls.Add(this.radioButtonBloqueado);
            this.panel1.Controls.Add(this.radioButtonLibBloq);
            this.panel1.Location = new System.Drawing.Point(49, 71);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(180, 83);
            this.panel1.TabIndex = 43;
            // 
            // radioButtonLiberado
            // 
            this.radioButtonLiberado.AutoSize = true;
            this.radioButtonLiberado.Checked = true;
            this.radioButtonLiberado.Location = new System.Drawing.Point(3, 3);
            this.radioButtonLiberado.Name = "radioButtonLiberado";
            this.radioButtonLiberado.Size = new System.Drawing.Size(136, 19);
            this.radioButtonLiberado.TabIndex = 33;
            this.radioButtonLiberado.TabStop = true;
            this.radioButtonLiberado.Text = "Apenas os liberados";
            this.radioButtonLiberado.UseVisualStyleBackColor = true;
            // 
            // radioButtonBloqueado
            // 
            this.radioButtonBloqueado.AutoSize = true;
            this.radioButtonBloqueado.Location = new System.Drawing.Point(3, 28);
            this.radioButtonBloqueado.Name = "radioButtonBloqueado";
            this.radioButtonBloqueado.Size = new System.Drawing.Size(150, 19);
            this.radioButtonBloqueado.TabIndex = 34;
            this.radioButtonBloqueado.TabStop = true;
            this.radioButtonBloqueado.Text = "Apenas os bloqueados";
            this.radioButtonBloqueado.UseVisualStyleBackColor = true;
            // 
            // radioButtonLibBloq
            // 
            this.radioButtonLibBloq.AutoSize = true;
            this.radioButtonLibBloq.Location = new System.Drawing.Point(3, 53);
            this.radioButtonLibBloq.Name = "radioButtonLibBloq";
            this.radioButtonLibBloq.Size = new System.Drawing.Size(158, 19);
            this.radioButtonLibBloq.TabIndex = 38;
            this.radioButtonLibBloq.TabStop = true;
            this.radioButtonLibBloq.Text = "Liberados e bloqueados";
            this.radioButtonLibBloq.UseVisualStyleBackColor = true;
            // 
            // lblTipoDigital
            // 
            this.lblTipoDigital.AutoSize = true;
            this.lblTipoDigital.Location = new System.Drawing.Point(46, 166);
            this.lblTipoDigital.Name = "lblTipoDigital";
            this.lblTipoDigital.Size = new System.Drawing.Size(143, 15);
            this.lblTipoDigital.TabIndex = 39;
            this.lblTipoDigital.Text = "Escolha o tipo da digital :";
            // 
            // lblTipoCartao
            // 
            this.lblTipoCartao.AutoSize = true;
            this.lblTipoCartao.Location = new System.Drawing.Point(46, 53);
            this.lblTipoCartao.Name = "lblTipoCartao";
            this.lblTipoCartao.Size = new System.Drawing.Size(144, 15);
            this.lblTipoCartao.TabIndex = 21;
            this.lblTipoCartao.Text = "Escolha o tipo do cartão :";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(313, 304);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormRequestListOfFingerprints
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(525, 434);
            this.Controls.Add(this.groupBoxRequestListOfFingerprints);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormRequestListOfFingerprints";
            this.Text = "Configurar Equipamento";
            this.groupBoxRequestListOfFingerprints.ResumeLayout(false);
            this.groupBoxRequestListOfFingerprints.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
