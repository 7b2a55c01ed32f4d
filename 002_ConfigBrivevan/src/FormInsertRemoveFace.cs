/*
 * Collects a card code, an insert-or-remove choice and a face template from the user. It packs
 * them into an InsertRemoveFaceData with the facial module fixed to RealFace, and hands that to
 * the shared CommunicationProvider instance together with the ids given at construction. Sending
 * happens only from the button click, and the form does not check the inputs first.
 */
using System;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Messages.MessageData;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.Communication.Provider;
using ConfigBrivevan.FormUtil;


namespace ConfigBrivevan
{
    /// <summary>
    /// Unlike the other dialogs here, this one derives from Form directly rather than
    /// JaltaRenBaseForm.
    /// </summary>
    public class FormInsertRemoveFace : Form
    {
        private int _comunicationId;
        private int _hardwareId;
        private GroupBox groupBoxInsertRemoveFace;
        private GroupBox grbAction;
        private RadioButton rdbRemove;
        private RadioButton rdbInsert;
        private TextBox txtFace;
        private Label lblFace;
        private TextBox txtCodCartao;
        private Label lblCodCartao;
        private Button btnEnviarComando;
        private System.ComponentModel.IContainer components = null;

        public FormInsertRemoveFace(int comunicationId, int hardwareId)
        {
            InitializeComponent();

            _comunicationId = comunicationId;
            _hardwareId = hardwareId;
        }

        #region Web Events
        
       
       
        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            InsertRemoveFaceData oData = new InsertRemoveFaceData();

            oData.Code = txtCodCartao.Text;

            // The designer checks neither radio button, so if the user picks none, TypeActionEnum
            // keeps whatever value InsertRemoveFaceData starts with.
            if (rdbInsert.Checked)
              oData.TypeActionEnum = TypeActionEnum.Insert;

            else if (rdbRemove.Checked)
                oData.TypeActionEnum = TypeActionEnum.Remove;

            oData.FacialModuleEnum = FacialModuleTypeEnum.RealFace;

            // The template box starts filled from the form's resources and accepts very long
            // multiline text, so it is sent either as typed or as preloaded.
            oData.Template = txtFace.Text;

