/*
 * A Windows form that sends an add-supervisor command, with a card code, an optional card password
 * and one permission choice, through the shared CommunicationProvider. The command goes to the
 * device given by the id and hardware id passed at construction. Both text boxes go through the
 * same digit filter. The three radio buttons sit in one group box, so only one is checked at a
 * time, and radioButtonTodas starts checked.
 */
namespace ConfigBrivevan
{
   using ConfigBrivevan.FormUtil;
   using JaltaRen.Communication.Messages;
   using JaltaRen.Communication.Provider;
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   public class FormAddSupervisor : JaltaRenBaseForm
   {
      /// <summary>
      /// Passed unchanged to the provider call. They are set right after InitializeComponent,
      /// before the form can raise any click.
      /// </summary>
      private int _id;
      private int _hardwareId;
      private GroupBox groupBoxAddSupervisor;
      private TextBox txtSenhaCartao;
      private TextBox txtCodCartao;
      private Label lblCodCartao;
      private Label lblSenhaCartao;
      private Button btnEnviarComando;
      private Label lblPermissaoSupervisor;
      private RadioButton radioButtonProgTecnicasDigital;
      private RadioButton radioButtonProgDataHora;
      private RadioButton radioButtonTodas;
      private IContainer components = null;

      public FormAddSupervisor(int id, int hardwareId)
      {
         InitializeComponent();
         _id = id;
         _hardwareId = hardwareId;
      }

      private void btnEnviarComando_Click(object sender, EventArgs e)
      {
         // Only the card code is required. An empty password is sent as an empty string.
         if (txtCodCartao.Text == string.Empty)
         {
            MessageBox.Show("É necessário preencher o código do cartão");
         }
         else
         {
            AddSupervisorData dataToSend = new AddSupervisorData();
            dataToSend.Code = txtCodCartao.Text;
            dataToSend.Password = txtSenhaCartao.Text;
            // Todas sets both flags. radioButtonProgDataHora sets only the date and time flag, and
            // radioButtonProgTecnicasDigital sets only the technical menu flag.
            dataToSend.HasChangeDateAndTimePermission = radioButtonTodas.Checked ? true : radioButtonProgDataHora.Checked ? true : false;
            dataToSend.HasTechnicalMenuPermission = radioButtonTodas.Checked ? true : radioButtonProgTecnicasDigital.Checked ? true : false;
            // Pendrive and paper-roll permissions are always false, and DocumentNumber is always
            // empty, whatever the form shows.
            dataToSend.HasOperationsWithPendrivePermission = false;
            dataToSend.HasReplacePaperRollPermission = false;
            dataToSend.DocumentNumber = "";

            // No result is read back here, and the form stays open, so the same data can be sent
            // again.
            CommunicationProvider.Instance.AddSupervisor(_id, _hardwareId, dataToSend);
         }
      }

      private void NumericKeyPress(object sender, KeyPressEventArgs e)
      {
         // Setting Handled drops the keystroke. Digits and control keys such as Backspace get
         // through, while a letter such as 'a' is dropped.
         e.Handled = !Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar);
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
         groupBoxAddSupervisor = new GroupBox();
         radioButtonProgTecnicasDigital = new RadioButton();
         radioButtonProgDataHora = new RadioButton();
         radioButtonTodas = new RadioButton();
         lblPermissaoSupervisor = new Label();
         txtSenhaCartao = new TextBox();
         txtCodCartao = new TextBox();
         lblCodCartao = new Label();
         lblSenhaCartao = new Label();
         btnEnviarComando = new Button();
         groupBoxAddSupervisor.SuspendLayout();
         this.SuspendLayout();
         groupBoxAddSupervisor.BackColor = Color.WhiteSmoke;
         groupBoxAddSupervisor.Controls.Add(radioButtonProgTecnicasDigital);
         groupBoxAddSupervisor.Controls.Add(radioButtonProgDataHora);
         groupBoxAddSupervisor.Controls.Add(radioButtonTodas);
         groupBoxAddSupervisor.Controls.Add(lblPermissaoSupervisor);
         groupBoxAddSupervisor.Controls.Add(txtSenhaCartao);
         groupBoxAddSupervisor.Controls.Add(txtCodCartao);
         groupBoxAddSupervisor.Controls.Add(lblCodCartao);
         groupBoxAddSupervisor.Controls.Add(lblSenhaCartao);
         groupBoxAddSupervisor.Controls.Add(btnEnviarComando);
         groupBoxAddSupervisor.Location = new Point(42, 39);
         groupBoxAddSupervisor.Name = "groupBoxAddSupervisor";
         groupBoxAddSupervisor.Size = new Size(435, 344);
         groupBoxAddSupervisor.TabIndex = 0;
         groupBoxAddSupervisor.TabStop = false;
         groupBoxAddSupervisor.Text = "Comando programa supervisor";
         radioButtonProgTecnicasDigital.AutoSize = true;
         radioButtonProgTecnicasDigital.Location = new Point(49, 240);
         radioButtonProgTecnicasDigital.Name = "radioButtonProgTecnicasDigital";
         radioButtonProgTecnicasDigital.Size = new Size(280, 17);
         radioButtonProgTecnicasDigital.TabIndex = 35;
         radioButtonProgTecnicasDigital.TabStop = true;
         radioButtonProgTecnicasDigital.Text = "Programações técnicas, inclusão e exclusão de digital";
         radioButtonProgTecnicasDigital.UseVisualStyleBackColor = true;
         radioButtonProgDataHora.AutoSize = true;
         radioButtonProgDataHora.Location = new Point(49, 215);
         radioButtonProgDataHora.Name = "radioButtonProgDataHora";
         radioButtonProgDataHora.Size = new Size(160, 17);
         radioButtonProgDataHora.TabIndex = 34;
         radioButtonProgDataHora.TabStop = true;
         radioButtonProgDataHora.Text = "Programação de data e hora";
         radioButtonProgDataHora.UseVisualStyleBackColor = true;
         radioButtonTodas.AutoSize = true;
         radioButtonTodas.Checked = true;
         radioButtonTodas.Location = new Point(49, 190);
         radioButtonTodas.Name = "radioButtonTodas";
         radioButtonTodas.Size = new Size(55, 17);
         radioButtonTodas.TabIndex = 33;
         radioButtonTodas.TabStop = true;
         radioButtonTodas.Text = "Todas";
         radioButtonTodas.UseVisualStyleBackColor = true;
         lblPermissaoSupervisor.AutoSize = true;
         lblPermissaoSupervisor.Location = new Point(46, 172);
         lblPermissaoSupervisor.Name = "lblPermissaoSupervisor";
         lblPermissaoSupervisor.Size = new Size(276, 15);
         lblPermissaoSupervisor.TabIndex = 29;
         lblPermissaoSupervisor.Text = "Escolha um tipo de permissão para o supervisor :";
         txtSenhaCartao.Location = new Point(49, 132);
         txtSenhaCartao.MaxLength = 6;
         txtSenhaCartao.Name = "txtSenhaCartao";
         txtSenhaCartao.Size = new Size(54, 21);
         txtSenhaCartao.TabIndex = 28;
         txtSenhaCartao.KeyPress += new KeyPressEventHandler(NumericKeyPress);
         txtCodCartao.Location = new Point(49, 71);
         txtCodCartao.MaxLength = 16;
         txtCodCartao.Name = "txtCodCartao";
         txtCodCartao.Size = new Size(124, 21);
         txtCodCartao.TabIndex = 27;
         txtCodCartao.KeyPress += new KeyPressEventHandler(NumericKeyPress);
         // 
         // lblCodCartao
         // 
         lblCodCartao.AutoSize = true;
         lblCodCartao.Location = new Point(46, 53);
         lblCodCartao.Name = "lblCodCartao";
         lblCodCartao.Size = new Size(100, 15);
         lblCodCartao.TabIndex = 21;
         lblCodCartao.Text = "Código do cartão";
         //
         // lblSenhaCartao
         //
         lblSenhaCartao.AutoSize = true;
         lblSenhaCartao.Location = new Point(46, 114);
         lblSenhaCartao.Name = "lblSenhaCartao";
         lblSenhaCartao.Size = new Size(97, 15);
         lblSenhaCartao.TabIndex = 23;
         lblSenhaCartao.Text = "Senha do cartão";
         btnEnviarComando.Location = new Point(313, 294);
         btnEnviarComando.Name = "btnEnviarComando";
         btnEnviarComando.Size = new Size(104, 25);
         btnEnviarComando.TabIndex = 25;
         btnEnviarComando.Text = "Enviar comando";
         btnEnviarComando.UseVisualStyleBackColor = true;
         btnEnviarComando.Click += new EventHandler(btnEnviarComando_Click);
         AutoScaleDimensions = new SizeF(7F, 15F);
         AutoScaleMode = AutoScaleMode.Font;
         BackColor = Color.White;
         ClientSize = new Size(525, 424);
         Controls.Add(groupBoxAddSupervisor);
         Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         MaximizeBox = false;
         Name = "FormAddSupervisor";
         Text = "Configurar Equipamento";
         groupBoxAddSupervisor.ResumeLayout(false);
         groupBoxAddSupervisor.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}
