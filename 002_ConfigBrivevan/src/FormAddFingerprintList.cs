/*
 * Builds a list of fingerprint codes and templates from a grid and sends it to one device through
 * CommunicationProvider as an add or remove list, using the id and hardware id from the
 * constructor. The grid can be filled by hand or from a text file, with one template per line and
 * sequential codes. The checked radio button's Tag, set to a bool in the constructor, chooses the
 * operation. The exclusion button also hides the Template column, because removal sends codes
 * only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using ConfigBrivevan.FormUtil;

namespace ConfigBrivevan
{
    public class FormAddFingerprintList : JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private string _type;
        private Dictionary<FingerprintTypeEnum, string> _fingerprintsType;
        private GroupBox gbFingerprint;
        private DataGridView dgvFingerprint;
        private Button btnCancelar;
        private Button btnEnviarComando;
        private GroupBox gbOperacao;
        private RadioButton rbExclusao;
        private RadioButton rbInclusao;
        private Button btnCarregaFingerprint;
        private OpenFileDialog ofdLoadFingerprints;

        public FormAddFingerprintList(int id, int hardwareId, string type)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
            _type = type;            
            // Overrides the empty-string Tags from InitializeComponent; the send handler casts the
            // Tag to bool, so this must come after InitializeComponent.
            rbInclusao.Tag = true;
            rbExclusao.Tag = false;            
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {

            List<FingerprintVO> fingerList = new List<FingerprintVO>();
            string cod = string.Empty;
            string template = string.Empty;
            // The operation is read before the loop because it decides whether each row needs a
            // template.
            bool addcommand = (bool)gbOperacao.Controls.OfType<RadioButton>().Single(p => p.Checked).Tag;

            for (int i = 0; i < dgvFingerprint.Rows.Count; i++)
            {
                FingerprintVO fingerVo = new FingerprintVO();
                cod = dgvFingerprint.Rows[i].Cells["Codigo"].Value as string;

                // Rows with a blank code are skipped, such as the empty new row.
                if (string.IsNullOrWhiteSpace(cod))
                    continue;

                fingerVo.Code = cod;

                // For inclusion a row also needs a non-blank template; for exclusion the template
                // is not read, and the FingerprintVO carries only the code.
                if (addcommand)
                {
                    template = dgvFingerprint.Rows[i].Cells["Template"].Value as string;

                    if (string.IsNullOrWhiteSpace(template))
                        continue;

                    fingerVo.Template = template;                   
                }

                fingerList.Add(fingerVo);
            }
            
            if (addcommand)
            {
                CommunicationProvider.Instance.AddFingerprintList(_id, _hardwareId, fingerList);
            }
            else
            {
                CommunicationProvider.Instance.RemoveFingerprintList(_id, _hardwareId, fingerList);
            }
            
        }
        
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            CommunicationProvider.Instance.CancelList(_id, _hardwareId);
        }

        private void rbExclusao_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on both check and uncheck, so switching back to inclusion makes Template
            // visible again.
            bool visible = false;
            if (rbExclusao.Checked)
            {
                visible = false;
            }
            else
            {
                visible = true;
            }

            dgvFingerprint.Columns["Template"].Visible = visible;

        }
                        
        /// <summary>
        /// Arquivo "CR" =carriage return,
        /// "LF" = line feed,
        /// "CRLF" = ambos
        /// </summary>
        private void btnCarregaFingerprint_Click(object sender, EventArgs e)
        {            
            // Starts in the process's working directory; RestoreDirectory puts that directory back
            // after the dialog closes.
            ofdLoadFingerprints.InitialDirectory = Environment.CurrentDirectory;
            if (ofdLoadFingerprints.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(ofdLoadFingerprints.FileName))
                {
                    using (FileStream fs =
                        File.Open(ofdLoadFingerprints.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    using (StreamReader reader = new StreamReader(fs, Encoding.UTF8))
                    {
                        // Cancel leaves the grid unchanged; OK replaces every row with the file's
                        // contents.
                        if (dgvFingerprint.RowCount > 0)
                        {
                            if (MessageBox.Show("As linhas existentes serão apagadas, Continuar?", "Templates",
                                    MessageBoxButtons.OKCancel) ==
                                DialogResult.Cancel)
                            {
                                return;
                            }
                        }

                        dgvFingerprint.Rows.Clear();
                        int i = 0;
                        String line = null;
                        // Each line becomes one row numbered from 1, so a three-line file gives
                        // codes 1, 2 and 3; a blank line gives a row with an empty template, which
                        // an inclusion send then skips.
                        while ((line = reader.ReadLine()) != null)
                        {
                            i++;
                            dgvFingerprint.Rows.Add(i.ToString(), line);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the controls; the Codigo and Template names are the keys used in Cells[...] and
        /// Columns[...], and the file dialog lists only .txt files.
        /// </summary>
        private void InitializeComponent()
        {
            gbFingerprint = new System.Windows.Forms.GroupBox();
            btnCarregaFingerprint = new System.Windows.Forms.Button();
            gbOperacao = new System.Windows.Forms.GroupBox();
            rbExclusao = new System.Windows.Forms.RadioButton();
            rbInclusao = new System.Windows.Forms.RadioButton();
            dgvFingerprint = new System.Windows.Forms.DataGridView();
            btnCancelar = new System.Windows.Forms.Button();
            btnEnviarComando = new System.Windows.Forms.Button();
            ofdLoadFingerprints = new System.Windows.Forms.OpenFileDialog();
            Codigo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Template = new System.Windows.Forms.DataGridViewTextBoxColumn();
            gbFingerprint.SuspendLayout();
            gbOperacao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFingerprint).BeginInit();
            SuspendLayout();
            // 
            // gbFingerprint
            // 
            gbFingerprint.BackColor = System.Drawing.Color.WhiteSmoke;
            gbFingerprint.Controls.Add(btnCarregaFingerprint);
            gbFingerprint.Controls.Add(gbOperacao);
            gbFingerprint.Controls.Add(dgvFingerprint);
            gbFingerprint.Controls.Add(btnCancelar);
            gbFingerprint.Controls.Add(btnEnviarComando);
            gbFingerprint.Location = new System.Drawing.Point(12, 12);
            gbFingerprint.Name = "gbFingerprint";
            gbFingerprint.Size = new System.Drawing.Size(777, 404);
            gbFingerprint.TabIndex = 2;
            gbFingerprint.TabStop = false;
            gbFingerprint.Text = "Comando incluir lista de digitais";
            // 
            // btnCarregaFingerprint
            // 
            btnCarregaFingerprint.Location = new System.Drawing.Point(435, 354);
            btnCarregaFingerprint.Name = "btnCarregaFingerprint";
            btnCarregaFingerprint.Size = new System.Drawing.Size(105, 25);
            btnCarregaFingerprint.TabIndex = 39;
            btnCarregaFingerprint.Text = "Ler Arquivo";
            btnCarregaFingerprint.UseVisualStyleBackColor = true;
            btnCarregaFingerprint.Click += btnCarregaFingerprint_Click;
            // 
            // gbOperacao
            // 
            gbOperacao.Controls.Add(rbExclusao);
            gbOperacao.Controls.Add(rbInclusao);
            gbOperacao.Location = new System.Drawing.Point(14, 343);
            gbOperacao.Name = "gbOperacao";
            gbOperacao.Size = new System.Drawing.Size(200, 49);
            gbOperacao.TabIndex = 37;
            gbOperacao.TabStop = false;
            gbOperacao.Text = "Operação:";
            // 
            // rbExclusao
            // 
            rbExclusao.AutoSize = true;
            rbExclusao.Location = new System.Drawing.Point(113, 21);
            rbExclusao.Name = "rbExclusao";
            rbExclusao.Size = new System.Drawing.Size(68, 17);
            rbExclusao.TabIndex = 12;
            rbExclusao.Tag = "";
            rbExclusao.Text = "Exclusão";
            rbExclusao.UseVisualStyleBackColor = true;
            rbExclusao.CheckedChanged += rbExclusao_CheckedChanged;
            // 
            // rbInclusao
            // 
            rbInclusao.AutoSize = true;
            rbInclusao.Checked = true;
            rbInclusao.Location = new System.Drawing.Point(14, 21);
            rbInclusao.Name = "rbInclusao";
            rbInclusao.Size = new System.Drawing.Size(65, 17);
            rbInclusao.TabIndex = 11;
            rbInclusao.TabStop = true;
            rbInclusao.Tag = "";
            rbInclusao.Text = "Inclusão";
            rbInclusao.UseVisualStyleBackColor = true;
            // 
            // dgvFingerprint
            // 
            dgvFingerprint.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvFingerprint.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { Codigo, Template });
            dgvFingerprint.Location = new System.Drawing.Point(14, 33);
            dgvFingerprint.Name = "dgvFingerprint";
            dgvFingerprint.Size = new System.Drawing.Size(748, 300);
            dgvFingerprint.TabIndex = 30;

            // 
            // btnCancelar
            // 
            btnCancelar.Location = new System.Drawing.Point(546, 354);
            btnCancelar.Name = "btnCancelar";
            btnCancelar.Size = new System.Drawing.Size(104, 25);
            btnCancelar.TabIndex = 29;
            btnCancelar.Text = "Cancelar comando";
            btnCancelar.UseVisualStyleBackColor = true;
            btnCancelar.Click += btnCancelar_Click;
            // 
            // btnEnviarComando
            // 
            btnEnviarComando.Location = new System.Drawing.Point(660, 354);
            btnEnviarComando.Name = "btnEnviarComando";
            btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            btnEnviarComando.TabIndex = 25;
            btnEnviarComando.Text = "Enviar comando";
            btnEnviarComando.UseVisualStyleBackColor = true;
            btnEnviarComando.Click += btnEnviarComando_Click;
            // 
            // ofdLoadFingerprints
            // 
            ofdLoadFingerprints.Filter = "Text files|*.txt";
            ofdLoadFingerprints.RestoreDirectory = true;
            ofdLoadFingerprints.Title = "Template File";
            // 
            // Codigo
            // 
            Codigo.HeaderText = @"Código";
            Codigo.MaxInputLength = 16;
            Codigo.Name = "Codigo";
            
            // 
            // Template
            // 
            Template.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Template.HeaderText = @"Template";
            Template.Name = "Template";            
            // 
            // FormAddFingerprintList
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(801, 425);
            Controls.Add(gbFingerprint);
            Name = "FormAddFingerprintList";
            Text = "Configurar Equipamento";
            gbFingerprint.ResumeLayout(false);
            gbOperacao.ResumeLayout(false);
            gbOperacao.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)dgvFingerprint).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Never assigned in this class, so Dispose only reaches base.Dispose.
        /// </summary>
        private IContainer components = null;
        private DataGridViewTextBoxColumn Codigo;
        private DataGridViewTextBoxColumn Template;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
