/*
 * A form that builds a list of system messages in a grid and sends it to the device given at
 * construction. A second button sends a cancel for that device. Each row pairs a message type,
 * picked in a combo column, with text of up to 40 characters. The constructor binds that column to
 * the localized names of MessageItemTypeEnum. On send, each selected name is parsed back to its
 * enum value. The checkbox chooses which of the two provider list calls is used.
 */
namespace ConfigBrivevan
{
   using ConfigBrivevan.FormUtil;
   using JaltaRen.Communication.Common;
   using JaltaRen.Communication.Messages;
   using JaltaRen.Communication.Provider;
   using JaltaRen.SharedTypes.Enums;
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Drawing;
   using System.Linq;
   using System.Windows.Forms;
   public class FormAddSystemMessageList : JaltaRenBaseForm
   {
      private int _id;
      private int _hardwareId;
      private GroupBox gbLista;
      private DataGridView dgvMensagem;
      private Button btnCancelar;
      private Button btnEnviarComando;
      private CheckBox ckbPermitirMsg40Caracteres;
      private DataGridViewComboBoxColumn Mensagem;
      private DataGridViewTextBoxColumn Texto;
      private IContainer components = null;

      public FormAddSystemMessageList(int id, int hardwareId)
      {
         InitializeComponent();
         _id = id;
         _hardwareId = hardwareId;
         // ValueMember and DisplayMember both use Value, so each cell holds the shown name string
         // itself. This is why the send handler reads the cell with "as string" and parses the
         // name.
         var cbColumn = (DataGridViewComboBoxColumn)dgvMensagem.Columns["Mensagem"];
         cbColumn.ValueMember = "Value";
         cbColumn.DisplayMember = "Value";
         cbColumn.DataSource = EnumHelper.GetLocalizedNames<MessageItemTypeEnum>().ToList();
      }

      private void btnEnviarComando_Click(object sender, EventArgs e)
      {
         List<SystemMessageVO> messageList = new List<SystemMessageVO>();
         string typeName = String.Empty;
         string text = String.Empty;
         MessageItemTypeEnum type = default(MessageItemTypeEnum);
         // Rows.Count can include the grid's blank new-row line. Its cells are null, so the check
         // below skips it. For example, two filled rows plus the blank line yield a list of two
         // messages.
         for (int i = 0; i < dgvMensagem.Rows.Count; i++)
         {
            typeName = dgvMensagem.Rows[i].Cells["Mensagem"].Value as string;
            text = dgvMensagem.Rows[i].Cells["Texto"].Value as string;
            // A row missing either its type or its text is skipped without notice. If every row is
            // skipped, an empty list is still sent.
            if (!String.IsNullOrWhiteSpace(typeName) && !String.IsNullOrWhiteSpace(text))
            {
               type = EnumHelper.ParseLocalizedName<MessageItemTypeEnum>(typeName);
               messageList.Add(new SystemMessageVO(type, text));
            }
         }
         // When checked, the list goes through AddSystemMessage2List. Otherwise it goes through
         // AddSystemMessageList. The messages are the same either way.
         if (ckbPermitirMsg40Caracteres.Checked)
         {
            CommunicationProvider.Instance.AddSystemMessage2List(_id, _hardwareId, messageList);
         }
         else
         {
            CommunicationProvider.Instance.AddSystemMessageList(_id, _hardwareId, messageList);
         }
      }

      private void btnCancelar_Click(object sender, EventArgs e)
      {
         // Cancel uses only the two ids, not the grid contents.
         CommunicationProvider.Instance.CancelList(_id, _hardwareId);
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
         gbLista = new GroupBox();
         ckbPermitirMsg40Caracteres = new CheckBox();
         dgvMensagem = new DataGridView();
         btnCancelar = new Button();
         btnEnviarComando = new Button();
         Mensagem = new DataGridViewComboBoxColumn();
         Texto = new DataGridViewTextBoxColumn();
         gbLista.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)dgvMensagem).BeginInit();
         this.SuspendLayout();
         gbLista.BackColor = Color.WhiteSmoke;
         gbLista.Controls.Add(ckbPermitirMsg40Caracteres);
         gbLista.Controls.Add(dgvMensagem);
         gbLista.Controls.Add(btnCancelar);
         gbLista.Controls.Add(btnEnviarComando);
         gbLista.Location = new Point(12, 12);
         gbLista.Name = "gbLista";
         gbLista.Size = new Size(483, 390);
         gbLista.TabIndex = 2;
         gbLista.TabStop = false;
         gbLista.Text = "Comando incluir lista de mensagens";
         ckbPermitirMsg40Caracteres.AutoSize = true;
         ckbPermitirMsg40Caracteres.Location = new Point(31, 350);
         ckbPermitirMsg40Caracteres.Name = "ckbPermitirMsg40Caracteres";
         ckbPermitirMsg40Caracteres.Size = new Size(128, 17);
         ckbPermitirMsg40Caracteres.TabIndex = 31;
         ckbPermitirMsg40Caracteres.Text = "Permitir 40 caracteres";
         ckbPermitirMsg40Caracteres.UseVisualStyleBackColor = true;
         dgvMensagem.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         dgvMensagem.Columns.AddRange(new DataGridViewColumn[] {
            Mensagem,
            Texto});
         dgvMensagem.Location = new Point(14, 32);
         dgvMensagem.Name = "dgvMensagem";
         dgvMensagem.Size = new Size(453, 301);
         dgvMensagem.TabIndex = 30;
         btnCancelar.Location = new Point(249, 349);
         btnCancelar.Name = "btnCancelar";
         btnCancelar.Size = new Size(104, 25);
         btnCancelar.TabIndex = 29;
         btnCancelar.Text = "Cancelar comando";
         btnCancelar.UseVisualStyleBackColor = true;
         btnCancelar.Click += new EventHandler(btnCancelar_Click);
         btnEnviarComando.Location = new Point(363, 349);
         btnEnviarComando.Name = "btnEnviarComando";
         btnEnviarComando.Size = new Size(104, 25);
         btnEnviarComando.TabIndex = 25;
         btnEnviarComando.Text = "Enviar comando";
         btnEnviarComando.UseVisualStyleBackColor = true;
         btnEnviarComando.Click += new EventHandler(btnEnviarComando_Click);
         Mensagem.HeaderText = "Mensagem";
         Mensagem.Name = "Mensagem";
         Mensagem.Resizable = DataGridViewTriState.True;
         Mensagem.SortMode = DataGridViewColumnSortMode.Automatic;
         Mensagem.Width = 150;
         Texto.HeaderText = "Texto";
         Texto.MaxInputLength = 40;
         Texto.Name = "Texto";
         Texto.Width = 150;
         AutoScaleDimensions = new SizeF(6F, 13F);
         AutoScaleMode = AutoScaleMode.Font;
         ClientSize = new Size(507, 415);
         Controls.Add(gbLista);
         Name = "FormAddSystemMessageList";
         Text = "Configurar Equipamento";
         gbLista.ResumeLayout(false);
         gbLista.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)dgvMensagem).EndInit();
         this.ResumeLayout(false);
      }
   }
}
