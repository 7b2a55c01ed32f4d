/*
 * Collects card codes, up to two fingerprint templates, an access direction and an authentication
 * mode into one AllowAnAccessWithAuthenticationData object. It then sends that object through
 * CommunicationProvider.Instance for the id and hardware id given to the constructor. Card codes
 * build up in CodeList from the range button and the single card box. The send button fills the
 * other fields from the controls, sends, and then clears the inputs and the list.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    public class FormAllowAnAccessWithAuthentication : FormUtil.JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        /// <summary>
        /// Lives for the whole form and is reused on every send, so its direction and
        /// authentication fields keep their last values between sends.
        /// </summary>
        private AllowAnAccessWithAuthenticationData data = new AllowAnAccessWithAuthenticationData();
        /// <summary>
        /// Shared by both buttons and emptied only after a send that does not throw, so codes from
        /// several Incluir clicks accumulate.
        /// </summary>
        private List<string> CodeList = new List<string>();
        private System.ComponentModel.IContainer components = null;
        private Button btnEnviarComando;
        private Label label1;
        private TextBox txtCodCartao;
        private GroupBox groupBox1;
        private TextBox txtBio2;
        private Label label5;
        private TextBox txtBio1;
        private Label label4;
        private Button btnIncluirList;
        private Label label3;
        private TextBox txtListFim;
        private TextBox txtListIni;
        private Label label2;
        private GroupBox groupBox3;
        private RadioButton radioButtonSaida;
        private RadioButton radioButtonAmbos;
        private RadioButton radioButtonEntrada;
        private GroupBox groupBox2;
        private RadioButton radioButtonSecukey;
        private RadioButton radioButtonVird;
        private RadioButton radioButtonCredencialComAutenBiometrica;
        private RadioButton radioButtonSagem;
        private RadioButton radioButtonCredencial;
        private RadioButton radioButtonSuprema;
        /// <summary>
        /// Both ids are stored unchanged and passed to the provider on every send.
        /// </summary>
        public FormAllowAnAccessWithAuthentication(int id, int hardwareId)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;

        }

        private void btnIncluirList_Click(object sender, EventArgs e)
        {
            // Clearing the single card box here means card text typed before Incluir is not added
            // at send time.
            txtCodCartao.Text = string.Empty;

            // The range boxes have no key filter, so int.TryParse is their only validation.
            if (!int.TryParse(txtListIni.Text, out int numInicio))
            {
                MessageBox.Show("Código inicial inválido");
            }
            else if (!int.TryParse(txtListFim.Text, out int numFim))
            {
                MessageBox.Show("Código final inválido");
            }
            else if (numInicio > numFim)
            {
                MessageBox.Show("O código final deve ser maior que o inicial");
            }
            else
            {
                try
                {
                    // Inclusive at both ends: a range of 5 to 7 appends "5", "6" and "7" after any
                    // codes already in the list, and equal bounds add one code.
                    for (int i = numInicio; i <= numFim; i++)
                    {
                        CodeList.Add(i.ToString());
                    }

                    // Assigns the list reference, so later changes to CodeList show through data.
                    data.CodeList = CodeList;

                    MessageBox.Show("Lista de credenciais criada com sucesso!");
                }
                catch (Exception)
                {

                    throw;
                }
            }
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            List<string> TemplateList = new List<string>();
            // Passes if any of the three boxes has text. Range text alone passes even without an
            // Incluir click, and then CodeList holds only what earlier clicks added.
            if (txtCodCartao.Text == string.Empty && txtListIni.Text == string.Empty && txtListFim.Text == string.Empty)
            {
                MessageBox.Show("Preencha o campo código do cartão");
            }
            else
            {
                // Entrada and Credencial start checked, and each group box keeps its radio buttons
                // exclusive, so each chain below sets exactly one value.
                if (radioButtonEntrada.Checked == true)
                {
                    data.AccessDirectionType = AccessDirectionType.ApproachSensor;
                }
                else if (radioButtonSaida.Checked == true)
                {
                    data.AccessDirectionType = AccessDirectionType.ExitSensor;
                }
                else if (radioButtonAmbos.Checked == true)
                {
                    data.AccessDirectionType = AccessDirectionType.ApproachAndExitSensor;
                }

                if (radioButtonCredencial.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.ByCard;
                }
                else if (radioButtonCredencialComAutenBiometrica.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.ByCardAndBiometry;
                }
                else if (radioButtonSagem.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.BySagem;
                }
                else if (radioButtonSuprema.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.BySulpema;
                }
                else if (radioButtonVird.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.ByVirDi;
                }
                else if (radioButtonSecukey.Checked == true)
                {
                    data.AuthenticationTypeForReleaseAnAccessWithAuthentication = AuthenticationTypeEnumForReleaseAnAccessWithAuthentication.BySecuKey;
                }

                // A typed card is appended after any range codes, and the range boxes are cleared.
                if (txtCodCartao.Text != string.Empty)
                {
                    string cartao = txtCodCartao.Text.ToString();
                    CodeList.Add(cartao);

                    data.CodeList = CodeList;
                    txtListIni.Text = string.Empty;
                    txtListFim.Text = string.Empty;
                }

                //digitais
                string Bio1 = txtBio1.Text;
                string Bio2 = txtBio2.Text;
                // Empty template boxes are skipped, so TemplateList holds zero, one or two entries
                // in box order.
                if (Bio1 != string.Empty)
                {
                    TemplateList.Add(Bio1);
                }
                if (Bio2 != string.Empty)
                {
                    TemplateList.Add(Bio2);
                }

                data.TemplateList = TemplateList;

                // If the call throws, the rethrow skips the clearing below, so the inputs and
                // CodeList stay as they were.
                try
                {
                    CommunicationProvider.Instance.AllowAnAccessWithAuthentication(
                        _id,
                        _hardwareId,
                        data
                    );
                }
                catch (Exception)
                {
                    throw;
                }

                MessageBox.Show("Comando enviado com sucesso");
                txtListIni.Text = string.Empty;
                txtListFim.Text = string.Empty;
                txtCodCartao.Text = string.Empty;
                // Because data.CodeList refers to this same list, clearing it also empties the
                // list held by data.
                CodeList.Clear();
                txtBio1.Text = string.Empty;
                txtBio2.Text = string.Empty;
                TemplateList.Clear();
            }


        }

        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets control characters through so Backspace still works. char.IsNumber also accepts
            // numeric characters beyond ASCII digits. Only the card box uses this handler.
            e.Handled = !(char.IsNumber(e.KeyChar) || char.IsControl(e.KeyChar));
        }
        protected override void Dispose(bool disposing)
        {
            // Releases the designer component container only on an explicit dispose, then lets the
            // base form dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Builds the controls with layout suspended while children are added and resumed at the
        /// end. Radio buttons in the same GroupBox form one exclusive group, and the card box gets
        /// a 16-character limit and the numeric key filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.btnIncluirList = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.txtListFim = new System.Windows.Forms.TextBox();
            this.txtListIni = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonSaida = new System.Windows.Forms.RadioButton();
            this.radioButtonAmbos = new System.Windows.Forms.RadioButton();
            this.radioButtonEntrada = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonSecukey = new System.Windows.Forms.RadioButton();
            this.radioButtonVird = new System.Windows.Forms.RadioButton();
            this.radioButtonCredencialComAutenBiometrica = new System.Windows.Forms.RadioButton();
            this.radioButtonSagem = new System.Windows.Forms.RadioButton();
            this.radioButtonCredencial = new System.Windows.Forms.RadioButton();
            this.radioButtonSuprema = new System.Windows.Forms.RadioButton();
            this.txtBio1 = new System.Windows.Forms.TextBox();
            this.txtBio2 = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(387, 316);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(100, 23);
            this.btnEnviarComando.TabIndex = 0;
            this.btnEnviarComando.Text = "Enviar Comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Código Cartão";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(13, 44);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(129, 21);
            this.txtCodCartao.TabIndex = 2;
            this.txtCodCartao.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericKeyPress);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.txtBio2);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtBio1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnIncluirList);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtListFim);
            this.groupBox1.Controls.Add(this.txtListIni);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.txtCodCartao);
            this.groupBox1.Controls.Add(this.btnEnviarComando);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(493, 355);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comando libera um acesso com autenticação";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 200);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 15);
            this.label4.TabIndex = 14;
            this.label4.Text = "Digital 1";
            // 
            // btnIncluirList
            // 
            this.btnIncluirList.Location = new System.Drawing.Point(339, 43);
            this.btnIncluirList.Name = "btnIncluirList";
            this.btnIncluirList.Size = new System.Drawing.Size(63, 23);
            this.btnIncluirList.TabIndex = 13;
            this.btnIncluirList.Text = "Incluir";
            this.btnIncluirList.UseVisualStyleBackColor = true;
            this.btnIncluirList.Click += new System.EventHandler(this.btnIncluirList_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(267, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 15);
            this.label3.TabIndex = 12;
            this.label3.Text = "-";
            // 
            // txtListFim
            // 
            this.txtListFim.Location = new System.Drawing.Point(284, 44);
            this.txtListFim.Name = "txtListFim";
            this.txtListFim.Size = new System.Drawing.Size(49, 21);
            this.txtListFim.TabIndex = 11;
            // 
            // txtListIni
            // 
            this.txtListIni.Location = new System.Drawing.Point(211, 44);
            this.txtListIni.Name = "txtListIni";
            this.txtListIni.Size = new System.Drawing.Size(49, 21);
            this.txtListIni.TabIndex = 10;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(208, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(125, 15);
            this.label2.TabIndex = 9;
            this.label2.Text = "Incluir lista de cartões";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonSaida);
            this.groupBox3.Controls.Add(this.radioButtonAmbos);
            this.groupBox3.Controls.Add(this.radioButtonEntrada);
            this.groupBox3.Location = new System.Drawing.Point(6, 81);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 100);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Escolha o sentido de acesso";
            // 
            // radioButtonSaida
            // 
            this.radioButtonSaida.AutoSize = true;
            this.radioButtonSaida.Location = new System.Drawing.Point(6, 42);
            this.radioButtonSaida.Name = "radioButtonSaida";
            this.radioButtonSaida.Size = new System.Drawing.Size(57, 19);
            this.radioButtonSaida.TabIndex = 5;
            this.radioButtonSaida.Text = "Saida";
            this.radioButtonSaida.UseVisualStyleBackColor = true;
            // 
            // radioButtonAmbos
            // 
            this.radioButtonAmbos.AutoSize = true;
            this.radioButtonAmbos.Location = new System.Drawing.Point(6, 67);
            this.radioButtonAmbos.Name = "radioButtonAmbos";
            this.radioButtonAmbos.Size = new System.Drawing.Size(63, 19);
            this.radioButtonAmbos.TabIndex = 6;
            this.radioButtonAmbos.Text = "Ambos";
            this.radioButtonAmbos.UseVisualStyleBackColor = true;
            // 
            // radioButtonEntrada
            // 
            this.radioButtonEntrada.AutoSize = true;
            this.radioButtonEntrada.Checked = true;
            this.radioButtonEntrada.Location = new System.Drawing.Point(6, 17);
            this.radioButtonEntrada.Name = "radioButtonEntrada";
            this.radioButtonEntrada.Size = new System.Drawing.Size(68, 19);
            this.radioButtonEntrada.TabIndex = 4;
            this.radioButtonEntrada.TabStop = true;
            this.radioButtonEntrada.Text = "Entrada";
            this.radioButtonEntrada.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonSecukey);
            this.groupBox2.Controls.Add(this.radioButtonVird);
            this.groupBox2.Controls.Add(this.radioButtonCredencialComAutenBiometrica);
            this.groupBox2.Controls.Add(this.radioButtonSagem);
            this.groupBox2.Controls.Add(this.radioButtonCredencial);
            this.groupBox2.Controls.Add(this.radioButtonSuprema);
            this.groupBox2.Location = new System.Drawing.Point(227, 81);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 169);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Tipo de Autenticação";
            // 
            // radioButtonSecukey
            // 
            this.radioButtonSecukey.AutoSize = true;
            this.radioButtonSecukey.Location = new System.Drawing.Point(6, 145);
            this.radioButtonSecukey.Name = "radioButtonSecukey";
            this.radioButtonSecukey.Size = new System.Drawing.Size(71, 19);
            this.radioButtonSecukey.TabIndex = 13;
            this.radioButtonSecukey.Text = "Secukey";
            this.radioButtonSecukey.UseVisualStyleBackColor = true;
            // 
            // radioButtonVird
            // 
            this.radioButtonVird.AutoSize = true;
            this.radioButtonVird.Location = new System.Drawing.Point(6, 119);
            this.radioButtonVird.Name = "radioButtonVird";
            this.radioButtonVird.Size = new System.Drawing.Size(49, 19);
            this.radioButtonVird.TabIndex = 12;
            this.radioButtonVird.Text = "Virdi";
            this.radioButtonVird.UseVisualStyleBackColor = true;
            // 
            // radioButtonCredencialComAutenBiometrica
            // 
            this.radioButtonCredencialComAutenBiometrica.AutoSize = true;
            this.radioButtonCredencialComAutenBiometrica.Location = new System.Drawing.Point(6, 42);
            this.radioButtonCredencialComAutenBiometrica.Name = "radioButtonCredencialComAutenBiometrica";
            this.radioButtonCredencialComAutenBiometrica.Size = new System.Drawing.Size(167, 19);
            this.radioButtonCredencialComAutenBiometrica.TabIndex = 9;
            this.radioButtonCredencialComAutenBiometrica.Text = "Credencial com Biometria";
            this.radioButtonCredencialComAutenBiometrica.UseVisualStyleBackColor = true;
            // 
            // radioButtonSagem
            // 
            this.radioButtonSagem.AutoSize = true;
            this.radioButtonSagem.Location = new System.Drawing.Point(6, 67);
            this.radioButtonSagem.Name = "radioButtonSagem";
            this.radioButtonSagem.Size = new System.Drawing.Size(65, 19);
            this.radioButtonSagem.TabIndex = 10;
            this.radioButtonSagem.Text = "Sagem";
            this.radioButtonSagem.UseVisualStyleBackColor = true;
            // 
            // radioButtonCredencial
            // 
            this.radioButtonCredencial.AutoSize = true;
            this.radioButtonCredencial.Checked = true;
            this.radioButtonCredencial.Location = new System.Drawing.Point(6, 17);
            this.radioButtonCredencial.Name = "radioButtonCredencial";
            this.radioButtonCredencial.Size = new System.Drawing.Size(84, 19);
            this.radioButtonCredencial.TabIndex = 8;
            this.radioButtonCredencial.TabStop = true;
            this.radioButtonCredencial.Text = "Credencial";
            this.radioButtonCredencial.UseVisualStyleBackColor = true;
            // 
            // radioButtonSuprema
            // 
            this.radioButtonSuprema.AutoSize = true;
            this.radioButtonSuprema.Location = new System.Drawing.Point(6, 93);
            this.radioButtonSuprema.Name = "radioButtonSuprema";
            this.radioButtonSuprema.Size = new System.Drawing.Size(76, 19);
            this.radioButtonSuprema.TabIndex = 11;
            this.radioButtonSuprema.Text = "Suprema";
            this.radioButtonSuprema.UseVisualStyleBackColor = true;
            // 
            // txtBio1
            // 
            this.txtBio1.Location = new System.Drawing.Point(6, 219);
            this.txtBio1.Name = "txtBio1";
            this.txtBio1.Size = new System.Drawing.Size(200, 21);
            this.txtBio1.TabIndex = 15;
            // 
            // txtBio2
            // 
            this.txtBio2.Location = new System.Drawing.Point(6, 272);
            this.txtBio2.Name = "txtBio2";
            this.txtBio2.Size = new System.Drawing.Size(200, 21);
            this.txtBio2.TabIndex = 17;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(3, 253);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 15);
            this.label5.TabIndex = 16;
            this.label5.Text = "Digital 2";
            // 
            // FormAllowAnAccessWithAuthentication
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(517, 386);
            this.Controls.Add(this.groupBox1);
            this.Name = "FormAllowAnAccessWithAuthentication";
            this.Text = "FormAllowAnAccessWithAuthentication";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
