/*
 * Runs a Windows Forms test console for access-control devices: a grid of equipment entries, each
 * turned into a CommunicationConfig and registered with the shared CommunicationProvider
 * singleton, plus a command picker that opens a command form for the selected row. The constructor
 * attaches a handler to each provider event it uses, and those handlers reach the UI only through
 * the SynchronizationContext captured there: Send for log lines and Post for message boxes. Access
 * and fingerprint inquiries are answered in this form from the shared fields _tipoAcesso,
 * _sentido_passagem_acesso and _contadorTentativas. The selected grid row is what Connect,
 * Configure and several handlers read, so a row must be added and selected before they run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using JaltaRen.SharedTypes.Enums;

using JaltaRen.Communication.Common;
using JaltaRen.Communication.Common.EnumType;
using JaltaRen.Communication.Messages.MessageData;
using System.Drawing;

namespace ConfigBrivevan
{
    /// <summary>
    /// The grid allows one selected row and is the only place that records each equipment's type.
    /// The two dictionaries hold the configuration and the registration flag for each communication
    /// id shown in the grid.
    /// </summary>
    public class FormTest : Form
    {
        /// <summary>
        /// Captured once in the constructor on the thread that built the controls. Every provider
        /// callback marshals UI work through it: Send blocks the caller until the list box has the
        /// line, and Post queues message boxes so the calling thread does not wait on a modal
        /// dialog.
        /// </summary>
        private SynchronizationContext _context;

        #region private fields

        /// <summary>
        /// Maps a communication id, read back from the grid's ID cell, to the configuration built
        /// in btnIncluir_Click. btnConectar_Click passes the entry to AddCommunication and
        /// btnRemover_Click drops it. Keys come from _id, so Add never sees a duplicate within one
        /// run.
        /// </summary>
        private Dictionary<int, CommunicationConfig> _configList = new Dictionary<int, CommunicationConfig>();
        /// <summary>
        /// True once AddCommunication has accepted the config for that id. Disconnect and
        /// RemoveCommunication are only called for ids flagged true. Its keys are added and removed
        /// in the same steps as _configList, so the two dictionaries hold the same ids.
        /// </summary>
        private Dictionary<int, Boolean> _configListCommunicationStatus = new Dictionary<int, Boolean>();

        /// <summary>
        /// Last communication id handed out. It is pre-incremented, so the first equipment gets 1
        /// and the second 2, and ids are not reused after a row is removed.
        /// </summary>
        private int _id = 0;
        /// <summary>
        /// Counter for hardware ids, incremented alongside _id. Each configuration carries exactly
        /// one HardwareConfig, so the two counters advance together and the grid shows both values.
        /// </summary>
        private int _hardwareId = 0;
        /// <summary>
        /// Access mode text compared against fixed literals when answering inquiries.
        /// cbTipoAcesso_SelectedIndexChanged sets it from a combo's text, and OnInquireAccess
        /// overwrites it at its start. An empty or unknown value matches no branch, which leaves
        /// the response's type, beep and code at their defaults.
        /// </summary>
        private string _tipoAcesso = "";

        /// <summary>
        /// Selected index of the passage-direction combo. In the inquiry handlers 0 to 3 map to
        /// Both, Input, Output and Extended. The initial -1 (no selection) matches no case, so Both
        /// stays in effect.
        /// </summary>
        private int _sentido_passagem_acesso = -1;
        /// <summary>
        /// Selected index of the beep combo, stored by cmbBeep_SelectedIndexChanged; -1 means
        /// nothing has been chosen yet.
        /// </summary>
        private int _beep = -1;
        /// <summary>
        /// Consecutive blocked fingerprint inquiries. OnInquireFingerprintCompleted counts them and
        /// clears the count on a release or once the limit has been passed.
        /// </summary>
        private int _contadorTentativas = 0;

        #region MARCA - ID
        /// <summary>
        /// Each caption serves twice: as an item of comboBoxComandos and as the key that
        /// btnConfigurar_Click compares comboBoxComandos.Text against. Changing a caption therefore
        /// changes both the list entry and the dispatch. Only the captions added in AddCommands can
        /// be picked from the list.
        /// </summary>
        private const string MSG_ACTIVATE_OR_DEACTIVATE_EQUIPMENT = "Ativa ou desativa equipamento";
        private const string MSG_ADD_CREDENCIAL = "Insere cartão na lista";
        private const string MSG_ADD_PERSON = "Adicionar funcionário";
        private const string MSG_ADD_PERSON_WITH_FACE = "Adicionar Pessoa com Face";
        private const string MSG_DEL_PERSON_WITH_FACE = "Remover Pessoa com Face";
        private const string MSG_ADD_SUPERVISOR = "Programa supervisor";
        private const string MSG_REMOVE_SUPERVISOR = "Limpar todos supervisores";
        private const string MSG_ALLOW_AN_ACCESS = "Libera um acesso";
        private const string MSG_BAR_CARD_ENCRYPTION = "Criptografia de cartões barras";
        private const string MSG_CLEAR_PROGRAMMING = "Limpa programação";
        private const string MSG_INQUIRE_COMMUNICATION_STATUS = "Solicita status da comunicação";
        private const string MSG_INQUIRE_STATUS = "Solicita status do equipamento";
        private const string MSG_SEND_FINGERPRINT = "Envia digital";
        private const string MSG_SET_BIOMETRICS_CONFIG_IN_BATCH_MODE = "Configura leitura da biometria em batch";
        private const string MSG_SET_DATE_TIME_DST = "Atualizar data, hora e horário de verão";
        private const string MSG_SET_GENERAL_CONFIG = "Parâmetros diversos";
        private const string MSG_SET_MESSAGES_AND_FUNCTIONS_CONFIG = "Programa item da lista de mensagens e funções";
        private const string MSG_SET_TERMINAL_ADDRESS = "Programa endereço de terminal";
        private const string MSG_REMOVE_ALL_BLOCKED_FINGERPRINTS = "Limpa todas as digitais bloqueadas";
        private const string MSG_REMOVE_ALL_FINGERPRINTS = "Limpa todas as digitais";
        private const string MSG_REMOVE_ALL_PERSON = "Limpa todos os funcionários";
        private const string MSG_REMOVE_CREDENCIAL = "Exclui cartão na lista";
        private const string MSG_REMOVE_FINGERPRINT = "Exclui digital de cartão ou pessoa";
        private const string MSG_REQUEST_FINGERPRINT = "Solicita digital";
        private const string MSG_REQUEST_LIST_OF_FINGERPRINTS = "Solicita lista digital";
        private const string MSG_ADD_CREDENCIAL_LIST = "Incluir lista de credenciais";
        private const string MSG_ADD_FINGERPRINT_LIST = "Incluir lista de digitais";
        private const string MSG_ADD_FUNCTION_LIST = "Incluir lista de funções";
        private const string MSG_ADD_SYSTEM_MESSAGE_LIST = "Incluir lista de mensagens";
        private const string MSG_ADD_READING_CARD_CONFIG = "Configuração de Leitura Smart Card";

        /// <summary>
        /// Facial controller commands. btnConfigurar_Click opens their forms only when the selected
        /// row's type is FacialAccessController and shows a warning otherwise.
        /// </summary>
        private const string MSG_REQUEST_FACES_ACCESS_CONTROLLER = "Solicita lista de Faces Controladora de Acesso";
        private const string MSG_INSERT_REMOVE_FACES_ACCESS_CONTROLLER = "Insere / Remove Faces Controladora de Acesso";
        private const string MSG_REMOVE_ALL_FACES_ACCESS_CONTROLLER = "Limpa todas as Faces Controladora de Acesso";
        private const string MSG_CONVERT_IMAGE_TO_TEMPLATE_VISICA = "Converte imagem para template vísica";

        /// <summary>
        /// Limit on blocked fingerprint retries. The counter must exceed it, so with 5 the sixth
        /// consecutive block is the first reply sent with RepeatInquireFingerprint turned off.
        /// </summary>
        private const int MAX_TENTATIVAS = 5;
        #endregion

        private Panel panel1;
        private GroupBox groupBox1;
        private GroupBox groupBox3;
        private Button btnConectar;
        private ListBox lstReceived;
        private GroupBox groupBox4;
        private ComboBox comboBoxComandos;
        private Button btnConfigurar;
        private Label lblComando;
        private Button btnDesconectar;
        private GroupBox groupBox5;
        /// <summary>
        /// Grid whose columns ID, HARDWARE_ID, TIPO, REMOTA and ENDERECO are looked up by name
        /// throughout the form. Its rows are the only record of which protocol type belongs to
        /// which communication id.
        /// </summary>
        private DataGridView gridEquipamento;
        private Label label5;
        private Button btnClearMsgs;
        private DataGridViewTextBoxColumn ID;
        private DataGridViewTextBoxColumn HARDWARE_ID;
        private DataGridViewTextBoxColumn TIPO;
        private DataGridViewTextBoxColumn REMOTA;
        private DataGridViewTextBoxColumn ENDERECO;
        private Button btnRemover;
        private Button btnIncluir;
        private Label label2;
        private ComboBox cbTipoEquipamento;
        private TextBox txtRemota;
        private Label lblNumEquip;
        private TextBox txtEndereco;
        private Label lblEndereco;

        private System.ComponentModel.IContainer components = null;

        #endregion

        /// <summary>
        /// The order of steps matters. InitializeComponent must create the controls before
        /// AddCommands fills comboBoxComandos and before SynchronizationContext.Current is read,
        /// because Windows Forms installs its context on a thread when the first control is created
        /// there. Handlers are attached to the provider singleton before IncluirAccessCoontroller
        /// may connect, so the connect result is not missed.
        /// </summary>
        public FormTest()
        {
            InitializeComponent();
            AddCommands();
            _context = SynchronizationContext.Current;

            // The type combo is a DropDownList filled with enum names, so setting Text to a name
            // selects that item, and Enum.Parse in btnIncluir_Click can turn the text back into
            // the enum. IDBox is the default type.
            cbTipoEquipamento.Items.Add(ProtocolTypeEnum.IDBox.ToString());
            cbTipoEquipamento.Items.Add(ProtocolTypeEnum.m231.ToString());
            cbTipoEquipamento.Items.Add(ProtocolTypeEnum.FacialAccessController.ToString());
            cbTipoEquipamento.Text = ProtocolTypeEnum.IDBox.ToString();

            // All access-response completions, including the 2 and extended variants, end in
            // OnAccessResponseCompleted, which reports failures only.
            CommunicationProvider.Instance.AccessResponseCompleted += OnAccessResponseCompleted;
            CommunicationProvider.Instance.AccessResponse2Completed += OnAccessResponse2Completed;
            CommunicationProvider.Instance.AccessResponseExtendedCompleted += OnAccessResponseExtendedCompleted;
            CommunicationProvider.Instance.ActivateOrDeactivateEquipmentCompleted += OnActivateOrDeactivateEquipmentCompleted;
            CommunicationProvider.Instance.AddCredentialCompleted += OnAddCredentialCompleted;
            CommunicationProvider.Instance.AddSupervisorCompleted += OnAddSupervisorCompleted;
            CommunicationProvider.Instance.AllowAnAccessCompleted += OnAllowAnAccessCompleted;
            CommunicationProvider.Instance.BarCardEncryptionCompleted += OnBarCardEncryptionCompleted;
            CommunicationProvider.Instance.ClearAllProgrammingCompleted += OnClearAllProgrammingCompleted;
            CommunicationProvider.Instance.ClearCredentialProgrammingCompleted += OnClearCredentialProgrammingCompleted;
            CommunicationProvider.Instance.ClearCommandsProgrammingCompleted += OnClearCommandsProgrammingCompleted;
            CommunicationProvider.Instance.ClearFingerprintsProgrammingCompleted += OnClearFingerprintsProgrammingCompleted;
            CommunicationProvider.Instance.ClearFunctionAndSystemMessageProgrammingCompleted += OnClearFunctionAndSystemMessageProgrammingCompleted;
            CommunicationProvider.Instance.ClearFunctionsProgrammingCompleted += OnClearFunctionsProgrammingCompleted;
            CommunicationProvider.Instance.ClearSystemMessagesProgrammingCompleted += OnClearSystemMessagesProgrammingCompleted;
            CommunicationProvider.Instance.ClearUserMessagesProgrammingCompleted += OnClearUserMessagesProgrammingCompleted;
            CommunicationProvider.Instance.ClearSupervisorProgrammingCompleted += OnClearSupervisorProgrammingCompleted;
            // Inbound device events (collected records, access inquiries, end of access) and
            // connection lifecycle events follow. The inquiry handlers reply to the device instead
            // of only logging.
            CommunicationProvider.Instance.CollectRecord += OnCollectRecord;
            CommunicationProvider.Instance.ConfirmCollectRecordCompleted += OnConfirmCollectRecordCompleted;
            CommunicationProvider.Instance.ConnectCompleted += OnConnectCompleted;
            CommunicationProvider.Instance.ConnectionStatusChanged += OnConnectionStatusChanged;
            CommunicationProvider.Instance.DisconnectCompleted += OnDisconnectCompleted;
            CommunicationProvider.Instance.EndAccess += OnEndAccess;
            CommunicationProvider.Instance.EndAccessExtended += OnEndAccessExtended;
            CommunicationProvider.Instance.InquireAccess += OnInquireAccess;
            CommunicationProvider.Instance.InquireAccessWithCodeAlphanumeric += OnInquireAccessWithCodeAlphanumeric;
            CommunicationProvider.Instance.InquireAccessExtended += OnInquireAccessExtended;
            CommunicationProvider.Instance.InquireCommunicationStatusCompleted += OnInquireCommunicationStatusCompleted;
            CommunicationProvider.Instance.InquireStatusCompleted += OnInquireStatusCompleted;
            CommunicationProvider.Instance.RemoveAllBlockedFingerprintsCompleted += OnRemoveAllBlockedFingerprintsCompleted;
            CommunicationProvider.Instance.RemoveCredentialCompleted += OnRemoveCredentialCompleted;
            CommunicationProvider.Instance.RemoveFingerprintCompleted += OnRemoveFingerprintCompleted;
            CommunicationProvider.Instance.RequestFingerprintCompleted += OnRequestFingerprintCompleted;
            CommunicationProvider.Instance.RequestListOfFingerprintsCompleted += OnRequestListOfFingerprintsCompleted;
            CommunicationProvider.Instance.SendFingerprintCompleted += OnSendFingerprintCompleted;
            CommunicationProvider.Instance.SetBiometricsConfigInBatchModeCompleted += OnSetBiometricsConfigInBatchModeCompleted;
            CommunicationProvider.Instance.SetDateTimeDSTCompleted += OnSetDateTimeDSTCompleted;
            CommunicationProvider.Instance.SetGeneralConfigCompleted += OnSetGeneralConfigCompleted;
            CommunicationProvider.Instance.AddFunctionCompleted += OnAddFunctionCompleted;
            CommunicationProvider.Instance.AddFunction2Completed += OnAddFunction2Completed;
            CommunicationProvider.Instance.AddSystemMessageCompleted += OnAddSystemMessageCompleted;
            CommunicationProvider.Instance.AddSystemMessage2Completed += OnAddSystemMessage2Completed;
            // Fingerprint inquiries and fingerprint database inquiries are answered with
            // AccessResponse, built from the current _tipoAcesso.
            CommunicationProvider.Instance.InquireFingerprint += OnInquireFingerprintCompleted;
            CommunicationProvider.Instance.InquireFingerprintDataBase += OnInquireFingerprintDataBase;
            CommunicationProvider.Instance.SetReadingCardConfigCompleted += OnSetReadingCardConfigCompleted;
            CommunicationProvider.Instance.AddCredentialExtendedCompleted += OnAddCredentialExtendedCompleted;

            // Facial controller results. RequestListFacesCompleted goes to
            // OnRequestListFacesCompleted, which confirms each received face back to the device.
            CommunicationProvider.Instance.InsertRemoveFacesCompleted += OnInsertRemoveFacesCompleted;
            CommunicationProvider.Instance.RemoveAllFacesCompleted += OnRemoveAllFacesCompleted;
            CommunicationProvider.Instance.RequestListFacesCompleted += OnRequestListFacesCompleted;
            CommunicationProvider.Instance.RequestFaceCompleted += OnRequestFaceCompleted;

            // Batch list operations report once at the end through
            // CommunicationListCompletedEventArgs, which carries a Cancelled flag. They also
            // report once per item through the progress events below.
            CommunicationProvider.Instance.AddCredentialListCompleted += OnAddCredentialListCompleted;
            CommunicationProvider.Instance.AddFingerprintListCompleted += OnAddFingerprintListCompleted;
            CommunicationProvider.Instance.AddSupervisorListCompleted += OnAddSupervisorListCompleted;
            CommunicationProvider.Instance.AddFunctionListCompleted += OnAddFunctionListCompleted;
            CommunicationProvider.Instance.AddFunction2ListCompleted += OnAddFunction2ListCompleted;
            CommunicationProvider.Instance.AddSystemMessageListCompleted += OnAddSystemMessageListCompleted;
            CommunicationProvider.Instance.AddSystemMessage2ListCompleted += OnAddSystemMessage2ListCompleted;
            CommunicationProvider.Instance.RemoveCredentialListCompleted += OnRemoveCredentialListCompleted;
            CommunicationProvider.Instance.RemoveFingerprintListCompleted += OnRemoveFingerprintListCompleted;
            CommunicationProvider.Instance.AddCredentialExtendedListCompleted += OnAddCredentialExtendedListCompleted;

            // Progress handlers log one line per item. For example, item index 0 of 10 is shown as
            // 1 de 10.
            CommunicationProvider.Instance.AddCredentialListProgressChanged += OnAddCredentialListProgressChanged;
            CommunicationProvider.Instance.AddFingerprintListProgressChanged += OnAddFingerprintListProgressChanged;
            CommunicationProvider.Instance.AddSupervisorListProgressChanged += OnAddSupervisorListProgressChanged;
            CommunicationProvider.Instance.AddFunctionListProgressChanged += OnAddFunctionListProgressChanged;
            CommunicationProvider.Instance.AddFunction2ListProgressChanged += OnAddFunction2ListProgressChanged;
            CommunicationProvider.Instance.AddSystemMessageListProgressChanged += OnAddSystemMessageListProgressChanged;
            CommunicationProvider.Instance.AddSystemMessage2ListProgressChanged += OnAddSystemMessage2ListProgressChanged;
            CommunicationProvider.Instance.RemoveCredentialListProgressChanged += OnRemoveCredentialListProgressChanged;
            CommunicationProvider.Instance.RemoveFingerprintListProgressChanged += OnRemoveFingerprintListProgressChanged;
            CommunicationProvider.Instance.AddCredentialExtendedListProgressChanged += OnAddCredentialExtendedListProgressChanged;

            // Runs last, so a connection started from the command line happens with every handler
            // already attached.
            IncluirAccessCoontroller();
        }

        /// <summary>
        /// Clears the list first, so a second call does not duplicate entries. comboBoxComandos is
        /// Sorted, so the user sees these captions in alphabetical order, not in this order. Only
        /// these ten captions can be picked, even though btnConfigurar_Click handles more.
        /// </summary>
        private void AddCommands()
        {
            comboBoxComandos.Items.Clear();
            comboBoxComandos.Items.Add(MSG_ACTIVATE_OR_DEACTIVATE_EQUIPMENT);
            comboBoxComandos.Items.Add(MSG_ADD_SUPERVISOR);
            comboBoxComandos.Items.Add(MSG_REMOVE_SUPERVISOR);
            comboBoxComandos.Items.Add(MSG_BAR_CARD_ENCRYPTION);
            comboBoxComandos.Items.Add(MSG_CLEAR_PROGRAMMING);
            comboBoxComandos.Items.Add(MSG_INQUIRE_STATUS);
            comboBoxComandos.Items.Add(MSG_SET_GENERAL_CONFIG);
            comboBoxComandos.Items.Add(MSG_REMOVE_ALL_FINGERPRINTS);
            comboBoxComandos.Items.Add(MSG_ADD_SYSTEM_MESSAGE_LIST);
            comboBoxComandos.Items.Add(MSG_ADD_READING_CARD_CONFIG);
        }

        /// <summary>
        /// Preset for one device. It fills the hidden entry fields and then calls btnIncluir_Click
        /// and btnConectar_Click as if the buttons were clicked. It selects row 0, which is the row
        /// just added only when the grid was empty before; otherwise it connects whatever is in the
        /// first row.
        /// </summary>
        private void IncluirBioPoint()
        {
            txtEndereco.Text = "192.168.0.75";
            cbTipoEquipamento.Text = ProtocolTypeEnum.IDBox.ToString();
            txtRemota.Text = "1";
            btnIncluir_Click(this, EventArgs.Empty);
            gridEquipamento.Rows[0].Selected = true;
            btnConectar_Click(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Same flow as IncluirBioPoint, with the m231 protocol type and its own host. The same
        /// row-0 rule applies.
        /// </summary>
        private void IncluirMicropointXP()
        {
            txtEndereco.Text = "192.168.0.112";
            cbTipoEquipamento.Text = ProtocolTypeEnum.m231.ToString();
            txtRemota.Text = "1";
            btnIncluir_Click(this, EventArgs.Empty);
            gridEquipamento.Rows[0].Selected = true;
            btnConectar_Click(this, System.EventArgs.Empty);
        }
       
        /// <summary>
        /// Environment.GetCommandLineArgs puts the executable path at index 0, so an address and a
        /// remote number need at least three entries. With fewer, or with values that fail the
        /// checks of btnIncluir_Click, nothing is added or connected.
        /// The type is always IDBox here, whatever the device is.
        /// </summary>
        private void IncluirAccessCoontroller()
        {
           
            string[] param = Environment.GetCommandLineArgs();

            if (param.Length >= 3)
            {
                txtEndereco.Text = param[1];
                cbTipoEquipamento.Text = ProtocolTypeEnum.IDBox.ToString();
                txtRemota.Text = param[2];
                // The argument values go through the same checks as manual entry. Values that fail
                // them add no row, and the form opens with nothing connected.
                btnIncluir_Click(this, EventArgs.Empty);
                if (gridEquipamento.Rows.Count == 0)
                    return;
                // At startup the grid was empty, so row 0 is the row just added. btnConectar_Click
                // reads the selected row, which is why it must be selected first.
                gridEquipamento.Rows[0].Selected = true;
                btnConectar_Click(this, System.EventArgs.Empty);
             }
        }
        /// <summary>
        /// Inserts at index 0, so the newest message sits at the top of the list. It takes object
        /// to match SendOrPostCallback, and it must run on the UI thread, which is why handlers
        /// call it through _context.
        /// </summary>
        private void lstReceivedAdd(object state)
        {
            this.lstReceived.Items.Insert(0, (string)state);
        }

        private void lstCollectRecordsAdd(object state)
        {

        }

        /// <summary>
        /// Handlers Post this rather than Send it. MessageBox.Show blocks until the box is closed,
        /// and Post keeps the provider's thread from waiting on the user.
        /// </summary>
        private void OpenMessageBox(object state)
        {
            MessageBox.Show((string)state);
        }

        /// <summary>
        /// Callback-shaped setters for enabling controls through _context from another thread. The
        /// state must be a boxed bool or the cast throws.
        /// </summary>
        private void btnConectarEnabled(object state)
        {
            this.btnConectar.Enabled = (bool)state;
        }

        private void btnDesconectarEnabled(object state)
        {
            this.btnDesconectar.Enabled = (bool)state;
        }

        private void comboBoxComandosEnabled(object state)
        {
            this.comboBoxComandos.Enabled = (bool)state;
        }

        private void btnConfigurarEnabled(object state)
        {
            this.btnConfigurar.Enabled = (bool)state;
        }

        /// <summary>
        /// Extended access responses are traced to the console and then handled exactly like plain
        /// ones.
        /// </summary>
        private void OnAccessResponseExtendedCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAccessResponseCompleted");
            OnAccessResponseCompleted(sender, e);
           
        }
        private void OnAccessResponse2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAccessResponse2Completed");
            OnAccessResponseCompleted(sender, e);
        }

        /// <summary>
        /// A successful access response produces no log line. Only an error is surfaced, posted as
        /// a message box.
        /// </summary>
        private void OnAccessResponseCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAccessResponseCompleted");
            if (e.Error != null)
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// This is the pattern shared by the single-command result handlers. With no transport
        /// error, the payload is cast to ResultData and its Status picks the success or error text,
        /// tagged with the communication id, which is sent to the list. A transport error instead
        /// posts e.Error.Message in a box. Any Status other than Success is logged as an error. The
        /// cast expects a ResultData payload; any other type throws on the calling thread.
        /// </summary>
        private void OnActivateOrDeactivateEquipmentCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnActivateOrDeactivateEquipmentCompleted");
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando ativa/desativa equip. - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando ativa/desativa equip. - Erro", e.CommunicationId);
                }
                // Send waits until the line is inserted, so the lines from one handler appear in
                // the order they were produced.
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Same ResultData pattern. OnAddCredentialExtendedCompleted also routes here, so extended
        /// and plain credential adds log identical text.
        /// </summary>
        private void OnAddCredentialCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAddCredentialCompleted");
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando insere cartão - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando insere cartão - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Forwards to the plain handler after a console trace, so the extended payload must also
        /// cast to ResultData.
        /// </summary>
        private void OnAddCredentialExtendedCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAddCredentialExtendedCompleted");
            OnAddCredentialCompleted(sender, e);         
        }

        /// <summary>
        /// Reports the result of programming a supervisor with the same Status-to-text rule.
        /// </summary>
        private void OnAddSupervisorCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            Console.WriteLine("OnAddSupervisorCompleted");
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando programa supervisor - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando programa supervisor - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of a single access release command. Unlike the handlers above, it writes no
        /// console trace.
        /// </summary>
        private void OnAllowAnAccessCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando libera um acesso - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando libera um acesso - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of the bar card encryption command, chosen from ResultData.Status.
        /// </summary>
        private void OnBarCardEncryptionCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando criptografia cart. bar. - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando criptografia cart. bar. - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Each clear-programming handler below follows the same rule and differs only in its
        /// logged text: Status Success or not picks the suffix, and transport errors go to a
        /// message box.
        /// </summary>
        private void OnClearAllProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa todas as programações - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa todas as programações - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing command programming.
        /// </summary>
        private void OnClearCommandsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de comandos - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de comandos - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing credential programming.
        /// </summary>
        private void OnClearCredentialProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de cartões - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de cartões - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing fingerprint programming.
        /// </summary>
        private void OnClearFingerprintsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de digital - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de digital - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing function and system message programming together.
        /// </summary>
        private void OnClearFunctionAndSystemMessageProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de funções e sistema - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de funções e sistema - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing function programming only.
        /// </summary>
        private void OnClearFunctionsProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de funções - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de funções - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing system message programming.
        /// </summary>
        private void OnClearSystemMessagesProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de msg de sistema - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de msg de sistema - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing user message programming.
        /// </summary>
        private void OnClearUserMessagesProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Limpa programação de msg de usuário - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Limpa programação de msg de usuário - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing supervisors. btnConfigurar_Click sends this command only after the
        /// user confirms the warning dialog.
        /// </summary>
        private void OnClearSupervisorProgrammingCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("Limpa programação de supervisor - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("Limpa programação de supervisor - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        private void OnCollectRecord(object sender, CommunicationCompletedEventArgs e)
        {            
        }

        /// <summary>
        /// Only a failed record confirmation is surfaced; a successful one is silent.
        /// </summary>
        private void OnConfirmCollectRecordCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        private void OnConfirmEndAccessCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Logs the connect outcome. The error branch logs a fixed text and does not show e.Error's
        /// message.
        /// </summary>
        private void OnConnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            String data = string.Empty;
            if (e.Error == null)
            {
                data = string.Format("ID: {0} - Conectado com sucesso", e.CommunicationId);

            }
            else
            {
                data = string.Format("ID: {0} - Erro ao conectar com o equipamento", e.CommunicationId);
            }
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// UserState carries the communication flag. Convert.ToBoolean returns false for null, so a
        /// missing state is logged as no communication.
        /// </summary>
        public void OnConnectionStatusChanged(object sender, CommunicationCompletedEventArgs e)
        {
            String data = string.Empty;
            if (Convert.ToBoolean(e.UserState))
            {
                data = string.Format("ID: {0} - Status: Comunicando com o equipamento", e.CommunicationId);
            }
            else
            {
                data = string.Format("ID: {0} - Status: Sem comunicação com o equipamento", e.CommunicationId);
            }
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Reports the disconnect outcome only. The buttons were already switched in
        /// btnDesconectar_Click before this event arrives.
        /// </summary>
        public void OnDisconnectCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            String data = string.Empty;
            if (e.Error == null)
            {
                data = string.Format("ID: {0} - Desconectado com sucesso", e.CommunicationId);
            }
            else
            {
                data = string.Format("ID: {0} - Erro ao desconectar com o equipamento", e.CommunicationId);
            }
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Extended end-of-access events use the same text mapping. The cast in OnEndAccess must
        /// succeed on their payload.
        /// </summary>
        private void OnEndAccessExtended(object sender, CommunicationCompletedEventArgs e)
        {          
            OnEndAccess(sender, e);
        }

        /// <summary>
        /// Maps the event type to a line of text. A type not listed leaves data empty, and an empty
        /// line is still inserted into the list.
        /// </summary>
        private void OnEndAccess(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                EndAccessData messageData = (EndAccessData)e.MessageData;
                String data = string.Empty;

                if (messageData.EndAccessEventType == AccessEventType.AccessConcluded)
                {
                    data = string.Format("ID: {0} - Acesso concluído", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.AccessNotConcluded)
                {
                    data = string.Format("ID: {0} - Acesso não concluído", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.CheckinWithCredentialRead)
                {
                    data = string.Format("ID: {0} - Entrada registrada", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.CheckoutWithCredentialRead)
                {
                    data = string.Format("ID: {0} - Saída registrada", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.InvalidPassword)
                {
                    data = string.Format("ID: {0} - Senha inválida", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.InvalidFingerprint)
                {
                    data = string.Format("ID: {0} - Digital não confere", e.CommunicationId);
                }
                else if (messageData.EndAccessEventType == AccessEventType.ModuleError)
                {
                    data = string.Format("ID: {0} - Falha no módulo", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);

                var selectedRow = gridEquipamento.SelectedRows[0];
                String tipoEquipamento = selectedRow.Cells["TIPO"].Value.ToString();
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }           
        }

        /// <summary>
        /// Both inquiry variants feed OnInquireAccess, which tells them apart by payload type.
        /// </summary>
        private void OnInquireAccessExtended(object sender, CommunicationCompletedEventArgs e)
        {
            OnInquireAccess(sender, e);
        }

        private void OnInquireAccessWithCodeAlphanumeric(object sender, CommunicationCompletedEventArgs e)
        {
            OnInquireAccess(sender, e);
        }

        /// <summary>
        /// Answers an access inquiry from the device. It normalises the payload into an
        /// InquireAccessData, then builds an AccessResponseData from the direction and access-mode
        /// fields. It sends the reply with the communication id, hardware id and ControlData the
        /// event carried, and then logs a line.
        /// </summary>
        private void OnInquireAccess(object sender, CommunicationCompletedEventArgs e)
        {
            // The mode is set to blocked before any branch below reads it. Because the field is
            // shared, the fingerprint handlers that run after this inquiry also see the blocked
            // mode until cbTipoAcesso_SelectedIndexChanged sets it again.
            _tipoAcesso = "Acesso Bloqueado";
            if (e.Error == null)
            {
                // Starts as a fresh object so the alphanumeric branch has something to fill; the
                // other branch replaces it with the payload itself.
                InquireAccessData messageData = new InquireAccessData();
                String data = string.Empty;

                if (e.MessageData is InquireAccessWithCodeAlphanumericData)
                {
                    InquireAccessWithCodeAlphanumericData inquireCodeAlphanumeric = (InquireAccessWithCodeAlphanumericData)e.MessageData;

                    // Removes every non-digit so the alphanumeric code can fill the numeric Code
                    // field. For example, "AB12C3" becomes "123", and a code with no digits
                    // becomes an empty string. The log line still shows the original text.
                    System.Text.RegularExpressions.Regex rgx = new System.Text.RegularExpressions.Regex(@"[^\d]");
                    String cred = rgx.Replace(inquireCodeAlphanumeric.CodeAlphanumeric, "");

                    messageData.Code = cred;

                    // Copies the remaining inquiry fields, so the response code below can read
                    // messageData whichever payload arrived.
                    messageData.AccessInquiryType = inquireCodeAlphanumeric.AccessInquiryType;
                    messageData.AccessDirectionType = inquireCodeAlphanumeric.AccessDirectionType;
                    messageData.DateAndTime = inquireCodeAlphanumeric.DateAndTime;
                    messageData.Function = inquireCodeAlphanumeric.Function;

                    data = string.Format("ID: {0} - Consulta Credencial Alfanumérica Nº {1}", e.CommunicationId, inquireCodeAlphanumeric.CodeAlphanumeric);
                }
                else
                {

                    messageData = (InquireAccessData)e.MessageData;
                    data = string.Format("ID: {0} - Consulta credencial Nº {1}", e.CommunicationId, messageData.Code);
                }

                var selectedRow = gridEquipamento.SelectedRows[0];

                AccessResponseData myAccess = new AccessResponseData();

                // Both is the fallback. The switch only overrides it for indexes 0 to 3, so -1
                // (nothing selected) or any larger index keeps Both.
                myAccess.AccessDirectionType = AccessDirectionType.Both;
                switch (_sentido_passagem_acesso)
                {
                    case 0:
                        myAccess.AccessDirectionType = AccessDirectionType.Both;
                        break;
                    case 1:
                        myAccess.AccessDirectionType = AccessDirectionType.Input;
                        break;
                    case 2:
                        myAccess.AccessDirectionType = AccessDirectionType.Output;
                        break;
                    case 3:
                        myAccess.AccessDirectionType = AccessDirectionType.Extended;
                        break;
                }

                // Each branch echoes the inquired code back. Release allows passage with a normal
                // beep. Blocked shows a padded maintenance text with a failure beep and replaces
                // the log line. Password and fingerprint ask the device for a further step; the
                // fingerprint branch also sets Password to "0" and FingerprintType to Both.
                if (_tipoAcesso == "Acesso Liberado")
                {
                    myAccess.AccessResponseType = AccessResponseType.ReleasePassage;
                    myAccess.BeepType = BeepType.Normal;
                    myAccess.Code = messageData.Code;
                }
                else
                {
                    if (_tipoAcesso == "Acesso Bloqueado")
                    {
                        myAccess.AccessResponseType = AccessResponseType.BlockAccess;
                        myAccess.MessageToDisplay = "    Manutenção    ";
                        myAccess.BeepType = BeepType.Failure;
                        myAccess.Code = messageData.Code;

                        data = string.Format("ID: {0} - Acesso bloqueado", e.CommunicationId);
                    }
                    else if (_tipoAcesso == "Acesso com Senha")
                    {
                        myAccess.AccessResponseType = AccessResponseType.AccessRequestPassword;
                        myAccess.BeepType = BeepType.Normal;
                        myAccess.Code = messageData.Code;
                    }
                    else if (_tipoAcesso == "Acesso com Digital")
                    {
                        myAccess.AccessResponseType = AccessResponseType.AccessRequestFingerprint;
                        myAccess.BeepType = BeepType.Normal;
                        myAccess.Code = messageData.Code;
                        myAccess.Password = "0";
                        myAccess.FingerprintType = FingerprintTypeEnum.Both;
                    }
                }



                // The test is on e.MessageData, not on messageData, so an extended inquiry gets an
                // extended reply even though messageData is a plain InquireAccessData.
                if (e.MessageData is InquireAccessExtendedData)
                {
                    
                    CommunicationProvider.Instance.AccessResponseExtended(e.CommunicationId, e.HardwareId, new AccessResponseExtendedData(myAccess), e.ControlData);
                }
                else
                {
                    CommunicationProvider.Instance.AccessResponse(e.CommunicationId, e.HardwareId, myAccess, e.ControlData);
                }

                // The log line is written after the reply is sent, so waiting on the UI thread
                // does not delay the response.
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Builds a multi-line summary for one box. The mode text starts as Batch and is replaced
        /// only for the five listed modes, so any other mode is shown as Batch. Which lines follow
        /// depends on the type of the selected row, not on the communication id in the event.
        /// </summary>
        private void OnInquireCommunicationStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                CommunicationStatusResponseData messageData = (CommunicationStatusResponseData)e.MessageData;

                string data = string.Format("ID: {0} - Comando solicita status - Sucesso", e.CommunicationId);
                _context.Send(this.lstReceivedAdd, data);

                String msg = string.Format("ID: {0} - Status Comunicação", e.CommunicationId);
                string tipoOperacao = "Batch";
                if (messageData.OperationModeType == EquipmentModeTypeEnum.RealTime)
                {
                    tipoOperacao = "RealTime";
                }
                else if (messageData.OperationModeType == EquipmentModeTypeEnum.Normal)
                {
                    tipoOperacao = "Normal";
                }
                else if (messageData.OperationModeType == EquipmentModeTypeEnum.Maintenance)
                {
                    tipoOperacao = "Manutenção";
                }
                else if (messageData.OperationModeType == EquipmentModeTypeEnum.Deactivated)
                {
                    tipoOperacao = "Deactivated";
                }
                else if (messageData.OperationModeType == EquipmentModeTypeEnum.Alarmed)
                {
                    tipoOperacao = "Alarm";
                }
                msg += "\n\nTipo de operação: " + tipoOperacao;

                msg += "\n\nTem registro em batch: " + (messageData.ExistsRecord ? "Sim" : "Não");
                var selectedRow = gridEquipamento.SelectedRows[0];
                String tipoEquipamento = selectedRow.Cells["TIPO"].Value.ToString();

                // IDBox shows fingerprint data, and every other type shows door and intrusion
                // state. FacialAccessController fails the IDBox test and then passes the second
                // test, so its box lists mode, batch records, door, intrusion and face counts.
                if (tipoEquipamento == ProtocolTypeEnum.IDBox.ToString())
                {
                    msg += "\n\nTem digital: " + (messageData.ExistsFingerprint ? "Sim" : "Não");
                    msg += "\n\nQtd usuários com digital: " + messageData.FingerprintCount.ToString();
                }
                else
                {
                    msg += "\n\nEstado da porta: " + (messageData.IsActuated ? "Aberta" : "Fechada");
                    msg += "\n\nIntrusão: " + (messageData.IntrusionDetected ? "Sim" : "Não");
                }
                if (tipoEquipamento == ProtocolTypeEnum.FacialAccessController.ToString())
                {
                    msg += "\n\nTem Faces: " + (messageData.ExistsFace ? "Sim" : "Não");
                    msg += "\n\nQtd usuários com face: " + messageData.FaceCount.ToString();
                }

                _context.Post(this.OpenMessageBox, msg);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// TCN and TCP1 rows get only an error line. For other types the payload is cast to
        /// StatusResponseData. The detailed text is built only for FacialAccessController, IDBox
        /// and m231; for any other type msg stays empty and a box with no text is posted.
        /// </summary>
        private void OnInquireStatusCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                string data = string.Empty;
                string msg = string.Empty;

                var selectedRow = gridEquipamento.SelectedRows[0];
                string tipoEquipamento = selectedRow.Cells["TIPO"].Value.ToString();
                if (tipoEquipamento != ProtocolTypeEnum.TCN.ToString() && tipoEquipamento != ProtocolTypeEnum.TCP1.ToString())
                {
                    StatusResponseData messageData = (StatusResponseData)e.MessageData;

                    data = string.Format("ID: {0} - Comando solicita status - Sucesso", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);

                    if (tipoEquipamento == ProtocolTypeEnum.FacialAccessController.ToString() || tipoEquipamento == ProtocolTypeEnum.IDBox.ToString() || tipoEquipamento == ProtocolTypeEnum.m231.ToString())
                    {
                        String tipoTerminal = tipoEquipamento.ToString();
                        string sentido = messageData.EntranceDirectionType == EntranceDirectionTypeEnum.Clockwise ? "horário" : "anti-horário";
                        string ativado = messageData.Activated ? "terminal ativado" : "terminal desativado";
                        string controlado = messageData.ControlledAccess ? "sim" : "não";

                        // The firmware string is split after two characters, and only the next two
                        // are kept: "0312" is shown as 03.12. It needs at least four characters or
                        // Substring throws, and anything after the fourth character is not shown.
                        msg = "Status " + tipoTerminal +
                            "\n\nQuantidade de registros = " + messageData.RecordCount.ToString() +
                            "\n\nTamanho do buffer de registros = " + messageData.RecordBufferSize.ToString() +
                            "\n\nQuantidade de cartões na lista = " + messageData.CredentialCount.ToString() +
                            "\n\nTamanho da lista de cartões = " + messageData.CredentialListSize.ToString() +
                            "\n\nQuantidade de dígitos = " + messageData.MaxDigitCount.ToString() +
                            "\n\nData e hora = " + messageData.CurrentDateTime.ToString() +
                            "\n\nTipo de acionamento = " + ActuationTypeNameHelper.GetSpecificType(messageData.Actuation) +
                            "\n\nVerificador do cartão = " + CheckerTypeNameHelper.GetSpecificType(messageData.Checker) +
                            "\n\nSentido de giro da catraca = " + sentido +
                            "\n\nAtivação = " + ativado +
                            "\n\nAcesso controlado = " + controlado +
                            "\n\nVersão do Firmware = " + messageData.FirmwareVersion.Substring(0, 2) + "." + messageData.FirmwareVersion.Substring(2, 2);
                    }
                    _context.Post(this.OpenMessageBox, msg);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando solicita status - Erro", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);
                }
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of clearing all blocked fingerprints, with the same Status rule.
        /// </summary>
        private void OnRemoveAllBlockedFingerprintsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando limpa todas as digitais bl. - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando limpa todas as digitais bl. - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of removing one credential.
        /// </summary>
        private void OnRemoveCredentialCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando exclui cartão - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando exclui cartão - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// The completion outcome comes from e.Cancelled, not from a status payload. Without an
        /// error, a list that was not cancelled is logged as success.
        /// </summary>
        private void OnRemoveFingerprintListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando exclui lista de digitais - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando exclui lista de digitais - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of removing one fingerprint.
        /// </summary>
        private void OnRemoveFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando exclui digital - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando exclui digital - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// A FingerprintData payload means a template came back. Its fields are logged line by
        /// line, then the packet total, packet number and counter are echoed through
        /// ConfirmAnswerToTheBiometrics with the event's ids. A ResultData payload logs Success as
        /// "no fingerprint for this credential" and any other Status as an error.
        /// </summary>
        private void OnRequestFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData is FingerprintData)
                {
                    FingerprintData messageData = (FingerprintData)e.MessageData;
                    String tipo = GetEquipmentType(e.CommunicationId, e.HardwareId);

                    data = string.Format("ID: {0} - Comando solicita digital - Sucesso", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);

                    data = "*****************************************************";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Total de pacotes = " + messageData.TotalOfPackets + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Dedo 2 da digital = " + FingerprintTypeNameHelper.GetSpecificType(messageData.AlternativeFingerprintType) + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Dedo 1 da digital = " + FingerprintTypeNameHelper.GetSpecificType(messageData.DefaultFingerprintType) + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Contador = " + messageData.Counter + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Número do pacote = " + messageData.NumberOfThePacket + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Código da credencial = " + messageData.Code + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "Número do documento  = " + messageData.DocumentNumber + "\n";
                    _context.Send(this.lstReceivedAdd, data);

                    data = "*** Coletando digital associada a credencial ***\n\n";
                    _context.Send(this.lstReceivedAdd, data);

                    ConfirmAnswerToTheBiometricsData biometricData = new ConfirmAnswerToTheBiometricsData();
                    biometricData.TotalOfPackets = messageData.TotalOfPackets;
                    biometricData.NumberOfThePacket = messageData.NumberOfThePacket;
                    biometricData.Counter = messageData.Counter;

                    // Passes the event's ControlData along unchanged, as every reply in this form
                    // does.
                    CommunicationProvider.Instance.ConfirmAnswerToTheBiometrics(e.CommunicationId, e.HardwareId, biometricData, e.ControlData);
                }
                else
                {
                    ResultData messageData = (ResultData)e.MessageData;
                    if (messageData.Status == ResultStatusType.Success)
                    {
                        data = string.Format("ID: {0} - Não há digital associada a esta credencial", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);
                    }
                    else
                    {
                        data = string.Format("ID: {0} - Comando solicita digital - Erro", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);
                    }
                }
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// A null payload means nothing is registered. A FingerprintData payload is logged and
        /// confirmed as in OnRequestFingerprintCompleted, except that packet fields are copied into
        /// the confirmation only for IDBox rows. Other types confirm with a default
        /// ConfirmAnswerToTheBiometricsData.
        /// </summary>
        private void OnRequestListOfFingerprintsCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData == null)
                {
                    data = string.Format("ID: {0} - Não há nenhuma digital cadastrada", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);
                }
                else
                {
                    // Looks up the type from the event's own ids, so it does not depend on which
                    // row is selected. It returns an empty string when no row matches, and that
                    // fails the IDBox test below.
                    String tipo = GetEquipmentType(e.CommunicationId, e.HardwareId);

                    if (e.MessageData is FingerprintData)
                    {
                        FingerprintData messageData = (FingerprintData)e.MessageData;

                        data = string.Format("ID: {0} - Comando solicita lista digital - Sucesso", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);


                        data = "*****************************************************";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Total de pacotes = " + messageData.TotalOfPackets + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Dedo 2 da digital = " + FingerprintTypeNameHelper.GetSpecificType(messageData.AlternativeFingerprintType) + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Dedo 1 da digital = " + FingerprintTypeNameHelper.GetSpecificType(messageData.DefaultFingerprintType) + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Contador = " + messageData.Counter + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Número do pacote = " + messageData.NumberOfThePacket + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Código da cred. = " + messageData.Code + "\n";
                        _context.Send(this.lstReceivedAdd, data);
                        data = "***************** Coletando digitais ***************\n\n";
                        _context.Send(this.lstReceivedAdd, data);

                        ConfirmAnswerToTheBiometricsData biometricData = new ConfirmAnswerToTheBiometricsData();
                        if (tipo == ProtocolTypeEnum.IDBox.ToString())
                        {
                            biometricData.TotalOfPackets = messageData.TotalOfPackets;
                            biometricData.NumberOfThePacket = messageData.NumberOfThePacket;
                            biometricData.Counter = messageData.Counter;
                        }
                        CommunicationProvider.Instance.ConfirmAnswerToTheBiometrics(e.CommunicationId, e.HardwareId, biometricData, e.ControlData);
                    }
                    else
                    {
                        ResultData messageData = (ResultData)e.MessageData;
                        if (messageData.Status == ResultStatusType.Success)
                        {
                            data = string.Format("ID: {0} - Não há nenhuma digital cadastrada deste tipo", e.CommunicationId);
                            _context.Send(this.lstReceivedAdd, data);
                        }
                        else
                        {
                            data = string.Format("ID: {0} - Comando solicita lista digital - Erro", e.CommunicationId);
                            _context.Send(this.lstReceivedAdd, data);
                        }
                    }
                }
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// A DuplicatedFingerprintData payload is checked first and names the credential that
        /// already holds the fingerprint. Only otherwise is the payload treated as ResultData.
        /// </summary>
        private void OnSendFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData is DuplicatedFingerprintData)
                {
                    DuplicatedFingerprintData messageData = (DuplicatedFingerprintData)e.MessageData;
                    data = string.Format("ID: {0} - Digital já associda à credencial {1}", e.CommunicationId, messageData.Code);
                }
                else
                {
                    ResultData messageData = (ResultData)e.MessageData;
                    if (messageData.Status == ResultStatusType.Success)
                    {
                        data = string.Format("ID: {0} - Comando envia digital - Sucesso", e.CommunicationId);
                    }
                    else
                    {
                        data = string.Format("ID: {0} - Comando envia digital - Erro", e.CommunicationId);
                    }
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of the batch-mode biometrics setting.
        /// </summary>
        private void OnSetBiometricsConfigInBatchModeCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando configura biometria - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando configura biometria - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of setting date, time and daylight saving.
        /// </summary>
        private void OnSetDateTimeDSTCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando data/hora - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando data/hora - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Result of the general parameters command.
        /// </summary>
        private void OnSetGeneralConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando parâm. diversos - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando parâm. diversos - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// The second function format logs the same text as the first.
        /// </summary>
        private void OnAddFunction2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            OnAddFunctionCompleted(sender, e);           
        }

        private void OnAddFunctionCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando prog. funções - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando prog. funções - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// The second system message format logs the same text as the first.
        /// </summary>
        private void OnAddSystemMessage2Completed(object sender, CommunicationCompletedEventArgs e)
        {
            OnAddSystemMessageCompleted(sender, e);
        }

        private void OnAddSystemMessageCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando prog. messagens - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando prog. messagens - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Extended credential lists route here through OnAddCredentialExtendedListCompleted, so
        /// they log the same text as plain lists.
        /// </summary>
        private void OnAddCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando inclui lista de credenciais - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando inclui lista de credenciais - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        private void OnAddCredentialExtendedListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            OnAddCredentialListCompleted(sender, e);
        }

        /// <summary>
        /// Completion of a fingerprint list upload, cancelled or successful.
        /// </summary>
        private void OnAddFingerprintListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando inclui lista de digitais - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando inclui lista de digitais - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Completion of a supervisor list upload.
        /// </summary>
        private void OnAddSupervisorListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando inclui lista de supervisores - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando inclui lista de supervisores - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Function lists in either format report through OnAddFunctionListCompleted.
        /// </summary>
        private void OnAddFunction2ListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            OnAddFunctionListCompleted(sender, e);
        }

        private void OnAddFunctionListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando inclui lista de funções - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando inclui lista de funções - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// System message lists in either format report through OnAddSystemMessageListCompleted.
        /// </summary>
        private void OnAddSystemMessage2ListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            OnAddSystemMessageListCompleted(sender, e);
        }

        private void OnAddSystemMessageListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando inclui lista de mensagens - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando inclui lista de mensagens - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Completion of a credential list removal.
        /// </summary>
        private void OnRemoveCredentialListCompleted(object sender, CommunicationListCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando exclui lista de credenciais - Cancelado", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando exclui lista de credenciais - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Index is zero-based, so Index 0 with Count 10 prints 1 de 10. A non-null Error inserts
        /// the negation before the verb. The line is logged either way, so a failed item stays
        /// visible in the list.
        /// </summary>
        private void OnAddCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Credencial {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Extended credential list progress uses the same text as plain credential progress.
        /// </summary>
        private void OnAddCredentialExtendedListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            OnAddCredentialListProgressChanged(sender, e);
        }

        /// <summary>
        /// Same numbering rule as the credential progress handler: Index + 1 of Count, with the
        /// negation added when Error is set.
        /// </summary>
        private void OnAddFingerprintListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Digital {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Same numbering rule, with supervisor wording.
        /// </summary>
        private void OnAddSupervisorListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Supervisor {1} de {2} {3}processado.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        private void OnAddFunction2ListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            OnAddFunctionListProgressChanged(sender, e);
        }

        /// <summary>
        /// Same numbering rule; OnAddFunction2ListProgressChanged also routes here.
        /// </summary>
        private void OnAddFunctionListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Função {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        private void OnAddSystemMessage2ListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            OnAddSystemMessageListProgressChanged(sender, e);
        }

        /// <summary>
        /// Same numbering rule; the second message format also routes here.
        /// </summary>
        private void OnAddSystemMessageListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Mensagem {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Logs the same text as credential add progress, so in the list an add cannot be told
        /// apart from a remove.
        /// </summary>
        private void OnRemoveCredentialListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Credencial {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Same text as fingerprint add progress.
        /// </summary>
        private void OnRemoveFingerprintListProgressChanged(object sender, CommunicationListProgressChangedEventArgs e)
        {
            String notProcessed = e.Error == null ? "" : "não ";

            String data = string.Format("ID: {0} - Digital {1} de {2} {3}processada.", e.CommunicationId, e.Index + 1, e.Count, notProcessed);
            _context.Send(this.lstReceivedAdd, data);
        }

        /// <summary>
        /// Result of the smart card reading configuration.
        /// </summary>
        private void OnSetReadingCardConfigCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando configuração de leitura - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando configuração de leitura - Erro", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }
        /// <summary>
        /// Answers a fingerprint inquiry with AccessResponse, choosing the reply from _tipoAcesso.
        /// Release and fingerprint modes both release passage with a fixed code and reset the retry
        /// counter; in OnInquireAccess, fingerprint mode asks for a fingerprint instead. Password
        /// mode asks for a password. Blocked mode asks the device to repeat the inquiry until the
        /// limit is passed. Any other mode sends a response with default fields.
        /// </summary>
        private void OnInquireFingerprintCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String tipo = GetEquipmentType(e.CommunicationId, e.HardwareId);
                InquireFingerprintData messageData = (InquireFingerprintData)e.MessageData;
                
                AccessResponseData myAccess = new AccessResponseData();

                if (_tipoAcesso == "Acesso Liberado" || _tipoAcesso == "Acesso com Digital")
                {
                    myAccess.AccessResponseType = AccessResponseType.ReleasePassage;
                    myAccess.MessageToDisplay = "Acesso Liberado";
                    myAccess.BeepType = BeepType.Normal;
                    myAccess.Code = "1234";
                    _contadorTentativas = 0;
                }
                else if (_tipoAcesso == "Acesso Bloqueado")
                {
                    myAccess.AccessResponseType = AccessResponseType.BlockAccess;
                    myAccess.MessageToDisplay = "Acesso Bloqueado";
                    myAccess.BeepType = BeepType.Failure;
                    myAccess.RepeatInquireFingerprint = true;
                    // Trace with MAX_TENTATIVAS 5: blocks 1 to 5 leave RepeatInquireFingerprint
                    // on. The sixth makes the count 6, which is over the limit, so the flag is
                    // turned off and the count restarts at 0 for the next series.
                    _contadorTentativas++;

                    if (_contadorTentativas > MAX_TENTATIVAS)
                    {
                        myAccess.RepeatInquireFingerprint = false;
                        _contadorTentativas = 0;
                    }
                }
                else if (_tipoAcesso == "Acesso com Senha")
                {
                    myAccess.AccessResponseType = AccessResponseType.AccessRequestPassword;
                    myAccess.MessageToDisplay = "Acesso com Senha";
                    myAccess.BeepType =BeepType.Normal;
                    myAccess.Code = "1234";
                }

                CommunicationProvider.Instance.AccessResponse(e.CommunicationId, e.HardwareId, myAccess, e.ControlData);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Uses the same reply logic as OnInquireAccess, keyed by the identifier the device looked
        /// up: direction from _sentido_passagem_acesso with Both as fallback, then type, message,
        /// beep and code from _tipoAcesso. Unlike OnInquireAccess, it never overwrites _tipoAcesso,
        /// it always replies through AccessResponse, and in blocked mode it logs a second line and
        /// sends no code.
        /// </summary>
        private void OnInquireFingerprintDataBase(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                InquireFingerprintDataBaseData messageData = (InquireFingerprintDataBaseData)e.MessageData;
                String data = string.Format("ID: {0} - Consulta identificador {1}", e.CommunicationId, messageData.Identifier);
                _context.Send(this.lstReceivedAdd, data);

                var selectedRow = gridEquipamento.SelectedRows[0];

                AccessResponseData myAccess = new AccessResponseData();

                myAccess.AccessDirectionType = AccessDirectionType.Both;
                switch (_sentido_passagem_acesso)
                {
                    case 0:
                        myAccess.AccessDirectionType = AccessDirectionType.Both;
                        break;
                    case 1:
                        myAccess.AccessDirectionType = AccessDirectionType.Input;
                        break;
                    case 2:
                        myAccess.AccessDirectionType = AccessDirectionType.Output;
                        break;
                    case 3:
                        myAccess.AccessDirectionType = AccessDirectionType.Extended;
                        break;
                }

                if (_tipoAcesso == "Acesso Liberado")
                {
                    myAccess.AccessResponseType = AccessResponseType.ReleasePassage;
                    myAccess.MessageToDisplay = "Acesso Liberado";
                    myAccess.BeepType = BeepType.Normal;
                    myAccess.Code = messageData.Identifier;
                }
                else
                {
                    if (_tipoAcesso == "Acesso Bloqueado")
                    {
                        myAccess.AccessResponseType = AccessResponseType.BlockAccess;
                        myAccess.MessageToDisplay = "Acesso Bloqueado";
                        myAccess.BeepType = BeepType.Failure;

                        data = string.Format("ID: {0} - Acesso bloqueado", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);
                    }
                    else if (_tipoAcesso == "Acesso com Senha")
                    {
                        myAccess.AccessResponseType = AccessResponseType.AccessRequestPassword;
                        myAccess.MessageToDisplay = "Acesso com Senha";
                        myAccess.BeepType = BeepType.Normal;
                        myAccess.Code = messageData.Identifier;
                    }
                    else if (_tipoAcesso == "Acesso com Digital")
                    {
                        myAccess.AccessResponseType = AccessResponseType.AccessRequestFingerprint;
                        myAccess.MessageToDisplay = "Acesso com Digital";
                        myAccess.BeepType = BeepType.Normal;
                        myAccess.Code = messageData.Identifier;
                    }
                }

                CommunicationProvider.Instance.AccessResponse(e.CommunicationId, e.HardwareId, myAccess, e.ControlData);

            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// The outcome text comes from e.Cancelled rather than the payload's Status. The ResultData
        /// cast still runs, so the payload must be a ResultData.
        /// </summary>
        private void OnInsertRemoveFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (e.Cancelled)
                {
                    data = string.Format("ID: {0} - Comando Insere/Remove Template Facial - Error", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando Insere/Remove Template Facial - Sucesso", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }
        /// <summary>
        /// Uses Status like the other single-command handlers.
        /// </summary>
        private void OnRemoveAllFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                ResultData messageData = (ResultData)e.MessageData;
                if (messageData.Status == ResultStatusType.Success)
                {
                    data = string.Format("ID: {0} - Comando Exclui todos os templates faciais - Sucesso", e.CommunicationId);
                }
                else
                {
                    data = string.Format("ID: {0} - Comando Exclui todos os templates faciais - Error", e.CommunicationId);
                }
                _context.Send(this.lstReceivedAdd, data);
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// For a FaceData payload, logs the PIS and the template format, then confirms with
        /// ConfirmAnswerToTheFaces, which takes only the two ids. A null payload logs that no face
        /// is registered.
        /// </summary>
        private void OnRequestListOfFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData == null)
                {
                    data = string.Format("ID: {0} - Não há nenhuma face cadastrada", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);
                }
                else
                {
                    if (e.MessageData is FaceData)
                    {
                        FaceData messageData = (FaceData)e.MessageData;

                        data = string.Format("ID: {0} - Comando solicita lista facial - Sucesso", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);


                        data = "*****************************************************";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "PIS = " + messageData.PIS + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Face = " + messageData.FaceTemplateFormat.ToString() + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "***************** Coletando faces ***************\n\n";
                        _context.Send(this.lstReceivedAdd, data);
                        CommunicationProvider.Instance.ConfirmAnswerToTheFaces(e.CommunicationId, e.HardwareId);
                    }
                }
            }

        }

        /// <summary>
        /// For a FaceResponseData, logs the card code and the template, then confirms with an empty
        /// ConfirmAnswerToTheFaceData plus the event's ControlData. A null payload means no face is
        /// registered.
        /// </summary>
        private void OnRequestFaceCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData == null)
                {
                    data = string.Format("ID: {0} - Não há nenhuma face cadastrada", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);
                }
                else
                {

                    if (e.MessageData is FaceResponseData)
                    {
                        FaceResponseData messageData = (FaceResponseData)e.MessageData;

                        data = string.Format("ID: {0} - Comando solicita face - Sucesso", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);
                        data = "*****************************************************";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Cartão = " + messageData.Code + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Face = " + messageData.Template.ToString() + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "***************** Coletando face ***************\n\n";
                        _context.Send(this.lstReceivedAdd, data);

                        ConfirmAnswerToTheFaceData faceData = new ConfirmAnswerToTheFaceData();

                        CommunicationProvider.Instance.ConfirmAnswerToTheFaceAc(e.CommunicationId, e.HardwareId, faceData, e.ControlData);
                    }
                    
                }
            }
        }
        /// <summary>
        /// A FaceResponseData is logged and confirmed with ConfirmAnswerToTheFaceAc. A ResultData
        /// payload logs Error as a failure and Success as nothing left to collect; any other status
        /// logs nothing.
        /// </summary>
        private void OnRequestListFacesCompleted(object sender, CommunicationCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                String data = string.Empty;
                if (e.MessageData == null)
                {
                    data = string.Format("ID: {0} - Não há nenhuma face cadastrada", e.CommunicationId);
                    _context.Send(this.lstReceivedAdd, data);
                }
                else
                {

                    if (e.MessageData is FaceResponseData)
                    {
                        FaceResponseData messageData = (FaceResponseData)e.MessageData;

                        data = string.Format("ID: {0} - Comando solicita lista facial - Sucesso", e.CommunicationId);
                        _context.Send(this.lstReceivedAdd, data);
                        data = "*****************************************************";
                        _context.Send(this.lstReceivedAdd, data); 
                        
                        data = "Code = " + messageData.Code + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        // The line labelled Face shows ModuleType, and the template follows on its
                        // own line.
                        data = "Face = " + messageData.ModuleType.ToString() + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "Template Face = " + messageData.Template + "\n";
                        _context.Send(this.lstReceivedAdd, data);

                        data = "***************** Coletando faces ***************\n\n";
                        _context.Send(this.lstReceivedAdd, data);

                        ConfirmAnswerToTheFaceData faceData = new ConfirmAnswerToTheFaceData();

                        CommunicationProvider.Instance.ConfirmAnswerToTheFaceAc(e.CommunicationId, e.HardwareId, faceData, e.ControlData);
                    }
                    else if(e.MessageData is ResultData)
                    {
                        ResultData messageData = (ResultData)e.MessageData;
                        if(messageData.Status == ResultStatusType.Error)
                        {
                            data = string.Format("ID: {0} - Comando solicita lista facial - Erro", e.CommunicationId);
                            _context.Send(this.lstReceivedAdd, data);
                        }
                        else if (messageData.Status == ResultStatusType.Success)
                        {
                            data = string.Format("ID: {0} - Não há faces para coletar", e.CommunicationId);
                            _context.Send(this.lstReceivedAdd, data);
                        }
                    }
                }
            }
            else
            {
                _context.Post(this.OpenMessageBox, e.Error.Message);
            }
        }

        /// <summary>
        /// Validates the entry fields, then builds and stores one equipment entry. The messages
        /// accumulate, so an empty address gets both the missing-address line and the
        /// invalid-format line in one box. Nothing is added while any message exists, and a Remota
        /// value that does not parse as Int32 is skipped without a message.
        /// </summary>
        private void btnIncluir_Click(object sender, EventArgs e)
        {
            string msg = string.Empty;
            if (string.IsNullOrWhiteSpace(txtRemota.Text))
            {
                msg = msg + "É necessário preencher a Remota do equipamento.\n";
            }

            if (string.IsNullOrWhiteSpace(txtEndereco.Text))
            {
                msg = msg + "É necessário preencher o Edereço IP.\n";
            }

            // Needs exactly four dot-separated octets, each 0 to 255. [01]?\d?\d covers 0 to 199,
            // 2[0-4]\d covers 200 to 249, and 25[0-5] covers 250 to 255. So 249 and 255 pass,
            // while 256 matches none of them and the whole text is rejected. Leading zeros such as
            // 01 or 001 are accepted.
            if (!System.Text.RegularExpressions.Regex.Match(txtEndereco.Text, @"^\b(([01]?\d?\d|2[0-4]\d|25[0-5])\.){3}([01]?\d?\d|2[0-4]\d|25[0-5])\b$").Success)
            {
                msg = msg + "Formato do endereço IP inválido.\n";
            }

            if (msg != string.Empty)
            {
                MessageBox.Show(msg);
            }
            else
            {
                int remota;
                if (Int32.TryParse(txtRemota.Text, out remota))
                {

                    HardwareConfig hardwareConfig = new HardwareConfig();

                    // _id is pre-incremented here and _hardwareId a few lines below. The grid row
                    // reads both fields after that, so its first two cells equal the ids in the
                    // config.
                    CommunicationConfig config = new CommunicationConfig() { Id = ++_id };

                    config.Host = txtEndereco.Text;
                    // The timeouts, message type and network type are the same for every entry;
                    // only the host, protocol type and address come from the form.
                    config.CommunicationTimeout = 35000;
                    // Turns the combo text back into the enum. This works because the combo items
                    // were added as enum names.
                    config.HardwareType = (ProtocolTypeEnum)Enum.Parse(typeof(ProtocolTypeEnum), cbTipoEquipamento.Text);
                    config.DefaultMessageType = DefaultMessageType.MefDif;
                    config.NetworkType = CommunicationTypeEnum.TCP;
                    config.OperationTimeout = 5000;
                    hardwareConfig.Id = ++_hardwareId;
                    hardwareConfig.Address = remota;
                    config.HardwareConfigs.Add(hardwareConfig);

                    // Both dictionaries use the same key, and the row's first cell holds it, which
                    // is how the button handlers find the config again. The cell values must
                    // follow the column order ID, HARDWARE_ID, TIPO, REMOTA, ENDERECO.
                    _configList.Add(config.Id, config);
                    _configListCommunicationStatus.Add(config.Id, false);
                    gridEquipamento.Rows.Add(new object[] { config.Id, _hardwareId, cbTipoEquipamento.Text, remota, txtEndereco.Text });
                }
            }
        }

        /// <summary>
        /// With a row selected: if its id was registered, the provider disconnects and removes it
        /// first, and then the grid row and both dictionary entries are dropped.
        /// </summary>
        private void btnRemover_Click(object sender, EventArgs e)
        {
            if (gridEquipamento.SelectedRows.Count <= 0)
            {
                MessageBox.Show("Selecione um equipamento.");
            }
            else
            {
                var selectedRow = gridEquipamento.SelectedRows[0];
                Int32 id = Convert.ToInt32(selectedRow.Cells["ID"].Value);
                if (_configListCommunicationStatus[id])
                {
                    CommunicationProvider.Instance.Disconnect(id);
                    CommunicationProvider.Instance.RemoveCommunication(id);
                }
                gridEquipamento.Rows.Remove(selectedRow);
                _configList.Remove(id);
                _configListCommunicationStatus.Remove(id);
            }
        }

        /// <summary>
        /// There is no selection check here, so a row must be selected first; the startup path
        /// selects row 0 before calling this. AddCommunication's result only sets the registration
        /// flag. Connect is called either way, and the buttons switch at once, before
        /// OnConnectCompleted reports the outcome.
        /// </summary>
        private void btnConectar_Click(object sender, EventArgs e)
        {

            var selectedRow = gridEquipamento.SelectedRows[0];
            Int32 id = Convert.ToInt32(selectedRow.Cells["ID"].Value);
            var result = CommunicationProvider.Instance.AddCommunication(_configList[id]);
            if (result)
            {
                _configListCommunicationStatus[id] = true;
            }

            CommunicationProvider.Instance.Connect(id);
            btnDesconectar.Enabled = true;
            btnConectar.Enabled = false;
        }

        /// <summary>
        /// Disconnect is sent only for ids that AddCommunication accepted. The buttons are flipped
        /// in both branches.
        /// </summary>
        private void btnDesconectar_Click(object sender, EventArgs e)
        {
            if (gridEquipamento.SelectedRows.Count <= 0)
            {
                MessageBox.Show("Selecione um equipamento.");
            }
            else
            {
                var selectedRow = gridEquipamento.SelectedRows[0];
                Int32 id = Convert.ToInt32(selectedRow.Cells["ID"].Value);
                if (_configListCommunicationStatus[id])
                {
                    CommunicationProvider.Instance.Disconnect(id);
                }
                else
                {
                    MessageBox.Show("Este equipamento já está desconectado.");
                }

                btnDesconectar.Enabled = false;
                btnConectar.Enabled = true;
            }
        }

        /// <summary>
        /// Opens a command form for the selected row, passing its communication and hardware ids
        /// and, for type-dependent commands, its type. Matching is by exact caption against the
        /// MSG_ constants, so text that matches none of them opens nothing.
        /// </summary>
        private void btnConfigurar_Click(object sender, EventArgs e)
        {
            if (gridEquipamento.SelectedRows.Count <= 0)
            {
                MessageBox.Show("Selecione um equipamento.");
            }
            else
            {
                var selectedRow = gridEquipamento.SelectedRows[0];
                Int32 id = Convert.ToInt32(selectedRow.Cells["ID"].Value);
                Int32 hardwareId = Convert.ToInt32(selectedRow.Cells["HARDWARE_ID"].Value);
                Form form = null;

                // The combo is a DropDownList, so empty text means no item has been picked.
                if (comboBoxComandos.Text == String.Empty)
                {
                    MessageBox.Show("É necessário escolher um comando.");
                }
                else if (comboBoxComandos.Text == MSG_CLEAR_PROGRAMMING)
                {
                    form = new FormClearProgramming(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_SET_DATE_TIME_DST)
                {
                    form = new FormSetDateTimeDST(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_SET_GENERAL_CONFIG)
                {
                    form = new FormSetGeneralConfig(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_SET_MESSAGES_AND_FUNCTIONS_CONFIG)
                {
                    form = new FormSetMessagesAndFunctionsConfig(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ADD_CREDENCIAL)
                {
                    form = new FormAddCredential(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_CREDENCIAL)
                {
                    form = new FormRemoveCredential(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_INQUIRE_STATUS)
                {
                    form = new FormInquireStatus(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_ACTIVATE_OR_DEACTIVATE_EQUIPMENT)
                {
                    form = new FormActivateOrDeactivateEquipment(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ALLOW_AN_ACCESS)
                {
                    form = new FormAllowAnAccess(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_BAR_CARD_ENCRYPTION)
                {
                    form = new FormBarCardEncryption(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REQUEST_FINGERPRINT)
                {
                    form = new FormRequestFingerprint(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_SEND_FINGERPRINT)
                {
                    form = new FormSendFingerprint(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REQUEST_LIST_OF_FINGERPRINTS)
                {
                    form = new FormRequestListOfFingerprints(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_ALL_FINGERPRINTS)
                {
                    form = new FormRemoveAllFingerprints(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_ALL_BLOCKED_FINGERPRINTS)
                {
                    form = new FormRemoveAllBlockedFingerprints(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_SET_BIOMETRICS_CONFIG_IN_BATCH_MODE)
                {
                    form = new FormSetBiometricsConfigInBatchMode(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ADD_SUPERVISOR)
                {
                    form = new FormAddSupervisor(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_SUPERVISOR)
                {
                    // The clear command is sent only on Yes, but FormAddSupervisor opens in both
                    // cases, so the user can program supervisors after the clear or without it.
                    DialogResult remSup = MessageBox.Show("Deseja realmente remover todos os supervisores do equipamento?", "Atenção", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (remSup == DialogResult.Yes)
                    {
                        ClearSupervisorProgrammingData messageData = new ClearSupervisorProgrammingData();

                        CommunicationProvider.Instance.ClearSupervisorProgramming(id, hardwareId, messageData);

                    }
                    form = new FormAddSupervisor(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_FINGERPRINT)
                {

                    // Fingerprint removal is offered only for IDBox rows; other types get a
                    // warning.
                    if (selectedRow.Cells["Tipo"].Value.ToString() == ProtocolTypeEnum.IDBox.ToString())
                    {
                        form = new FormRemoveFingerprint(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                    }
                    else
                    {
                        MessageBox.Show("Este comando não pode ser enviado para este equipamento", "Atenção");
                    }
                }
                else if (comboBoxComandos.Text == MSG_INQUIRE_COMMUNICATION_STATUS)
                {
                    form = new FormInquireCommunicationStatus(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ADD_CREDENCIAL_LIST)
                {
                    form = new FormAddCredentialList(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_ADD_FINGERPRINT_LIST)
                {
                    form = new FormAddFingerprintList(id, hardwareId, selectedRow.Cells["Tipo"].Value.ToString());
                }
                else if (comboBoxComandos.Text == MSG_ADD_FUNCTION_LIST)
                {
                    form = new FormAddFunctionList(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ADD_SYSTEM_MESSAGE_LIST)
                {
                    form = new FormAddSystemMessageList(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_ADD_READING_CARD_CONFIG)
                {
                    form = new FormReadingCardConfig(id, hardwareId);
                }
                else if (comboBoxComandos.Text == MSG_REQUEST_FACES_ACCESS_CONTROLLER)
                {

                    if (selectedRow.Cells["Tipo"].Value.ToString() == ProtocolTypeEnum.FacialAccessController.ToString())
                    {
                        form = new FormRequestFaces(id, hardwareId);
                    }
                    else
                    {
                        MessageBox.Show("Este comando não pode ser enviado para este equipamento", "Atenção");
                    }
                }
                else if (comboBoxComandos.Text == MSG_INSERT_REMOVE_FACES_ACCESS_CONTROLLER)
                {
                    if (selectedRow.Cells["Tipo"].Value.ToString() == ProtocolTypeEnum.FacialAccessController.ToString())
                    {
                        form = new FormInsertRemoveFace(id, hardwareId);
                    }
                    else
                    {
                        MessageBox.Show("Este comando não pode ser enviado para este equipamento", "Atenção");
                    }
                }
                else if (comboBoxComandos.Text == MSG_REMOVE_ALL_FACES_ACCESS_CONTROLLER)
                {
                    if (selectedRow.Cells["Tipo"].Value.ToString() == ProtocolTypeEnum.FacialAccessController.ToString())
                    {
                        form = new FormRemoveAllFaces(id, hardwareId);
                    }
                    else
                    {
                        MessageBox.Show("Este comando não pode ser enviado para este equipamento", "Atenção");
                    }
                }
                else if (comboBoxComandos.Text == MSG_CONVERT_IMAGE_TO_TEMPLATE_VISICA)
                {
                    if (selectedRow.Cells["Tipo"].Value.ToString() == ProtocolTypeEnum.FacialAccessController.ToString())
                    {
                        // This form takes only the row's address, not the communication ids.
                        form = new FormConvertImageToTemplateVisica(selectedRow.Cells["ENDERECO"].Value.ToString());
                    }
                    else
                    {
                        MessageBox.Show("Este comando não pode ser enviado para este equipamento", "Atenção");
                    }
                }


                // Forms are modeless with this form as owner, and are moved to this form's
                // top-left corner after Show.
                if (form != null)
                {
                    form.Show(this);
                    form.Top = this.Top;
                    form.Left = this.Left;
                }
            }
        }

        /// <summary>
        /// Copies the access-mode combo text into _tipoAcesso. The text must equal one of the
        /// literals compared in the inquiry handlers for a branch to apply.
        /// </summary>
        private void cbTipoAcesso_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
            {
                this._tipoAcesso = combo.Text;
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clears the message log only; no connection state is touched.
        /// </summary>
        private void btnClearMsgs_Click(object sender, EventArgs e)
        {
            lstReceived.Items.Clear();
        }

        /// <summary>
        /// Scans the grid in order for the row whose ID and HARDWARE_ID both match, and returns its
        /// TIPO text, or an empty string when no row does. Handlers use it to learn the type of the
        /// device that raised the event rather than the one currently selected.
        /// </summary>
        public String GetEquipmentType(int communicationId, int hardwareId)
        {
            for (int i = 0; i < gridEquipamento.Rows.Count; i++)
            {
                if (Convert.ToInt32(gridEquipamento.Rows[i].Cells["ID"].Value) == communicationId && Convert.ToInt32(gridEquipamento.Rows[i].Cells["HARDWARE_ID"].Value) == hardwareId)
                {
                    return gridEquipamento.Rows[i].Cells["TIPO"].Value.ToString();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Setting Handled discards the keystroke, so digits and control keys such as Backspace
        /// pass. char.IsNumber also accepts other Unicode numeric characters.
        /// </summary>
        private void NumericKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (!char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Adds '.' to the allowed set so an IPv4 address can be typed; whether the address is
        /// valid is left to the regex in btnIncluir_Click.
        /// </summary>
        private void NumericKeyPressForIp(object sender, KeyPressEventArgs e)
        {
            e.Handled = (e.KeyChar != '.' && !char.IsNumber(e.KeyChar) && !char.IsControl(e.KeyChar));
        }

        /// <summary>
        /// Stores the selected beep index; the value is -1 while nothing is selected.
        /// </summary>
        private void cmbBeep_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
            {
                this._beep = combo.SelectedIndex;
            }
        }

        /// <summary>
        /// SelectedIndex is -1 when nothing is selected, and the inquiry handlers treat that as
        /// Both.
        /// </summary>
        private void cmbSentidoPassagemAcesso_SelectedIndexChanged(object sender, EventArgs e)
        {
            var combo = sender as ComboBox;
            if (combo != null)
            {
                this._sentido_passagem_acesso = combo.SelectedIndex;
            }
        }

        /// <summary>
        /// The component container is disposed only on an explicit Dispose; the base form then
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The grid allows a single full-row selection, so SelectedRows[0] is
        /// the one selected row. The entry fields and the Incluir and Remover buttons are created
        /// hidden, so rows are added through code paths such as IncluirAccessCoontroller.
        /// comboBoxComandos is a sorted DropDownList, and Desconectar starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnClearMsgs = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.lstReceived = new System.Windows.Forms.ListBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRemover = new System.Windows.Forms.Button();
            this.btnIncluir = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cbTipoEquipamento = new System.Windows.Forms.ComboBox();
            this.txtRemota = new System.Windows.Forms.TextBox();
            this.lblNumEquip = new System.Windows.Forms.Label();
            this.txtEndereco = new System.Windows.Forms.TextBox();
            this.lblEndereco = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.gridEquipamento = new System.Windows.Forms.DataGridView();
            this.ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.HARDWARE_ID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TIPO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.REMOTA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ENDERECO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDesconectar = new System.Windows.Forms.Button();
            this.btnConectar = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.lblComando = new System.Windows.Forms.Label();
            this.btnConfigurar = new System.Windows.Forms.Button();
            this.comboBoxComandos = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEquipamento)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1078, 365);
            this.panel1.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox4.Controls.Add(this.btnClearMsgs);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lstReceived);
            this.groupBox4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox4.Location = new System.Drawing.Point(610, 12);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(465, 636);
            this.groupBox4.TabIndex = 7;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Mensagens recebidas";
            // 
            // btnClearMsgs
            // 
            this.btnClearMsgs.Location = new System.Drawing.Point(381, 319);
            this.btnClearMsgs.Name = "btnClearMsgs";
            this.btnClearMsgs.Size = new System.Drawing.Size(75, 23);
            this.btnClearMsgs.TabIndex = 11;
            this.btnClearMsgs.Text = "Limpar";
            this.btnClearMsgs.UseVisualStyleBackColor = true;
            this.btnClearMsgs.Click += new System.EventHandler(this.btnClearMsgs_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(72, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Mensagens";
            // 
            // lstReceived
            // 
            this.lstReceived.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lstReceived.FormattingEnabled = true;
            this.lstReceived.HorizontalScrollbar = true;
            this.lstReceived.ItemHeight = 15;
            this.lstReceived.Location = new System.Drawing.Point(13, 36);
            this.lstReceived.Name = "lstReceived";
            this.lstReceived.Size = new System.Drawing.Size(443, 274);
            this.lstReceived.TabIndex = 6;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox1.Controls.Add(this.btnRemover);
            this.groupBox1.Controls.Add(this.btnIncluir);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.cbTipoEquipamento);
            this.groupBox1.Controls.Add(this.txtRemota);
            this.groupBox1.Controls.Add(this.lblNumEquip);
            this.groupBox1.Controls.Add(this.txtEndereco);
            this.groupBox1.Controls.Add(this.lblEndereco);
            this.groupBox1.Controls.Add(this.groupBox5);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(592, 350);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Conexão";
            // 
            // btnRemover
            // 
            this.btnRemover.Location = new System.Drawing.Point(429, 293);
            this.btnRemover.Name = "btnRemover";
            this.btnRemover.Size = new System.Drawing.Size(81, 25);
            this.btnRemover.TabIndex = 17;
            this.btnRemover.Text = "Remover";
            this.btnRemover.UseVisualStyleBackColor = true;
            this.btnRemover.Visible = false;
            // 
            // btnIncluir
            // 
            this.btnIncluir.Location = new System.Drawing.Point(429, 267);
            this.btnIncluir.Name = "btnIncluir";
            this.btnIncluir.Size = new System.Drawing.Size(80, 25);
            this.btnIncluir.TabIndex = 16;
            this.btnIncluir.Text = "Incluir";
            this.btnIncluir.UseVisualStyleBackColor = true;
            this.btnIncluir.Visible = false;
            this.btnIncluir.Click += new System.EventHandler(this.btnIncluir_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 269);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 15);
            this.label2.TabIndex = 19;
            this.label2.Text = "Tipo";
            this.label2.Visible = false;
            // 
            // cbTipoEquipamento
            // 
            this.cbTipoEquipamento.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoEquipamento.FormattingEnabled = true;
            this.cbTipoEquipamento.Location = new System.Drawing.Point(19, 287);
            this.cbTipoEquipamento.Name = "cbTipoEquipamento";
            this.cbTipoEquipamento.Size = new System.Drawing.Size(160, 23);
            this.cbTipoEquipamento.TabIndex = 12;
            this.cbTipoEquipamento.Visible = false;
            // 
            // txtRemota
            // 
            this.txtRemota.Location = new System.Drawing.Point(185, 287);
            this.txtRemota.MaxLength = 4;
            this.txtRemota.Name = "txtRemota";
            this.txtRemota.Size = new System.Drawing.Size(48, 21);
            this.txtRemota.TabIndex = 13;
            this.txtRemota.Visible = false;
            // 
            // lblNumEquip
            // 
            this.lblNumEquip.AutoSize = true;
            this.lblNumEquip.Location = new System.Drawing.Point(182, 269);
            this.lblNumEquip.Name = "lblNumEquip";
            this.lblNumEquip.Size = new System.Drawing.Size(51, 15);
            this.lblNumEquip.TabIndex = 18;
            this.lblNumEquip.Text = "Remota";
            this.lblNumEquip.Visible = false;
            // 
            // txtEndereco
            // 
            this.txtEndereco.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtEndereco.Location = new System.Drawing.Point(237, 287);
            this.txtEndereco.MaxLength = 15;
            this.txtEndereco.Name = "txtEndereco";
            this.txtEndereco.Size = new System.Drawing.Size(97, 21);
            this.txtEndereco.TabIndex = 14;
            this.txtEndereco.Visible = false;
            // 
            // lblEndereco
            // 
            this.lblEndereco.AutoSize = true;
            this.lblEndereco.Location = new System.Drawing.Point(234, 269);
            this.lblEndereco.Name = "lblEndereco";
            this.lblEndereco.Size = new System.Drawing.Size(77, 15);
            this.lblEndereco.TabIndex = 15;
            this.lblEndereco.Text = "Endereço IP ";
            this.lblEndereco.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.gridEquipamento);
            this.groupBox5.Controls.Add(this.btnDesconectar);
            this.groupBox5.Controls.Add(this.btnConectar);
            this.groupBox5.Location = new System.Drawing.Point(9, 20);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(570, 162);
            this.groupBox5.TabIndex = 5;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Equipamentos";
            // 
            // gridEquipamento
            // 
            this.gridEquipamento.AllowUserToAddRows = false;
            this.gridEquipamento.AllowUserToDeleteRows = false;
            this.gridEquipamento.AllowUserToResizeColumns = false;
            this.gridEquipamento.AllowUserToResizeRows = false;
            this.gridEquipamento.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridEquipamento.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ID,
            this.HARDWARE_ID,
            this.TIPO,
            this.REMOTA,
            this.ENDERECO});
            this.gridEquipamento.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.gridEquipamento.Location = new System.Drawing.Point(10, 20);
            this.gridEquipamento.MultiSelect = false;
            this.gridEquipamento.Name = "gridEquipamento";
            this.gridEquipamento.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridEquipamento.Size = new System.Drawing.Size(546, 96);
            this.gridEquipamento.TabIndex = 7;
            // 
            // ID
            // 
            this.ID.HeaderText = "Comunicação";
            this.ID.MinimumWidth = 90;
            this.ID.Name = "ID";
            this.ID.ReadOnly = true;
            this.ID.Width = 90;
            // 
            // HARDWARE_ID
            // 
            this.HARDWARE_ID.HeaderText = "Equipamento";
            this.HARDWARE_ID.MinimumWidth = 90;
            this.HARDWARE_ID.Name = "HARDWARE_ID";
            this.HARDWARE_ID.ReadOnly = true;
            this.HARDWARE_ID.Width = 90;
            // 
            // TIPO
            // 
            this.TIPO.HeaderText = "Tipo";
            this.TIPO.MinimumWidth = 120;
            this.TIPO.Name = "TIPO";
            this.TIPO.ReadOnly = true;
            this.TIPO.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.TIPO.Width = 120;
            // 
            // REMOTA
            // 
            this.REMOTA.HeaderText = "Remota";
            this.REMOTA.MinimumWidth = 60;
            this.REMOTA.Name = "REMOTA";
            this.REMOTA.ReadOnly = true;
            this.REMOTA.Width = 60;
            // 
            // ENDERECO
            // 
            this.ENDERECO.HeaderText = "Endereço IP";
            this.ENDERECO.MinimumWidth = 120;
            this.ENDERECO.Name = "ENDERECO";
            this.ENDERECO.ReadOnly = true;
            this.ENDERECO.Width = 120;
            // 
            // btnDesconectar
            // 
            this.btnDesconectar.Enabled = false;
            this.btnDesconectar.Location = new System.Drawing.Point(469, 122);
            this.btnDesconectar.Name = "btnDesconectar";
            this.btnDesconectar.Size = new System.Drawing.Size(90, 25);
            this.btnDesconectar.TabIndex = 6;
            this.btnDesconectar.Text = "Desconectar";
            this.btnDesconectar.UseVisualStyleBackColor = true;
            this.btnDesconectar.Click += new System.EventHandler(this.btnDesconectar_Click);
            // 
            // btnConectar
            // 
            this.btnConectar.Location = new System.Drawing.Point(384, 122);
            this.btnConectar.Name = "btnConectar";
            this.btnConectar.Size = new System.Drawing.Size(79, 25);
            this.btnConectar.TabIndex = 5;
            this.btnConectar.Text = "Conectar";
            this.btnConectar.UseVisualStyleBackColor = true;
            this.btnConectar.Click += new System.EventHandler(this.btnConectar_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.WhiteSmoke;
            this.groupBox3.Controls.Add(this.lblComando);
            this.groupBox3.Controls.Add(this.btnConfigurar);
            this.groupBox3.Controls.Add(this.comboBoxComandos);
            this.groupBox3.Location = new System.Drawing.Point(9, 198);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(570, 63);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Comandos";
            // 
            // lblComando
            // 
            this.lblComando.AutoSize = true;
            this.lblComando.Location = new System.Drawing.Point(10, 17);
            this.lblComando.Name = "lblComando";
            this.lblComando.Size = new System.Drawing.Size(202, 15);
            this.lblComando.TabIndex = 2;
            this.lblComando.Text = "Escolha um comando e configure-o";
            // 
            // btnConfigurar
            // 
            this.btnConfigurar.Location = new System.Drawing.Point(433, 33);
            this.btnConfigurar.Name = "btnConfigurar";
            this.btnConfigurar.Size = new System.Drawing.Size(127, 25);
            this.btnConfigurar.TabIndex = 1;
            this.btnConfigurar.Text = "Configurar comando";
            this.btnConfigurar.UseVisualStyleBackColor = true;
            this.btnConfigurar.Click += new System.EventHandler(this.btnConfigurar_Click);
            // 
            // comboBoxComandos
            // 
            this.comboBoxComandos.AccessibleName = "";
            this.comboBoxComandos.DisplayMember = "1";
            this.comboBoxComandos.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxComandos.FormattingEnabled = true;
            this.comboBoxComandos.IntegralHeight = false;
            this.comboBoxComandos.ItemHeight = 15;
            this.comboBoxComandos.Location = new System.Drawing.Point(10, 35);
            this.comboBoxComandos.Name = "comboBoxComandos";
            this.comboBoxComandos.Size = new System.Drawing.Size(384, 23);
            this.comboBoxComandos.Sorted = true;
            this.comboBoxComandos.TabIndex = 0;
            // 
            // FormTest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1078, 365);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.Name = "FormTest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurar Equipamento";
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEquipamento)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
