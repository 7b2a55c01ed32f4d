/*
 * Takes two yes/no choices from a dialog and sends them as one batch-mode biometrics setting
 * command for the two ids given at construction. The constructor builds the controls first and
 * then stores the ids. The button's Click handler reads both check boxes at click time, fills a
 * SetBiometricsConfigInBatchModeData and passes it to CommunicationProvider.Instance together with
 * the ids.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ConfigBrivevan.FormUtil;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;

namespace ConfigBrivevan
{
    public class FormSetBiometricsConfigInBatchMode : JaltaRenBaseForm
    {
        /// <summary>
        /// Both ids are set once by the constructor and passed unchanged to every command sent from
        /// this form.
        /// </summary>
        private int _id = 0;
        private int _hardwareId = 0;

        private GroupBox groupBoxSetBiometricsConfig;
        private Button btnEnviarComando;
        private CheckBox checkBoxSolicitaDigitalSaida;
        private CheckBox checkBoxSolicitaDigitalEntrada;
        private System.ComponentModel.IContainer components = null;

        public FormSetBiometricsConfigInBatchMode(int id, int hardwareId)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
        }

        /// <summary>
        /// Both boxes start checked in InitializeComponent, so an untouched form sends true for
        /// both entrance and exit.
        /// </summary>
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            var setBiometricsConfigInBatchModeData = new SetBiometricsConfigInBatchModeData();
            setBiometricsConfigInBatchModeData.RequestFingerprintInEntrance = checkBoxSolicitaDigitalEntrada.Checked;
            setBiometricsConfigInBatchModeData.RequestFingerprintInExit = checkBoxSolicitaDigitalSaida.Checked;
            CommunicationProvider.Instance.SetBiometricsConfigInBatchMode(_id, _hardwareId, setBiometricsConfigInBatchModeData);
        }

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
            this.groupBoxSetBiometricsConfig = new System.Windows.Forms.GroupBox();
            this.checkBoxSolicitaDigitalSaida = new System.Windows.Forms.CheckBox();
            this.checkBoxSolicitaDigitalEntrada = new System.Windows.Forms.CheckBox();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxSetBiometricsConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetBiometricsConfig
            // 
            this.groupBoxSetBiometricsConfig.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxSetBiometricsConfig.Controls.Add(this.checkBoxSolicitaDigitalSaida);
            this.groupBoxSetBiometricsConfig.Controls.Add(this.checkBoxSolicitaDigitalEntrada);
            this.groupBoxSetBiometricsConfig.Controls.Add(this.btnEnviarComando);
            this.groupBoxSetBiometricsConfig.Location = new System.Drawing.Point(42, 39);
            this.groupBoxSetBiometricsConfig.Name = "groupBoxSetBiometricsConfig";
            this.groupBoxSetBiometricsConfig.Size = new System.Drawing.Size(435, 184);
            this.groupBoxSetBiometricsConfig.TabIndex = 2;
            this.groupBoxSetBiometricsConfig.TabStop = false;
            this.groupBoxSetBiometricsConfig.Text = "Comando configura leitura da biometria em batch";
            // 
            // checkBoxSolicitaDigitalSaida
            // 
            this.checkBoxSolicitaDigitalSaida.AutoSize = true;
            this.checkBoxSolicitaDigitalSaida.Checked = true;
            this.checkBoxSolicitaDigitalSaida.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSolicitaDigitalSaida.Location = new System.Drawing.Point(49, 77);
            this.checkBoxSolicitaDigitalSaida.Name = "checkBoxSolicitaDigitalSaida";
            this.checkBoxSolicitaDigitalSaida.Size = new System.Drawing.Size(135, 17);
            this.checkBoxSolicitaDigitalSaida.TabIndex = 28;
            this.checkBoxSolicitaDigitalSaida.Text = "Solicita digital na saída";
            this.checkBoxSolicitaDigitalSaida.UseVisualStyleBackColor = true;
            // 
            // checkBoxSolicitaDigitalEntrada
            // 
            this.checkBoxSolicitaDigitalEntrada.AutoSize = true;
            this.checkBoxSolicitaDigitalEntrada.Checked = true;
            this.checkBoxSolicitaDigitalEntrada.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSolicitaDigitalEntrada.Location = new System.Drawing.Point(49, 52);
            this.checkBoxSolicitaDigitalEntrada.Name = "checkBoxSolicitaDigitalEntrada";
            this.checkBoxSolicitaDigitalEntrada.Size = new System.Drawing.Size(144, 17);
            this.checkBoxSolicitaDigitalEntrada.TabIndex = 26;
            this.checkBoxSolicitaDigitalEntrada.Text = "Solicita digital na entrada";
            this.checkBoxSolicitaDigitalEntrada.UseVisualStyleBackColor = true;
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(313, 134);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormSetBiometricsConfigInBatchMode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(525, 264);
            this.Controls.Add(this.groupBoxSetBiometricsConfig);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormSetBiometricsConfigInBatchMode";
            this.Text = "Configurar Equipamento";
            this.groupBoxSetBiometricsConfig.ResumeLayout(false);
            this.groupBoxSetBiometricsConfig.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
