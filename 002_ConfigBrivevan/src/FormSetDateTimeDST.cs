/*
 * Sends the current date and time, and optionally a daylight-saving start and end date, as one
 * SetDateTimeDST command for the two ids given at construction. The constructor limits the start
 * picker to the current year and the end picker to the next year. It then unchecks the DST box,
 * which the designer left checked, so CheckedChanged fires and disables both DST pickers. When the
 * date/time picker moves to another year, the allowed ranges and values of both pickers move with
 * it, so the start stays in that year and the end in the year after.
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
    public class FormSetDateTimeDST : JaltaRenBaseForm
    {
        private int _id = 0;
        private int _hardwareId = 0;

        private GroupBox groupBoxSetDateTimeDST;
        private DateTimePicker txtDataHorario;
        private Label lblData;
        private DateTimePicker txtTerminoHorVerao;
        private Label lblInicioHorVerao;
        private DateTimePicker txtInicioHorVerao;
        private Label lblTerminoHorVerao;
        private Button btnEnviarComando;
        private CheckBox checkBoxHorVerao;
        private System.ComponentModel.IContainer components = null;

        public FormSetDateTimeDST(int id, int hardwareId)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;

            txtInicioHorVerao.MinDate = new DateTime(DateTime.Now.Year, 1, 1);
            txtInicioHorVerao.MaxDate = new DateTime(DateTime.Now.Year, 12, 31);

            // The end picker is always one year ahead of the start picker, and
            // txtDataHorario_ValueChanged keeps the same offset.
            txtTerminoHorVerao.MinDate = new DateTime(DateTime.Now.Year + 1, 1, 1);
            txtTerminoHorVerao.MaxDate = new DateTime(DateTime.Now.Year + 1, 12, 31);

            checkBoxHorVerao.Checked = false;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            var setDateTimeDSTData = new SetDateTimeDSTData();
            // The date and time are both sent, because this picker's custom format includes hours,
            // minutes and seconds.
            setDateTimeDSTData.CurrentDate = txtDataHorario.Value;
            if(checkBoxHorVerao.Checked)
            {
                setDateTimeDSTData.DstDateBegin = txtInicioHorVerao.Value;
                setDateTimeDSTData.DstDateEnd = txtTerminoHorVerao.Value;
            }
            else
            {
                // When the box is unchecked, both dates are sent as null, whatever the disabled
                // pickers still hold.
                setDateTimeDSTData.DstDateBegin = null;
                setDateTimeDSTData.DstDateEnd = null;
            }
            CommunicationProvider.Instance.SetDateTimeDST(_id, _hardwareId, setDateTimeDSTData);
        }

        private void checkBoxHorVerao_CheckedChanged(object sender, EventArgs e)
        {
            txtInicioHorVerao.Enabled = (checkBoxHorVerao.Checked) ? true : false;
            txtTerminoHorVerao.Enabled = (checkBoxHorVerao.Checked) ? true : false;
        }

        private void txtDataHorario_ValueChanged(object sender, EventArgs e)
        {
            // This is true only when the chosen year differs from the start picker's year, so a
            // change within the same year leaves both DST pickers alone.
            if (txtDataHorario.Value.Year > txtInicioHorVerao.Value.Year || txtDataHorario.Value.Year < txtInicioHorVerao.Value.Year)
            {
                // Day and month are kept from each picker and only the year is replaced. For
                // example, 15/10/2011 with a chosen year of 2013 becomes 15/10/2013, and the end
                // date gets 2014. A 29 February becomes the 28th in a year without it.
                DateTime dataInicioHorVerao = new DateTime(txtDataHorario.Value.Year, txtInicioHorVerao.Value.Month, Math.Min(txtInicioHorVerao.Value.Day, DateTime.DaysInMonth(txtDataHorario.Value.Year, txtInicioHorVerao.Value.Month)));
                DateTime dataTerminoHorVerao = new DateTime(txtDataHorario.Value.Year + 1, txtTerminoHorVerao.Value.Month, Math.Min(txtTerminoHorVerao.Value.Day, DateTime.DaysInMonth(txtDataHorario.Value.Year + 1, txtTerminoHorVerao.Value.Month)));

                // When moving forward, MaxDate is raised before MinDate because DateTimePicker
                // throws if MinDate would exceed MaxDate. For example, with a range of 2011 and
                // 2013 chosen, setting MinDate to 1/1/2013 first would pass the old 31/12/2011
                // maximum and throw.
                if (txtDataHorario.Value.Year > txtInicioHorVerao.Value.Year)
                {
                    txtInicioHorVerao.MaxDate = new DateTime(txtDataHorario.Value.Year, 12, 31);
                    txtInicioHorVerao.MinDate = new DateTime(txtDataHorario.Value.Year, 1, 1);
                    txtTerminoHorVerao.MaxDate = new DateTime(txtDataHorario.Value.Year + 1, 12, 31);
                    txtTerminoHorVerao.MinDate = new DateTime(txtDataHorario.Value.Year + 1, 1, 1);
                }
                else if (txtDataHorario.Value.Year < txtInicioHorVerao.Value.Year)
                {
                    // When moving back, MinDate is lowered first for the same reason, so that
                    // MaxDate never drops below the current MinDate.
                    txtInicioHorVerao.MinDate = new DateTime(txtDataHorario.Value.Year, 1, 1);
                    txtInicioHorVerao.MaxDate = new DateTime(txtDataHorario.Value.Year, 12, 31);
                    txtTerminoHorVerao.MinDate = new DateTime(txtDataHorario.Value.Year + 1, 1, 1);
                    txtTerminoHorVerao.MaxDate = new DateTime(txtDataHorario.Value.Year + 1, 12, 31);
                }

                // The values are assigned only after the ranges move, because each date lies
                // outside the old range and the Value setter would throw.
                txtInicioHorVerao.Value = dataInicioHorVerao;
                txtTerminoHorVerao.Value = dataTerminoHorVerao;
            }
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
            this.groupBoxSetDateTimeDST = new System.Windows.Forms.GroupBox();
            this.checkBoxHorVerao = new System.Windows.Forms.CheckBox();
            this.txtDataHorario = new System.Windows.Forms.DateTimePicker();
            this.lblData = new System.Windows.Forms.Label();
            this.txtTerminoHorVerao = new System.Windows.Forms.DateTimePicker();
            this.lblInicioHorVerao = new System.Windows.Forms.Label();
            this.txtInicioHorVerao = new System.Windows.Forms.DateTimePicker();
            this.lblTerminoHorVerao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxSetDateTimeDST.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxSetDateTimeDST
            // 
            this.groupBoxSetDateTimeDST.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxSetDateTimeDST.Controls.Add(this.checkBoxHorVerao);
            this.groupBoxSetDateTimeDST.Controls.Add(this.txtDataHorario);
            this.groupBoxSetDateTimeDST.Controls.Add(this.lblData);
            this.groupBoxSetDateTimeDST.Controls.Add(this.txtTerminoHorVerao);
            this.groupBoxSetDateTimeDST.Controls.Add(this.lblInicioHorVerao);
            this.groupBoxSetDateTimeDST.Controls.Add(this.txtInicioHorVerao);
            this.groupBoxSetDateTimeDST.Controls.Add(this.lblTerminoHorVerao);
            this.groupBoxSetDateTimeDST.Controls.Add(this.btnEnviarComando);
            this.groupBoxSetDateTimeDST.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxSetDateTimeDST.Location = new System.Drawing.Point(42, 39);
            this.groupBoxSetDateTimeDST.Name = "groupBoxSetDateTimeDST";
            this.groupBoxSetDateTimeDST.Size = new System.Drawing.Size(390, 320);
            this.groupBoxSetDateTimeDST.TabIndex = 0;
            this.groupBoxSetDateTimeDST.TabStop = false;
            this.groupBoxSetDateTimeDST.Text = "Comando atualiza data, hora e horário de verão";
            // 
            // checkBoxHorVerao
            // 
            this.checkBoxHorVerao.AutoSize = true;
            this.checkBoxHorVerao.Checked = true;
            this.checkBoxHorVerao.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxHorVerao.Location = new System.Drawing.Point(49, 114);
            this.checkBoxHorVerao.Name = "checkBoxHorVerao";
            this.checkBoxHorVerao.Size = new System.Drawing.Size(175, 19);
            this.checkBoxHorVerao.TabIndex = 21;
            this.checkBoxHorVerao.Text = "Configurar horário de verão";
            this.checkBoxHorVerao.UseVisualStyleBackColor = true;
            this.checkBoxHorVerao.CheckedChanged += new System.EventHandler(this.checkBoxHorVerao_CheckedChanged);
            // 
            // txtDataHorario
            //
            this.txtDataHorario.CustomFormat = "dd/MM/yyyy - HH:mm:ss";
            this.txtDataHorario.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtDataHorario.Location = new System.Drawing.Point(49, 71);
            this.txtDataHorario.Name = "txtDataHorario";
            this.txtDataHorario.Size = new System.Drawing.Size(157, 21);
            this.txtDataHorario.TabIndex = 15;
            this.txtDataHorario.ValueChanged += new System.EventHandler(this.txtDataHorario_ValueChanged);
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Location = new System.Drawing.Point(46, 53);
            this.lblData.Name = "lblData";
            this.lblData.Size = new System.Drawing.Size(87, 15);
            this.lblData.TabIndex = 14;
            this.lblData.Text = "Data e Horário";
            // 
            // txtTerminoHorVerao
            // 
            this.txtTerminoHorVerao.CustomFormat = "dd/MM/yyyy";
            this.txtTerminoHorVerao.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtTerminoHorVerao.Location = new System.Drawing.Point(49, 228);
            this.txtTerminoHorVerao.Name = "txtTerminoHorVerao";
            this.txtTerminoHorVerao.Size = new System.Drawing.Size(105, 21);
            this.txtTerminoHorVerao.TabIndex = 20;
            this.txtTerminoHorVerao.Value = new System.DateTime(2011, 1, 1, 8, 54, 0, 0);
            // 
            // lblInicioHorVerao
            // 
            this.lblInicioHorVerao.AutoSize = true;
            this.lblInicioHorVerao.Location = new System.Drawing.Point(46, 150);
            this.lblInicioHorVerao.Name = "lblInicioHorVerao";
            this.lblInicioHorVerao.Size = new System.Drawing.Size(191, 15);
            this.lblInicioHorVerao.TabIndex = 16;
            this.lblInicioHorVerao.Text = "Data de início do horário de verão";
            // 
            // txtInicioHorVerao
            // 
            this.txtInicioHorVerao.CustomFormat = "dd/MM/yyyy";
            this.txtInicioHorVerao.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtInicioHorVerao.Location = new System.Drawing.Point(49, 168);
            this.txtInicioHorVerao.Name = "txtInicioHorVerao";
            this.txtInicioHorVerao.Size = new System.Drawing.Size(105, 21);
            this.txtInicioHorVerao.TabIndex = 19;
            this.txtInicioHorVerao.Value = new System.DateTime(2011, 1, 1, 8, 54, 0, 0);
            // 
            // lblTerminoHorVerao
            // 
            this.lblTerminoHorVerao.AutoSize = true;
            this.lblTerminoHorVerao.Location = new System.Drawing.Point(46, 210);
            this.lblTerminoHorVerao.Name = "lblTerminoHorVerao";
            this.lblTerminoHorVerao.Size = new System.Drawing.Size(204, 15);
            this.lblTerminoHorVerao.TabIndex = 17;
            this.lblTerminoHorVerao.Text = "Data de término do horário de verão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(262, 270);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 18;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormSetDateTimeDST
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(481, 400);
            this.Controls.Add(this.groupBoxSetDateTimeDST);
            this.MaximizeBox = false;
            this.Name = "FormSetDateTimeDST";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Equipamento";
            this.groupBoxSetDateTimeDST.ResumeLayout(false);
            this.groupBoxSetDateTimeDST.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
