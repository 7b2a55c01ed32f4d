/*
 * Lets the user choose how the device reads smart cards, and sends that choice as a
 * ReadingCardConfigData through the shared CommunicationProvider instance. Six radio buttons in
 * one group box select the reading format. Their CheckedChanged handlers all call the same helper,
 * which enables the config-file box only for choices other than Desativada and Lê ID. On the
 * button click, the handler reads the smart-card format text, the selected radio and the
 * config-file name, builds the data object and sends it with the ids captured in the constructor.
 */
using System;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Provider;
using System.Collections.Generic;
using ConfigBrivevan.FormUtil;
using System.Drawing;
using System.ComponentModel;

namespace ConfigBrivevan
{
    public class FormReadingCardConfig : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private GroupBox groupBoxBarCardEncryption;
        private RadioButton radioButtonLEMatricula;
        private RadioButton radioButtonLeID;
        private RadioButton radioButtonDesativada;
        private Label lblTipoCriptografia;
        private Button btnEnviarComando;
        private Label lblArquivoConfigCFG;
        private TextBox txtArquivoConfigCfg;
        private RadioButton radioButtonFormatEspSmartCard2;
        private RadioButton radioButtonFormatEspSmartCard1;
        private RadioButton radioButtonLeMatriculaHex;
        private Label label1;
        private TextBox txtFormatoSmartCard;
        private IContainer components = null;

        public FormReadingCardConfig(int id, int hardwareId)
        {
            _id = id;
            _hardwareId = hardwareId;
            
            InitializeComponent();
            // The designer checks Desativada before wiring its CheckedChanged handler, so no
            // handler runs during setup, and the box must be disabled here to match that default.
            this.txtArquivoConfigCfg.Enabled = false;
        }

