namespace MonitorBrivevan {
    partial class FrmMainBrivevan {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMainBrivevan));
            this.panel1 = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnParar = new System.Windows.Forms.Button();
            this.btnInciar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRRD = new System.Windows.Forms.ToolStripStatusLabel();
            this.lvTerminais = new System.Windows.Forms.ListView();
            this.chTerminal = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.chModelo = new System.Windows.Forms.ColumnHeader();
            this.chLocalizacao = new System.Windows.Forms.ColumnHeader();
            this.chIP = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.rtlog = new System.Windows.Forms.RichTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.button3);
            this.panel1.Controls.Add(this.button2);
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.btnParar);
            this.panel1.Controls.Add(this.btnInciar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(971, 65);
            this.panel1.TabIndex = 0;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(605, 22);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(75, 23);
            this.button3.TabIndex = 4;
            this.button3.Text = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click_1);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(770, 33);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 3;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            this.button2.Click += new System.EventHandler(this.button2_Click_1);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(883, 35);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Status";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_2);
            // 
            // btnParar
            // 
            this.btnParar.Enabled = false;
            this.btnParar.Image = ((System.Drawing.Image)(resources.GetObject("btnParar.Image")));
            this.btnParar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnParar.Location = new System.Drawing.Point(78, 3);
            this.btnParar.Name = "btnParar";
            this.btnParar.Size = new System.Drawing.Size(75, 59);
            this.btnParar.TabIndex = 1;
            this.btnParar.TabStop = false;
            this.btnParar.Text = "Parar";
            this.btnParar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnParar.UseVisualStyleBackColor = true;
            this.btnParar.Click += new System.EventHandler(this.btnParar_Click);
            // 
            // btnInciar
            // 
            this.btnInciar.Image = ((System.Drawing.Image)(resources.GetObject("btnInciar.Image")));
            this.btnInciar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnInciar.Location = new System.Drawing.Point(3, 3);
            this.btnInciar.Name = "btnInciar";
            this.btnInciar.Size = new System.Drawing.Size(75, 59);
            this.btnInciar.TabIndex = 0;
            this.btnInciar.TabStop = false;
            this.btnInciar.Text = "Iniciar";
            this.btnInciar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnInciar.UseVisualStyleBackColor = true;
            this.btnInciar.Click += new System.EventHandler(this.button1_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabelRRD});
            this.statusStrip1.Location = new System.Drawing.Point(0, 516);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(971, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(84, 17);
            this.toolStripStatusLabel1.Text = "Versão 1.0.03";
            // 
            // toolStripStatusLabelRRD
            // 
            this.toolStripStatusLabelRRD.Name = "toolStripStatusLabelRRD";
            this.toolStripStatusLabelRRD.Size = new System.Drawing.Size(125, 17);
            this.toolStripStatusLabelRRD.Text = "RRD Inicializado: XXXX";
            // 
            // lvTerminais
            // 
            this.lvTerminais.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTerminal,
            this.chDescricao,
            this.chModelo,
            this.chLocalizacao,
            this.chIP});
            this.lvTerminais.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTerminais.FullRowSelect = true;
            this.lvTerminais.GridLines = true;
            this.lvTerminais.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTerminais.HideSelection = false;
            this.lvTerminais.Location = new System.Drawing.Point(0, 65);
            this.lvTerminais.MultiSelect = false;
            this.lvTerminais.Name = "lvTerminais";
            this.lvTerminais.Size = new System.Drawing.Size(971, 451);
            this.lvTerminais.SmallImageList = this.imageList1;
            this.lvTerminais.TabIndex = 2;
            this.lvTerminais.UseCompatibleStateImageBehavior = false;
            this.lvTerminais.View = System.Windows.Forms.View.Details;
            this.lvTerminais.Resize += new System.EventHandler(this.lvTerminais_Resize);
            // 
            // chTerminal
            // 
            this.chTerminal.Text = "Terminal";
            this.chTerminal.Width = 80;
            // 
            // chDescricao
            // 
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 250;
            // 
            // chModelo
            // 
            this.chModelo.Text = "Modelo";
            this.chModelo.Width = 200;
            // 
            // chLocalizacao
            // 
            this.chLocalizacao.Text = "Localização";
            this.chLocalizacao.Width = 250;
            // 
            // chIP
            // 
            this.chIP.Text = "Endereço IP";
            this.chIP.Width = 100;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "action_check.png");
            this.imageList1.Images.SetKeyName(1, "action_delete.png");
            // 
            // rtlog
            // 
            this.rtlog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.rtlog.Location = new System.Drawing.Point(0, 405);
            this.rtlog.Name = "rtlog";
            this.rtlog.Size = new System.Drawing.Size(971, 111);
            this.rtlog.TabIndex = 3;
            this.rtlog.Text = "";
            this.rtlog.WordWrap = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.SteelBlue;
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 383);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(971, 22);
            this.panel2.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(4, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Eventos do Sistema";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "Monitor BRIVEVAN BIOPOINT II";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.Click += new System.EventHandler(this.notifyIcon1_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmMainBrivevan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(971, 538);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.rtlog);
            this.Controls.Add(this.lvTerminais);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMainBrivevan";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Módulo de Comunicação com os Equipamentos Brivevan";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
