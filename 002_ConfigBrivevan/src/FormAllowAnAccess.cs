/*
 * A form that sends an allow-one-access command for a card code and an access direction to the
 * device given by the id and hardware id at construction. The card code box takes only digits and
 * control keys. Entrada maps to Cardreader, Saida to DoorButton and Ambos to Both. Entrada starts
 * checked, and the three buttons share one group box, so exactly one is checked in normal use.
 */
namespace ConfigBrivevan
{
   using ConfigBrivevan.FormUtil;
   using JaltaRen.Communication.Messages;
   using JaltaRen.Communication.Provider;
   using JaltaRen.SharedTypes.Enums;
   using System;
   using System.ComponentModel;
   using System.Drawing;
   using System.Windows.Forms;

   public class FormAllowAnAccess : JaltaRenBaseForm
   {
      private int _id;
      private int _hardwareId;
      private GroupBox groupBoxAllowAnAccess;
      private RadioButton radioButtonSaida;
      private RadioButton radioButtonEntrada;
      private Label lblSentidoAcesso;
      private TextBox txtCodCartao;
      private Label lblCodCartao;
      private Button btnEnviarComando;
      private RadioButton radioButtonAmbos;
      private IContainer components = null;

      public FormAllowAnAccess(int id, int hardwareId)
      {
         InitializeComponent();
         _id = id;
         _hardwareId = hardwareId;
      }


      private void btnEnviarComando_Click(object sender, EventArgs e)
      {
         // Nothing is sent without a card code. A message box is shown instead.
         if (txtCodCartao.Text == string.Empty)
         {
            MessageBox.Show("É necessário preencher o código do cartão");
         }
         else
         {
            AllowAnAccessData dataToSend = new AllowAnAccessData();
            dataToSend.Code = txtCodCartao.Text;
            // If none of the three were checked, AccessDirectionType would keep the value the new
            // AllowAnAccessData was created with.
            if (radioButtonEntrada.Checked)
               dataToSend.AccessDirectionType = AccessDirectionType.Cardreader;
            else if (radioButtonSaida.Checked)
               dataToSend.AccessDirectionType = AccessDirectionType.DoorButton;
            else if (radioButtonAmbos.Checked)
               dataToSend.AccessDirectionType = AccessDirectionType.Both;

            CommunicationProvider.Instance.AllowAnAccess(_id, _hardwareId, dataToSend);
         }
      }

      private void NumericKeyPress(object sender, KeyPressEventArgs e)
      {
         // Same filter as the supervisor form: digits and control keys pass, and any other
         // keystroke is dropped.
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
         groupBoxAllowAnAccess = new GroupBox();
         radioButtonAmbos = new RadioButton();
         radioButtonSaida = new RadioButton();
         radioButtonEntrada = new RadioButton();
         lblSentidoAcesso = new Label();
         txtCodCartao = new TextBox();
         lblCodCartao = new Label();
         btnEnviarComando = new Button();
         groupBoxAllowAnAccess.SuspendLayout();
         this.SuspendLayout();
         groupBoxAllowAnAccess.BackColor = Color.WhiteSmoke;
         groupBoxAllowAnAccess.Controls.Add(radioButtonAmbos);
         groupBoxAllowAnAccess.Controls.Add(radioButtonSaida);
         groupBoxAllowAnAccess.Controls.Add(radioButtonEntrada);
         groupBoxAllowAnAccess.Controls.Add(lblSentidoAcesso);
         groupBoxAllowAnAccess.Controls.Add(txtCodCartao);
         groupBoxAllowAnAccess.Controls.Add(lblCodCartao);
         groupBoxAllowAnAccess.Controls.Add(btnEnviarComando);
         groupBoxAllowAnAccess.Location = new Point(42, 39);
         groupBoxAllowAnAccess.Name = "groupBoxAllowAnAccess";
         groupBoxAllowAnAccess.Size = new Size(435, 264);
         groupBoxAllowAnAccess.TabIndex = 1;
         groupBoxAllowAnAccess.TabStop = false;
         groupBoxAllowAnAccess.Text = "Comando libera um acesso";
         radioButtonAmbos.AutoSize = true;
         radioButtonAmbos.Location = new Point(49, 185);
         radioButtonAmbos.Name = "radioButtonAmbos";
         radioButtonAmbos.Size = new Size(63, 19);
         radioButtonAmbos.TabIndex = 35;
         radioButtonAmbos.TabStop = true;
         radioButtonAmbos.Text = "Ambos";
         radioButtonAmbos.UseVisualStyleBackColor = true;
         radioButtonSaida.AutoSize = true;
         radioButtonSaida.Location = new Point(49, 160);
         radioButtonSaida.Name = "radioButtonSaida";
         radioButtonSaida.Size = new Size(57, 19);
         radioButtonSaida.TabIndex = 34;
         radioButtonSaida.TabStop = true;
         radioButtonSaida.Text = "Saída";
         radioButtonSaida.UseVisualStyleBackColor = true;
         radioButtonEntrada.AutoSize = true;
         radioButtonEntrada.Checked = true;
         radioButtonEntrada.Location = new Point(49, 135);
         radioButtonEntrada.Name = "radioButtonEntrada";
         radioButtonEntrada.Size = new Size(68, 19);
         radioButtonEntrada.TabIndex = 33;
         radioButtonEntrada.TabStop = true;
         radioButtonEntrada.Text = "Entrada";
         radioButtonEntrada.UseVisualStyleBackColor = true;
         lblSentidoAcesso.AutoSize = true;
         lblSentidoAcesso.Location = new Point(46, 117);
         lblSentidoAcesso.Name = "lblSentidoAcesso";
         lblSentidoAcesso.Size = new Size(169, 15);
         lblSentidoAcesso.TabIndex = 29;
         lblSentidoAcesso.Text = "Escolha o sentido do acesso :";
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
         btnEnviarComando.Location = new Point(313, 216);
         btnEnviarComando.Name = "btnEnviarComando";
         btnEnviarComando.Size = new Size(104, 25);
         btnEnviarComando.TabIndex = 25;
         btnEnviarComando.Text = "Enviar comando";
         btnEnviarComando.UseVisualStyleBackColor = true;
         btnEnviarComando.Click += new EventHandler(btnEnviarComando_Click);
         AutoScaleDimensions = new SizeF(7F, 15F);
         AutoScaleMode = AutoScaleMode.Font;
         BackColor = Color.White;
         ClientSize = new Size(525, 344);
         Controls.Add(groupBoxAllowAnAccess);
         Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
         MaximizeBox = false;
         Name = "FormAllowAnAccess";
         Text = "Configurar Equipamento";
         groupBoxAllowAnAccess.ResumeLayout(false);
         groupBoxAllowAnAccess.PerformLayout();
         this.ResumeLayout(false);
      }
   }
}
