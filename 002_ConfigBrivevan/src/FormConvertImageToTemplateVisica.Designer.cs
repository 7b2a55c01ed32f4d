namespace ConfigBrivevan
{
    partial class FormConvertImageToTemplateVisica
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox gbConvertImageToTemplateVisica;
        private System.Windows.Forms.Button btnOpenExplorer;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.Label lblTemplateVisica;
        private System.Windows.Forms.TextBox txtImagemPath;
        private System.Windows.Forms.Label lblImagemPath;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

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
            this.gbConvertImageToTemplateVisica = new System.Windows.Forms.GroupBox();
            this.btnOpenExplorer = new System.Windows.Forms.Button();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.lblTemplateVisica = new System.Windows.Forms.Label();
            this.txtImagemPath = new System.Windows.Forms.TextBox();
            this.lblImagemPath = new System.Windows.Forms.Label();
            this.btnConvert = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gbConvertImageToTemplateVisica.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbConvertImageToTemplateVisica
            // 
            this.gbConvertImageToTemplateVisica.BackColor = System.Drawing.Color.WhiteSmoke;
            this.gbConvertImageToTemplateVisica.Controls.Add(this.btnOpenExplorer);
            this.gbConvertImageToTemplateVisica.Controls.Add(this.txtResult);
            this.gbConvertImageToTemplateVisica.Controls.Add(this.lblTemplateVisica);
            this.gbConvertImageToTemplateVisica.Controls.Add(this.txtImagemPath);
            this.gbConvertImageToTemplateVisica.Controls.Add(this.lblImagemPath);
            this.gbConvertImageToTemplateVisica.Controls.Add(this.btnConvert);
            this.gbConvertImageToTemplateVisica.Location = new System.Drawing.Point(35, 25);
            this.gbConvertImageToTemplateVisica.Name = "gbConvertImageToTemplateVisica";
            this.gbConvertImageToTemplateVisica.Size = new System.Drawing.Size(435, 266);
            this.gbConvertImageToTemplateVisica.TabIndex = 5;
            this.gbConvertImageToTemplateVisica.TabStop = false;
            this.gbConvertImageToTemplateVisica.Text = "Converte imagem para template visica";
            // 
            // btnOpenExplorer
            // 
            this.btnOpenExplorer.Location = new System.Drawing.Point(376, 43);
            this.btnOpenExplorer.Name = "btnOpenExplorer";
            this.btnOpenExplorer.Size = new System.Drawing.Size(42, 23);
            this.btnOpenExplorer.TabIndex = 39;
            this.btnOpenExplorer.Text = "...";
            this.btnOpenExplorer.UseVisualStyleBackColor = true;
            this.btnOpenExplorer.Click += new System.EventHandler(this.btnOpenExplorer_Click);
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(33, 103);
            this.txtResult.MaxLength = 1000000000;
            this.txtResult.Multiline = true;
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new System.Drawing.Size(384, 98);
            this.txtResult.TabIndex = 38;
            // 
            // lblTemplateVisica
            // 
            this.lblTemplateVisica.AutoSize = true;
            this.lblTemplateVisica.Location = new System.Drawing.Point(30, 87);
            this.lblTemplateVisica.Name = "lblTemplateVisica";
            this.lblTemplateVisica.Size = new System.Drawing.Size(81, 13);
            this.lblTemplateVisica.TabIndex = 29;
            this.lblTemplateVisica.Text = "Template visica";
            // 
            // txtImagemPath
            // 
            this.txtImagemPath.Location = new System.Drawing.Point(33, 45);
            this.txtImagemPath.MaxLength = 16;
            this.txtImagemPath.Name = "txtImagemPath";
            this.txtImagemPath.Size = new System.Drawing.Size(337, 20);
            this.txtImagemPath.TabIndex = 27;
            // 
            // lblImagemPath
            // 
            this.lblImagemPath.AutoSize = true;
            this.lblImagemPath.Location = new System.Drawing.Point(30, 23);
            this.lblImagemPath.Name = "lblImagemPath";
            this.lblImagemPath.Size = new System.Drawing.Size(88, 13);
            this.lblImagemPath.TabIndex = 21;
            this.lblImagemPath.Text = "Caminho Imagem";
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(328, 216);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(89, 25);
            this.btnConvert.TabIndex = 25;
            this.btnConvert.Text = "Converter";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.btnConvert_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // FormConvertImageToTemplateVisica
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(504, 316);
            this.Controls.Add(this.gbConvertImageToTemplateVisica);
            this.Name = "FormConvertImageToTemplateVisica";
            this.Text = "FormConvertImageToTemplateVisica";
            this.gbConvertImageToTemplateVisica.ResumeLayout(false);
            this.gbConvertImageToTemplateVisica.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