        /// <summary>
        /// Returns false for Desativada or Lê ID and true for the other four choices; for example,
        /// Lê Matricula Hexadecimal enables the box.
        /// </summary>
        private bool EnabledTxtArquivoConfigCfg()
        {

            if (this.radioButtonDesativada.Checked || this.radioButtonLeID.Checked)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both the old and the new button. Each handler
        /// recomputes from the current state, so the outcome is the same whichever fires last.
        /// </summary>
        private void radioButtonDesativada_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void radioButtonLeID_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void radioButtonLEMatricula_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void radioButtonFormatEspSmartCard1_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void radioButtonFormatEspSmartCard2_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void radioButtonLeMatriculaHex_CheckedChanged(object sender, EventArgs e)
        {
            this.txtArquivoConfigCfg.Enabled = EnabledTxtArquivoConfigCfg();
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            ReadingCardConfigData oData = new ReadingCardConfigData();

            Dictionary<FormatReadingTypeEnum, string> oDictionary = new Dictionary<FormatReadingTypeEnum, string>();
            // The dictionary holds exactly one entry, keyed by SmartCardFormat, with the text box
            // contents as typed.
            oDictionary.Add(FormatReadingTypeEnum.SmartCardFormat, txtFormatoSmartCard.Text);

            oData.CardFormatDictionary = oDictionary;

            // The six radios share one group box, so at most one is checked and only its branch
            // applies.
            if (radioButtonDesativada.Checked)
            {
                oData.FormatReadingRegistrationNumber  = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.Deativated;
            }
            else if (radioButtonLeID.Checked)
            {
                oData.FormatReadingRegistrationNumber = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.GetID;
            }
            else if (radioButtonLEMatricula.Checked)
            {
                oData.FormatReadingRegistrationNumber = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.GetRegistration;
            }

            else if(radioButtonFormatEspSmartCard1.Checked)
            {
                oData.FormatReadingRegistrationNumber = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.SpecialFormatSmartCard1;
            }

            
            else if (radioButtonFormatEspSmartCard2.Checked)
            {
                oData.FormatReadingRegistrationNumber = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.SpecialFormatSmartCard2;
            }

            
            else if (radioButtonLeMatriculaHex.Checked)
            {
                oData.FormatReadingRegistrationNumber = JaltaRen.SharedTypes.Enums.FormatReadingRegistrationNumberNewType.GetRegistrationHex;
            }
          
            // The file name is read even while its box is disabled, so choosing Lê ID still sends
            // the default SmartCard.cfg, or whatever was last typed.
            oData.CfgFileName = txtArquivoConfigCfg.Text;

            // Sends the built data with the two constructor ids on every click.
            CommunicationProvider.Instance.SetReadingCardConfig(_id, _hardwareId, oData);
        }

        #region Web Events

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
            this.groupBoxBarCardEncryption = new System.Windows.Forms.GroupBox();
            this.lblArquivoConfigCFG = new System.Windows.Forms.Label();
            this.txtArquivoConfigCfg = new System.Windows.Forms.TextBox();
            this.radioButtonFormatEspSmartCard2 = new System.Windows.Forms.RadioButton();
            this.radioButtonFormatEspSmartCard1 = new System.Windows.Forms.RadioButton();
            this.radioButtonLeMatriculaHex = new System.Windows.Forms.RadioButton();
            this.radioButtonLEMatricula = new System.Windows.Forms.RadioButton();
            this.radioButtonLeID = new System.Windows.Forms.RadioButton();
            this.radioButtonDesativada = new System.Windows.Forms.RadioButton();
            this.lblTipoCriptografia = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtFormatoSmartCard = new System.Windows.Forms.TextBox();
            this.groupBoxBarCardEncryption.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBarCardEncryption
            // 
            this.groupBoxBarCardEncryption.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxBarCardEncryption.Controls.Add(this.label1);
            this.groupBoxBarCardEncryption.Controls.Add(this.txtFormatoSmartCard);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblArquivoConfigCFG);
            this.groupBoxBarCardEncryption.Controls.Add(this.txtArquivoConfigCfg);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonFormatEspSmartCard2);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonFormatEspSmartCard1);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonLeMatriculaHex);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonLEMatricula);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonLeID);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonDesativada);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblTipoCriptografia);
            this.groupBoxBarCardEncryption.Controls.Add(this.btnEnviarComando);
            this.groupBoxBarCardEncryption.Location = new System.Drawing.Point(42, 39);
            this.groupBoxBarCardEncryption.Name = "groupBoxBarCardEncryption";
            this.groupBoxBarCardEncryption.Size = new System.Drawing.Size(435, 354);
            this.groupBoxBarCardEncryption.TabIndex = 1;
            this.groupBoxBarCardEncryption.TabStop = false;
            this.groupBoxBarCardEncryption.Text = "Configuração de Leitura";
            // 
            // lblArquivoConfigCFG
            // 
            this.lblArquivoConfigCFG.AutoSize = true;
            this.lblArquivoConfigCFG.Location = new System.Drawing.Point(24, 245);
            this.lblArquivoConfigCFG.Name = "lblArquivoConfigCFG";
            this.lblArquivoConfigCFG.Size = new System.Drawing.Size(141, 15);
            this.lblArquivoConfigCFG.TabIndex = 40;
            this.lblArquivoConfigCFG.Text = "Arquivo de configuração:";
            // 
            // txtArquivoConfigCfg
            // 
            this.txtArquivoConfigCfg.Location = new System.Drawing.Point(24, 262);
            this.txtArquivoConfigCfg.Name = "txtArquivoConfigCfg";
            this.txtArquivoConfigCfg.Size = new System.Drawing.Size(385, 21);
            this.txtArquivoConfigCfg.TabIndex = 39;
            this.txtArquivoConfigCfg.Text = "SmartCard.cfg";
            // 
            // radioButtonFormatEspSmartCard2
            // 
            this.radioButtonFormatEspSmartCard2.AutoSize = true;
            this.radioButtonFormatEspSmartCard2.Location = new System.Drawing.Point(57, 182);
            this.radioButtonFormatEspSmartCard2.Name = "radioButtonFormatEspSmartCard2";
            this.radioButtonFormatEspSmartCard2.Size = new System.Drawing.Size(196, 19);
            this.radioButtonFormatEspSmartCard2.TabIndex = 38;
            this.radioButtonFormatEspSmartCard2.TabStop = true;
            this.radioButtonFormatEspSmartCard2.Text = "Formato Especial Smart Card 2";
            this.radioButtonFormatEspSmartCard2.UseVisualStyleBackColor = true;
            this.radioButtonFormatEspSmartCard2.CheckedChanged += new System.EventHandler(this.radioButtonFormatEspSmartCard2_CheckedChanged);
            // 
            // radioButtonFormatEspSmartCard1
            // 
            this.radioButtonFormatEspSmartCard1.AutoSize = true;
            this.radioButtonFormatEspSmartCard1.Location = new System.Drawing.Point(57, 157);
            this.radioButtonFormatEspSmartCard1.Name = "radioButtonFormatEspSmartCard1";
            this.radioButtonFormatEspSmartCard1.Size = new System.Drawing.Size(196, 19);
            this.radioButtonFormatEspSmartCard1.TabIndex = 37;
            this.radioButtonFormatEspSmartCard1.TabStop = true;
            this.radioButtonFormatEspSmartCard1.Text = "Formato Especial Smart Card 1";
            this.radioButtonFormatEspSmartCard1.UseVisualStyleBackColor = true;
            this.radioButtonFormatEspSmartCard1.CheckedChanged += new System.EventHandler(this.radioButtonFormatEspSmartCard1_CheckedChanged);
            // 
            // radioButtonLeMatriculaHex
            // 
            this.radioButtonLeMatriculaHex.AutoSize = true;
            this.radioButtonLeMatriculaHex.Location = new System.Drawing.Point(57, 207);
            this.radioButtonLeMatriculaHex.Name = "radioButtonLeMatriculaHex";
            this.radioButtonLeMatriculaHex.Size = new System.Drawing.Size(169, 19);
            this.radioButtonLeMatriculaHex.TabIndex = 36;
            this.radioButtonLeMatriculaHex.TabStop = true;
            this.radioButtonLeMatriculaHex.Text = "Lê Matricula Hexadecimal";
            this.radioButtonLeMatriculaHex.UseVisualStyleBackColor = true;
            this.radioButtonLeMatriculaHex.CheckedChanged += new System.EventHandler(this.radioButtonLeMatriculaHex_CheckedChanged);
            // 
            // radioButtonLEMatricula
            // 
            this.radioButtonLEMatricula.AutoSize = true;
            this.radioButtonLEMatricula.Location = new System.Drawing.Point(57, 132);
            this.radioButtonLEMatricula.Name = "radioButtonLEMatricula";
            this.radioButtonLEMatricula.Size = new System.Drawing.Size(93, 19);
            this.radioButtonLEMatricula.TabIndex = 35;
            this.radioButtonLEMatricula.TabStop = true;
            this.radioButtonLEMatricula.Text = "Lê Matricula";
            this.radioButtonLEMatricula.UseVisualStyleBackColor = true;
            this.radioButtonLEMatricula.CheckedChanged += new System.EventHandler(this.radioButtonLEMatricula_CheckedChanged);
            // 
            // radioButtonLeID
            // 
            this.radioButtonLeID.AutoSize = true;
            this.radioButtonLeID.Location = new System.Drawing.Point(57, 107);
            this.radioButtonLeID.Name = "radioButtonLeID";
            this.radioButtonLeID.Size = new System.Drawing.Size(54, 19);
            this.radioButtonLeID.TabIndex = 34;
            this.radioButtonLeID.TabStop = true;
            this.radioButtonLeID.Text = "Lê ID";
            this.radioButtonLeID.UseVisualStyleBackColor = true;
            this.radioButtonLeID.CheckedChanged += new System.EventHandler(this.radioButtonLeID_CheckedChanged);
            // 
            // radioButtonDesativada
            // 
            this.radioButtonDesativada.AutoSize = true;
            this.radioButtonDesativada.Checked = true;
            this.radioButtonDesativada.Location = new System.Drawing.Point(57, 82);
            this.radioButtonDesativada.Name = "radioButtonDesativada";
            this.radioButtonDesativada.Size = new System.Drawing.Size(86, 19);
            this.radioButtonDesativada.TabIndex = 33;
            this.radioButtonDesativada.TabStop = true;
            this.radioButtonDesativada.Text = "Desativada";
            this.radioButtonDesativada.UseVisualStyleBackColor = true;
            this.radioButtonDesativada.CheckedChanged += new System.EventHandler(this.radioButtonDesativada_CheckedChanged);
            // 
            // lblTipoCriptografia
            // 
            this.lblTipoCriptografia.AutoSize = true;
            this.lblTipoCriptografia.Location = new System.Drawing.Point(54, 61);
            this.lblTipoCriptografia.Name = "lblTipoCriptografia";
            this.lblTipoCriptografia.Size = new System.Drawing.Size(304, 15);
            this.lblTipoCriptografia.TabIndex = 29;
            this.lblTipoCriptografia.Text = "Escolha um tipo de leitura para os cartões Smart Card:";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(288, 299);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(121, 29);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(25, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(121, 15);
            this.label1.TabIndex = 42;
            this.label1.Text = "Formato Smart Card:";
            // 
            // txtFormatoSmartCard
            // 
            this.txtFormatoSmartCard.Location = new System.Drawing.Point(25, 37);
            this.txtFormatoSmartCard.Name = "txtFormatoSmartCard";
            this.txtFormatoSmartCard.Size = new System.Drawing.Size(385, 21);
            this.txtFormatoSmartCard.TabIndex = 41;
            this.txtFormatoSmartCard.Text = "IIIIOOOOOOOOOOOO";
            // 
            // FormReadingCardConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 434);
            this.Controls.Add(this.groupBoxBarCardEncryption);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.MaximizeBox = false;
            this.Name = "FormReadingCardConfig";
            this.Text = "Configurar Equipamento";
            this.groupBoxBarCardEncryption.ResumeLayout(false);
            this.groupBoxBarCardEncryption.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
