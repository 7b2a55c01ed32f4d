/*
 * Collects a bar-card encryption setting and sends it to the device named by the id and hardware
 * id given at construction, through CommunicationProvider.Instance.BarCardEncryption. The radio
 * buttons drive the form. Choosing 8 or 12 digits fills both vectors with defaults and rebuilds
 * the first checker list. Choosing Desativada clears the vectors and resets both checkers. On
 * send, Disabled goes out at once; otherwise four inputs are checked in order before TED (8
 * digits) or TDES (12 digits) is sent.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;
using System;
using System.Windows.Forms;

namespace ConfigBrivevan
{
    public partial class FormBarCardEncryption : FormUtil.JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private GroupBox groupBoxBarCardEncryption;
        private RadioButton radioButton12Digitos;
        private RadioButton radioButton8Digitos;
        private RadioButton radioButtonDesativada;
        private Label lblTipoCriptografia;
        private TextBox txtVetor1;
        private Label lblVetor1;
        private Label lblVerificador1;
        private Button btnEnviarComando;
        /// <summary>
        /// This text is both a list item and a sentinel. A checker showing it is sent as an empty
        /// string, and validation rejects it when encryption is on.
        /// </summary>
        private const string NO_CHECKER = "Nenhum verificador";
        /// <summary>
        /// These are the defaults written when a digit mode is chosen; their lengths, 10 and 14,
        /// equal the MaxLength of txtVetor1 and txtVetor2.
        /// </summary>
        private const string VECTOR_1 = "0123456789";
        private const string VECTOR_2 = "00000000000000";
        private TextBox txtVetor2;
        private Label lblVetor2;
        private Label lblVerificador2;
        private ComboBox comboBoxVerificador2;
        private ComboBox comboBoxVerificador1;

        public FormBarCardEncryption(int id, int hardwareId)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
            // Desativada starts checked and its CheckedChanged handler is attached after that, so
            // the handler never runs at startup; the first checker is disabled here to match.
            comboBoxVerificador1.Enabled = false;
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // Empty text and NO_CHECKER both become an empty string; a checker showing "Nenhum
            // verificador" yields Checker1 = "".
            string checker1Data = (comboBoxVerificador1.Text == string.Empty ||
                comboBoxVerificador1.Text == NO_CHECKER) ? string.Empty : comboBoxVerificador1.Text;
            string checker2Data = (comboBoxVerificador2.Text == string.Empty ||
                comboBoxVerificador2.Text == NO_CHECKER) ? string.Empty : comboBoxVerificador2.Text;
            BarCardEncryptionData barCardEncryptionData = new BarCardEncryptionData();
            barCardEncryptionData.Vector1 = txtVetor1.Text;
            barCardEncryptionData.Vector2 = txtVetor2.Text;
            barCardEncryptionData.Checker1 = checker1Data;
            barCardEncryptionData.Checker2 = checker2Data;

            // Disabled skips every check and sends whatever the vectors hold; after the Desativada
            // handler has run they are empty.
            if (radioButtonDesativada.Checked)
            {
                barCardEncryptionData.BarCardEncryptionType = EncryptionTypeEnum.Disabled;
                CommunicationProvider.Instance.BarCardEncryption(_id, _hardwareId, barCardEncryptionData);
            }
            else if (!radioButtonDesativada.Checked)
            {
                // The first failing check shows its message and nothing is sent; vector 1, checker
                // 1, vector 2 and checker 2 must all have values.
                if (txtVetor1.Text == string.Empty)
                {
                    MessageBox.Show("É necessário preencher o vetor 1");
                }
                else if (comboBoxVerificador1.Text == string.Empty ||
                         comboBoxVerificador1.Text == NO_CHECKER)
                {
                    MessageBox.Show("É necessário escolher um valor para o verificador 1");
                }
                else if (txtVetor2.Text == string.Empty)
                {
                    MessageBox.Show("É necessário preencher o vetor 2");
                }
                else if (comboBoxVerificador2.Text == string.Empty ||
                         comboBoxVerificador2.Text == NO_CHECKER)
                {
                    MessageBox.Show("É necessário escolher um valor para o verificador 2");
                }
                else if (radioButton8Digitos.Checked)
                {
                    barCardEncryptionData.BarCardEncryptionType = EncryptionTypeEnum.TED;
                    CommunicationProvider.Instance.BarCardEncryption(_id, _hardwareId, barCardEncryptionData);
                }
                else if (radioButton12Digitos.Checked)
                {
                    barCardEncryptionData.BarCardEncryptionType = EncryptionTypeEnum.TDES;
                    CommunicationProvider.Instance.BarCardEncryption(_id, _hardwareId, barCardEncryptionData);
                }
            }
        }

        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            // Handled = true drops the key; digits and control keys such as Backspace pass.
            e.Handled = !Char.IsNumber(e.KeyChar) && !Char.IsControl(e.KeyChar);
        }

        private void radioButtonDesativada_CheckedChanged(object sender, EventArgs e)
        {
            // The handler fires on both check and uncheck, so this guard limits the reset to
            // Desativada becoming checked.
            if (radioButtonDesativada.Checked)
            {
                comboBoxVerificador1.Enabled = false;
                txtVetor1.Text = string.Empty;
                txtVetor2.Text = string.Empty;
                // NO_CHECKER is item 0 of both lists, so both checkers later send as empty.
                comboBoxVerificador1.Text = NO_CHECKER;
                comboBoxVerificador2.Text = NO_CHECKER;
            }
        }

        private void radioButton8Digitos_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton8Digitos.Checked)
            {
                txtVetor1.Text = VECTOR_1;
                txtVetor2.Text = VECTOR_2;
                comboBoxVerificador1.Enabled = true;
                // The list is rebuilt so that switching from 12 digits leaves no entries 10 to 13.
                // The items are ints, and the Text "1" below selects the one whose text is "1".
                comboBoxVerificador1.Items.Clear();
                comboBoxVerificador1.Items.Add(NO_CHECKER);
                for (int i = 1; i <= 9; i++)
                {
                    comboBoxVerificador1.Items.Add(i);
                }
                comboBoxVerificador1.Text = "1";
                // comboBoxVerificador2 stays disabled and is set only here: "10" for 8 digits,
                // "14" for 12 digits.
                comboBoxVerificador2.Text = "10";
            }
        }

        private void radioButton12Digitos_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton12Digitos.Checked)
            {
                txtVetor1.Text = VECTOR_1;
                txtVetor2.Text = VECTOR_2;
                comboBoxVerificador1.Enabled = true;
                comboBoxVerificador1.Items.Clear();
                comboBoxVerificador1.Items.Add(NO_CHECKER);
                for (int i = 1; i <= 13; i++)
                {
                    comboBoxVerificador1.Items.Add(i);
                }
                comboBoxVerificador1.Text = "1";
                comboBoxVerificador2.Text = "14";
            }
        }
    }
}
