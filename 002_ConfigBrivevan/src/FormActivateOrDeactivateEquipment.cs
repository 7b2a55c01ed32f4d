/*
 * A dialog that sends one command to turn a piece of equipment on or off and to set whether it
 * controls access. The constructor keeps the two identifiers. Clicking the send button reads the
 * two radio-button pairs into an ActivateOrDeactivateEquipmentData and hands it, with both
 * identifiers, to the shared CommunicationProvider instance.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    public class FormActivateOrDeactivateEquipment : FormUtil.JaltaRenBaseForm
    {
        /// <summary>
        /// These identifiers are set once after InitializeComponent and are forwarded unchanged
        /// with every command.
        /// </summary>
        private int _id;
        private int _hardwareId;

        private GroupBox groupBoxActivateOrDeactivateEquip;
        private RadioButton radioButtonAcessoNaoControlado;
        private RadioButton radioButtonAcessoControlado;
        private Label lblAtivadoDesativado;
        private Button btnEnviarComando;
        private Label lblAcessoControladoNaoControlado;
        private Panel panel2;
        private Panel panel1;
        private RadioButton radioButtonAtivado;
        private RadioButton radioButtonDesativado;
        private System.ComponentModel.IContainer components = null;
        public FormActivateOrDeactivateEquipment( int id, int hardwareId )
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
        }
        /// <summary>
        /// Evento que fica observando o botão de envio do comando da janela ativa ou desativa equipamento
        /// </summary>
        private void btnEnviarComando_Click( object sender, EventArgs e )
        {
            // Each radio pair sits in its own panel, so the pairs switch independently. Only the
            // first button of each pair is read, and false therefore means Desativado or Acesso
            // não controlado. Both start checked.
            ActivateOrDeactivateEquipmentData reader = new ActivateOrDeactivateEquipmentData();
            reader.Activated = radioButtonAtivado.Checked;
            reader.ControlledAccess = radioButtonAcessoControlado.Checked;

            CommunicationProvider.Instance.ActivateOrDeactivateEquipment( _id, _hardwareId, reader );
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.groupBoxActivateOrDeactivateEquip = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButtonAcessoNaoControlado = new System.Windows.Forms.RadioButton();
            this.radioButtonAcessoControlado = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButtonAtivado = new System.Windows.Forms.RadioButton();
            this.radioButtonDesativado = new System.Windows.Forms.RadioButton();
            this.lblAcessoControladoNaoControlado = new System.Windows.Forms.Label();
            this.lblAtivadoDesativado = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxActivateOrDeactivateEquip.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxActivateOrDeactivateEquip
            // 
            this.groupBoxActivateOrDeactivateEquip.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxActivateOrDeactivateEquip.Controls.Add(this.panel2);
            this.groupBoxActivateOrDeactivateEquip.Controls.Add(this.panel1);
            this.groupBoxActivateOrDeactivateEquip.Controls.Add(this.lblAcessoControladoNaoControlado);
            this.groupBoxActivateOrDeactivateEquip.Controls.Add(this.lblAtivadoDesativado);
            this.groupBoxActivateOrDeactivateEquip.Controls.Add(this.btnEnviarComando);
            this.groupBoxActivateOrDeactivateEquip.Location = new System.Drawing.Point(42, 39);
            this.groupBoxActivateOrDeactivateEquip.Name = "groupBoxActivateOrDeactivateEquip";
            this.groupBoxActivateOrDeactivateEquip.Size = new System.Drawing.Size(409, 294);
            this.groupBoxActivateOrDeactivateEquip.TabIndex = 2;
            this.groupBoxActivateOrDeactivateEquip.TabStop = false;
            this.groupBoxActivateOrDeactivateEquip.Text = "Comando ativa ou desativa equipamento";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButtonAcessoNaoControlado);
            this.panel2.Controls.Add(this.radioButtonAcessoControlado);
            this.panel2.Location = new System.Drawing.Point(49, 160);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(162, 55);
            this.panel2.TabIndex = 41;
            // 
            // radioButtonAcessoNaoControlado
            // 
            this.radioButtonAcessoNaoControlado.AutoSize = true;
            this.radioButtonAcessoNaoControlado.Location = new System.Drawing.Point(3, 28);
            this.radioButtonAcessoNaoControlado.Name = "radioButtonAcessoNaoControlado";
            this.radioButtonAcessoNaoControlado.Size = new System.Drawing.Size(149, 19);
            this.radioButtonAcessoNaoControlado.TabIndex = 36;
            this.radioButtonAcessoNaoControlado.Text = "Acesso não controlado";
            this.radioButtonAcessoNaoControlado.UseVisualStyleBackColor = true;
            // 
            // radioButtonAcessoControlado
            // 
            this.radioButtonAcessoControlado.AutoSize = true;
            this.radioButtonAcessoControlado.Checked = true;
            this.radioButtonAcessoControlado.Location = new System.Drawing.Point(3, 3);
            this.radioButtonAcessoControlado.Name = "radioButtonAcessoControlado";
            this.radioButtonAcessoControlado.Size = new System.Drawing.Size(125, 19);
            this.radioButtonAcessoControlado.TabIndex = 35;
            this.radioButtonAcessoControlado.TabStop = true;
            this.radioButtonAcessoControlado.Text = "Acesso controlado";
            this.radioButtonAcessoControlado.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonAtivado);
            this.panel1.Controls.Add(this.radioButtonDesativado);
            this.panel1.Location = new System.Drawing.Point(49, 71);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(162, 54);
            this.panel1.TabIndex = 40;
            // 
            // radioButtonAtivado
            // 
            this.radioButtonAtivado.AutoSize = true;
            this.radioButtonAtivado.Checked = true;
            this.radioButtonAtivado.Location = new System.Drawing.Point(3, 3);
            this.radioButtonAtivado.Name = "radioButtonAtivado";
            this.radioButtonAtivado.Size = new System.Drawing.Size(64, 19);
            this.radioButtonAtivado.TabIndex = 38;
            this.radioButtonAtivado.TabStop = true;
            this.radioButtonAtivado.Text = "Ativado";
            this.radioButtonAtivado.UseVisualStyleBackColor = true;
            // 
            // radioButtonDesativado
            // 
            this.radioButtonDesativado.AutoSize = true;
            this.radioButtonDesativado.Location = new System.Drawing.Point(3, 28);
            this.radioButtonDesativado.Name = "radioButtonDesativado";
            this.radioButtonDesativado.Size = new System.Drawing.Size(86, 19);
            this.radioButtonDesativado.TabIndex = 39;
            this.radioButtonDesativado.Text = "Desativado";
            this.radioButtonDesativado.UseVisualStyleBackColor = true;
            // 
            // lblAcessoControladoNaoControlado
            // 
            this.lblAcessoControladoNaoControlado.AutoSize = true;
            this.lblAcessoControladoNaoControlado.Location = new System.Drawing.Point(46, 142);
            this.lblAcessoControladoNaoControlado.Name = "lblAcessoControladoNaoControlado";
            this.lblAcessoControladoNaoControlado.Size = new System.Drawing.Size(340, 15);
            this.lblAcessoControladoNaoControlado.TabIndex = 37;
            this.lblAcessoControladoNaoControlado.Text = "Escolha se o equipamento fará o controle de acesso ou não :";
            // 
            // lblAtivadoDesativado
            // 
            this.lblAtivadoDesativado.AutoSize = true;
            this.lblAtivadoDesativado.Location = new System.Drawing.Point(46, 53);
            this.lblAtivadoDesativado.Name = "lblAtivadoDesativado";
            this.lblAtivadoDesativado.Size = new System.Drawing.Size(195, 15);
            this.lblAtivadoDesativado.TabIndex = 21;
            this.lblAtivadoDesativado.Text = "Escolha o status do equipamento :";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(282, 263);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormActivateOrDeactivateEquipment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(501, 374);
            this.Controls.Add(this.groupBoxActivateOrDeactivateEquip);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormActivateOrDeactivateEquipment";
            this.Text = "Configurar Equipamento";
            this.groupBoxActivateOrDeactivateEquip.ResumeLayout(false);
            this.groupBoxActivateOrDeactivateEquip.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