            CommunicationProvider.Instance.InsertRemoveFace(_comunicationId, _hardwareId, oData);
        }

        

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInsertRemoveFace));
            this.groupBoxInsertRemoveFace = new System.Windows.Forms.GroupBox();
            this.grbAction = new System.Windows.Forms.GroupBox();
            this.rdbRemove = new System.Windows.Forms.RadioButton();
            this.rdbInsert = new System.Windows.Forms.RadioButton();
            this.txtFace = new System.Windows.Forms.TextBox();
            this.lblFace = new System.Windows.Forms.Label();
            this.txtCodCartao = new System.Windows.Forms.TextBox();
            this.lblCodCartao = new System.Windows.Forms.Label();
            this.btnEnviarComando = new System.Windows.Forms.Button();
            this.groupBoxInsertRemoveFace.SuspendLayout();
            this.grbAction.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInsertRemoveFace
            // 
            this.groupBoxInsertRemoveFace.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBoxInsertRemoveFace.Controls.Add(this.grbAction);
            this.groupBoxInsertRemoveFace.Controls.Add(this.txtFace);
            this.groupBoxInsertRemoveFace.Controls.Add(this.lblFace);
            this.groupBoxInsertRemoveFace.Controls.Add(this.txtCodCartao);
            this.groupBoxInsertRemoveFace.Controls.Add(this.lblCodCartao);
            this.groupBoxInsertRemoveFace.Controls.Add(this.btnEnviarComando);
            this.groupBoxInsertRemoveFace.Location = new System.Drawing.Point(44, 25);
            this.groupBoxInsertRemoveFace.Name = "groupBoxInsertRemoveFace";
            this.groupBoxInsertRemoveFace.Size = new System.Drawing.Size(435, 266);
            this.groupBoxInsertRemoveFace.TabIndex = 3;
            this.groupBoxInsertRemoveFace.TabStop = false;
            this.groupBoxInsertRemoveFace.Text = "Comando Insere / Remove Faces";
            // 
            // grbAction
            // 
            this.grbAction.Controls.Add(this.rdbRemove);
            this.grbAction.Controls.Add(this.rdbInsert);
            this.grbAction.Location = new System.Drawing.Point(183, 23);
            this.grbAction.Name = "grbAction";
            this.grbAction.Size = new System.Drawing.Size(156, 57);
            this.grbAction.TabIndex = 39;
            this.grbAction.TabStop = false;
            this.grbAction.Text = "Ação";
            // 
            // rdbRemove
            // 
            this.rdbRemove.AutoSize = true;
            this.rdbRemove.Location = new System.Drawing.Point(70, 23);
            this.rdbRemove.Name = "rdbRemove";
            this.rdbRemove.Size = new System.Drawing.Size(65, 17);
            this.rdbRemove.TabIndex = 3;
            this.rdbRemove.TabStop = true;
            this.rdbRemove.Text = "Remove";
            this.rdbRemove.UseVisualStyleBackColor = true;
            // 
            // rdbInsert
            // 
            this.rdbInsert.AutoSize = true;
            this.rdbInsert.Location = new System.Drawing.Point(10, 23);
            this.rdbInsert.Name = "rdbInsert";
            this.rdbInsert.Size = new System.Drawing.Size(54, 17);
            this.rdbInsert.TabIndex = 1;
            this.rdbInsert.TabStop = true;
            this.rdbInsert.Text = "Insere";
            this.rdbInsert.UseVisualStyleBackColor = true;
            // 
            // txtFace
            // 
            this.txtFace.Location = new System.Drawing.Point(33, 103);
            this.txtFace.MaxLength = 1000000000;
            this.txtFace.Multiline = true;
            this.txtFace.Name = "txtFace";
            this.txtFace.Size = new System.Drawing.Size(384, 98);
            this.txtFace.TabIndex = 38;
            this.txtFace.Text = resources.GetString("txtFace.Text");
            // 
            // lblFace
            // 
            this.lblFace.AutoSize = true;
            this.lblFace.Location = new System.Drawing.Point(30, 87);
            this.lblFace.Name = "lblFace";
            this.lblFace.Size = new System.Drawing.Size(31, 13);
            this.lblFace.TabIndex = 29;
            this.lblFace.Text = "Face";
            // 
            // txtCodCartao
            // 
            this.txtCodCartao.Location = new System.Drawing.Point(33, 45);
            this.txtCodCartao.MaxLength = 16;
            this.txtCodCartao.Name = "txtCodCartao";
            this.txtCodCartao.Size = new System.Drawing.Size(124, 20);
            this.txtCodCartao.TabIndex = 27;
            // 
            // lblCodCartao
            // 
            this.lblCodCartao.AutoSize = true;
            this.lblCodCartao.Location = new System.Drawing.Point(30, 23);
            this.lblCodCartao.Name = "lblCodCartao";
            this.lblCodCartao.Size = new System.Drawing.Size(88, 13);
            this.lblCodCartao.TabIndex = 21;
            this.lblCodCartao.Text = "Código do cartão";
            // 
            // btnEnviarComando
            // 
            this.btnEnviarComando.Location = new System.Drawing.Point(313, 216);
            this.btnEnviarComando.Name = "btnEnviarComando";
            this.btnEnviarComando.Size = new System.Drawing.Size(104, 25);
            this.btnEnviarComando.TabIndex = 25;
            this.btnEnviarComando.Text = "Enviar comando";
            this.btnEnviarComando.UseVisualStyleBackColor = true;
            this.btnEnviarComando.Click += new System.EventHandler(this.btnEnviarComando_Click);
            // 
            // FormInsertRemoveFace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(523, 317);
            this.Controls.Add(this.groupBoxInsertRemoveFace);
            this.Name = "FormInsertRemoveFace";
            this.Text = "FormInsertRemoveFace";
            this.groupBoxInsertRemoveFace.ResumeLayout(false);
            this.groupBoxInsertRemoveFace.PerformLayout();
            this.grbAction.ResumeLayout(false);
            this.grbAction.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
