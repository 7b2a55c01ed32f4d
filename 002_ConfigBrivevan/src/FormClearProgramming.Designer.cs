namespace ConfigBrivevan
{
    partial class FormClearProgramming
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnEnviarComando;
        private System.Windows.Forms.Label lblTipoLista;
        private System.Windows.Forms.GroupBox groupBoxClearConfiguration;
        private System.Windows.Forms.ComboBox comboBoxListType;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.lblTipoLista = new System.Windows.Forms.Label();
            this.groupBoxClearConfiguration = new System.Windows.Forms.GroupBox();
            this.comboBoxListType = new System.Windows.Forms.ComboBox();
            this.groupBoxClearConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(261, 123);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // lblTipoLista
            // 
            this.lblTipoLista.AutoSize = true;
            this.lblTipoLista.Location = new System.Drawing.Point(46, 53);
            this.lblTipoLista.Name = "lblTipoLista";
            this.lblTipoLista.Size = new System.Drawing.Size(129, 15);
            this.lblTipoLista.TabIndex = 21;
            this.lblTipoLista.Text = "Escolha o tipo de lista:";
            // 
            // groupBoxClearConfiguration
            // 
            this.groupBoxClearConfiguration.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxClearConfiguration.Controls.Add(this.comboBoxListType);
            this.groupBoxClearConfiguration.Controls.Add(this.lblTipoLista);
            this.groupBoxClearConfiguration.Controls.Add(this.btnEnviarComando);
            this.groupBoxClearConfiguration.Location = new System.Drawing.Point(42, 39);
            this.groupBoxClearConfiguration.Name = "groupBoxClearConfiguration";
            this.groupBoxClearConfiguration.Size = new System.Drawing.Size(380, 166);
            this.groupBoxClearConfiguration.TabIndex = 1;
            this.groupBoxClearConfiguration.TabStop = false;
            this.groupBoxClearConfiguration.Text = "Comando limpa configuração";
            // 
            // comboBoxListType
            // 
            this.comboBoxListType.FormattingEnabled = true;
            this.comboBoxListType.Location = new System.Drawing.Point(199, 50);
            this.comboBoxListType.Name = "comboBoxListType";
            this.comboBoxListType.Size = new System.Drawing.Size(166, 23);
            this.comboBoxListType.TabIndex = 41;
            // 
            // FormClearProgramming
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(478, 258);
            this.Controls.Add(this.groupBoxClearConfiguration);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormClearProgramming";
            this.Text = "Configurar Equipamento";
            this.groupBoxClearConfiguration.ResumeLayout(false);
            this.groupBoxClearConfiguration.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
