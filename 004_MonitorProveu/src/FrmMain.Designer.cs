namespace MonitorProveu {
    partial class FrmMain {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnParar = new System.Windows.Forms.Button();
            this.btnIniciar = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelRRD = new System.Windows.Forms.ToolStripStatusLabel();
            this.lvTerminais = new System.Windows.Forms.ListView();
            this.chTerminal = new System.Windows.Forms.ColumnHeader();
            this.chDescricao = new System.Windows.Forms.ColumnHeader();
            this.chModelo = new System.Windows.Forms.ColumnHeader();
            this.chLocalizacao = new System.Windows.Forms.ColumnHeader();
            this.chIP = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.rtlog = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnParar);
            this.panel1.Controls.Add(this.btnIniciar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Size = new System.Drawing.Size(784, 44);
            // 
            // btnIniciar
            // 
            this.btnIniciar.Location = new System.Drawing.Point(8, 8);
            this.btnIniciar.Size = new System.Drawing.Size(100, 26);
            this.btnIniciar.Text = "Iniciar";
            this.btnIniciar.Click += new System.EventHandler(this.btnIniciar_Click);
            // 
            // btnParar
            // 
            this.btnParar.Enabled = false;
            this.btnParar.Location = new System.Drawing.Point(114, 8);
            this.btnParar.Size = new System.Drawing.Size(100, 26);
            this.btnParar.Text = "Parar";
            this.btnParar.Click += new System.EventHandler(this.btnParar_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabelRRD});
            this.toolStripStatusLabel1.Text = "Versão";
            this.toolStripStatusLabelRRD.Text = "";
            // 
            // lvTerminais
            // 
            this.lvTerminais.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chTerminal,
            this.chDescricao,
            this.chModelo,
            this.chLocalizacao,
            this.chIP,
            this.chStatus});
            this.lvTerminais.Dock = System.Windows.Forms.DockStyle.Top;
            this.lvTerminais.FullRowSelect = true;
            this.lvTerminais.HideSelection = false;
            this.lvTerminais.MultiSelect = false;
            this.lvTerminais.Size = new System.Drawing.Size(784, 160);
            this.lvTerminais.View = System.Windows.Forms.View.Details;
            this.chTerminal.Text = "Terminal";
            this.chTerminal.Width = 70;
            this.chDescricao.Text = "Descrição";
            this.chDescricao.Width = 180;
            this.chModelo.Text = "Modelo";
            this.chModelo.Width = 140;
            this.chLocalizacao.Text = "Localização";
            this.chLocalizacao.Width = 150;
            this.chIP.Text = "IP";
            this.chIP.Width = 120;
            this.chStatus.Text = "Status";
            this.chStatus.Width = 80;
            // 
            // rtlog
            // 
            this.rtlog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtlog.ReadOnly = true;
            // 
            // FrmMain
            // 
            this.ClientSize = new System.Drawing.Size(784, 461);
            this.Controls.Add(this.rtlog);
            this.Controls.Add(this.lvTerminais);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Monitor Proveu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnIniciar;
        private System.Windows.Forms.Button btnParar;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        public System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelRRD;
        public System.Windows.Forms.ListView lvTerminais;
        private System.Windows.Forms.ColumnHeader chTerminal;
        private System.Windows.Forms.ColumnHeader chDescricao;
        private System.Windows.Forms.ColumnHeader chModelo;
        private System.Windows.Forms.ColumnHeader chLocalizacao;
        private System.Windows.Forms.ColumnHeader chIP;
        private System.Windows.Forms.ColumnHeader chStatus;
        private System.Windows.Forms.RichTextBox rtlog;
    }
}
