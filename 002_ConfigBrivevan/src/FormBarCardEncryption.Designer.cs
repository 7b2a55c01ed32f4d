namespace ConfigBrivevan
{
    partial class FormBarCardEncryption
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.groupBoxBarCardEncryption = new System.Windows.Forms.GroupBox();
            this.comboBoxVerificador2 = new System.Windows.Forms.ComboBox();
            this.comboBoxVerificador1 = new System.Windows.Forms.ComboBox();
            this.lblVerificador2 = new System.Windows.Forms.Label();
            this.txtVetor2 = new System.Windows.Forms.TextBox();
            this.lblVetor2 = new System.Windows.Forms.Label();
            this.radioButton12Digitos = new System.Windows.Forms.RadioButton();
            this.radioButton8Digitos = new System.Windows.Forms.RadioButton();
            this.radioButtonDesativada = new System.Windows.Forms.RadioButton();
            this.lblTipoCriptografia = new System.Windows.Forms.Label();
            this.txtVetor1 = new System.Windows.Forms.TextBox();
            this.lblVetor1 = new System.Windows.Forms.Label();
            this.lblVerificador1 = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxBarCardEncryption.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxBarCardEncryption
            // 
            this.groupBoxBarCardEncryption.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxBarCardEncryption.Controls.Add(this.comboBoxVerificador2);
            this.groupBoxBarCardEncryption.Controls.Add(this.comboBoxVerificador1);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblVerificador2);
            this.groupBoxBarCardEncryption.Controls.Add(this.txtVetor2);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblVetor2);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButton12Digitos);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButton8Digitos);
            this.groupBoxBarCardEncryption.Controls.Add(this.radioButtonDesativada);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblTipoCriptografia);
            this.groupBoxBarCardEncryption.Controls.Add(this.txtVetor1);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblVetor1);
            this.groupBoxBarCardEncryption.Controls.Add(this.lblVerificador1);
            this.groupBoxBarCardEncryption.Controls.Add(this.btnEnviarComando);
            this.groupBoxBarCardEncryption.Location = new System.Drawing.Point(42, 39);
            this.groupBoxBarCardEncryption.Name = "groupBoxBarCardEncryption";
            this.groupBoxBarCardEncryption.Size = new System.Drawing.Size(435, 354);
            this.groupBoxBarCardEncryption.TabIndex = 1;
            this.groupBoxBarCardEncryption.TabStop = false;
            this.groupBoxBarCardEncryption.Text = "Comando criptografia de cartões barras";
            // 
            // comboBoxVerificador2
            // 
            this.comboBoxVerificador2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerificador2.Enabled = false;
            this.comboBoxVerificador2.FormattingEnabled = true;
            this.comboBoxVerificador2.IntegralHeight = false;
            this.comboBoxVerificador2.Items.AddRange(new object[] {
            "Nenhum verificador",
            "10",
            "14"});
            this.comboBoxVerificador2.Location = new System.Drawing.Point(224, 239);
            this.comboBoxVerificador2.Name = "comboBoxVerificador2";
            this.comboBoxVerificador2.Size = new System.Drawing.Size(136, 23);
            this.comboBoxVerificador2.TabIndex = 40;
            // 
            // comboBoxVerificador1
            // 
            this.comboBoxVerificador1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVerificador1.FormattingEnabled = true;
            this.comboBoxVerificador1.IntegralHeight = false;
            this.comboBoxVerificador1.Items.AddRange(new object[] {
            "Nenhum verificador"});
            this.comboBoxVerificador1.Location = new System.Drawing.Point(224, 178);
            this.comboBoxVerificador1.Name = "comboBoxVerificador1";
            this.comboBoxVerificador1.Size = new System.Drawing.Size(136, 23);
            this.comboBoxVerificador1.TabIndex = 39;
            // 
            // lblVerificador2
            // 
            this.lblVerificador2.AutoSize = true;
            this.lblVerificador2.Location = new System.Drawing.Point(221, 221);
            this.lblVerificador2.Name = "lblVerificador2";
            this.lblVerificador2.Size = new System.Drawing.Size(75, 15);
            this.lblVerificador2.TabIndex = 38;
            this.lblVerificador2.Text = "Verificador 2";
            // 
            // txtVetor2
            // 
            this.txtVetor2.Location = new System.Drawing.Point(49, 239);
            this.txtVetor2.MaxLength = 14;
            this.txtVetor2.Name = "txtVetor2";
            this.txtVetor2.Size = new System.Drawing.Size(109, 21);
            this.txtVetor2.TabIndex = 37;
            this.txtVetor2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // lblVetor2
            // 
            this.lblVetor2.AutoSize = true;
            this.lblVetor2.Location = new System.Drawing.Point(46, 221);
            this.lblVetor2.Name = "lblVetor2";
            this.lblVetor2.Size = new System.Drawing.Size(45, 15);
            this.lblVetor2.TabIndex = 36;
            this.lblVetor2.Text = "Vetor 2";
            // 
            // radioButton12Digitos
            // 
            this.radioButton12Digitos.AutoSize = true;
            this.radioButton12Digitos.Location = new System.Drawing.Point(49, 121);
            this.radioButton12Digitos.Name = "radioButton12Digitos";
            this.radioButton12Digitos.Size = new System.Drawing.Size(72, 17);
            this.radioButton12Digitos.TabIndex = 35;
            this.radioButton12Digitos.TabStop = true;
            this.radioButton12Digitos.Text = "12 dígitos";
            this.radioButton12Digitos.UseVisualStyleBackColor = true;
            this.radioButton12Digitos.CheckedChanged += new System.EventHandler(this.radioButton12Digitos_CheckedChanged);
            // 
            // radioButton8Digitos
            // 
            this.radioButton8Digitos.AutoSize = true;
            this.radioButton8Digitos.Location = new System.Drawing.Point(49, 96);
            this.radioButton8Digitos.Name = "radioButton8Digitos";
            this.radioButton8Digitos.Size = new System.Drawing.Size(66, 17);
            this.radioButton8Digitos.TabIndex = 34;
            this.radioButton8Digitos.TabStop = true;
            this.radioButton8Digitos.Text = "8 dígitos";
            this.radioButton8Digitos.UseVisualStyleBackColor = true;
            this.radioButton8Digitos.CheckedChanged += new System.EventHandler(this.radioButton8Digitos_CheckedChanged);
            // 
            // radioButtonDesativada
            // 
            this.radioButtonDesativada.AutoSize = true;
            this.radioButtonDesativada.Checked = true;
            this.radioButtonDesativada.Location = new System.Drawing.Point(49, 71);
            this.radioButtonDesativada.Name = "radioButtonDesativada";
            this.radioButtonDesativada.Size = new System.Drawing.Size(79, 17);
            this.radioButtonDesativada.TabIndex = 33;
            this.radioButtonDesativada.TabStop = true;
            this.radioButtonDesativada.Text = "Desativada";
            this.radioButtonDesativada.UseVisualStyleBackColor = true;
            this.radioButtonDesativada.CheckedChanged += new System.EventHandler(this.radioButtonDesativada_CheckedChanged);
            // 
            // lblTipoCriptografia
            // 
            this.lblTipoCriptografia.AutoSize = true;
            this.lblTipoCriptografia.Location = new System.Drawing.Point(46, 53);
            this.lblTipoCriptografia.Name = "lblTipoCriptografia";
            this.lblTipoCriptografia.Size = new System.Drawing.Size(324, 15);
            this.lblTipoCriptografia.TabIndex = 29;
            this.lblTipoCriptografia.Text = "Escolha um tipo de criptografia para os cartões de barras :";
            // 
            // txtVetor1
            // 
            this.txtVetor1.Location = new System.Drawing.Point(49, 180);
            this.txtVetor1.MaxLength = 10;
            this.txtVetor1.Name = "txtVetor1";
            this.txtVetor1.Size = new System.Drawing.Size(80, 21);
            this.txtVetor1.TabIndex = 27;
            this.txtVetor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // lblVetor1
            // 
            this.lblVetor1.AutoSize = true;
            this.lblVetor1.Location = new System.Drawing.Point(46, 162);
            this.lblVetor1.Name = "lblVetor1";
            this.lblVetor1.Size = new System.Drawing.Size(45, 15);
            this.lblVetor1.TabIndex = 21;
            this.lblVetor1.Text = "Vetor 1";
            // 
            // lblVerificador1
            // 
            this.lblVerificador1.AutoSize = true;
            this.lblVerificador1.Location = new System.Drawing.Point(221, 160);
            this.lblVerificador1.Name = "lblVerificador1";
            this.lblVerificador1.Size = new System.Drawing.Size(75, 15);
            this.lblVerificador1.TabIndex = 23;
            this.lblVerificador1.Text = "Verificador 1";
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
            // FormBarCardEncryption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(525, 434);
            this.Controls.Add(this.groupBoxBarCardEncryption);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FormBarCardEncryption";
            this.Text = "Configurar Equipamento";
            this.groupBoxBarCardEncryption.ResumeLayout(false);
            this.groupBoxBarCardEncryption.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
