using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ConfigBrivevan;
using JaltaRen.SharedTypes.Enums;
using JaltaRen.SharedTypes.Helper;

namespace ConfigBrivevan.Tests
{
    /// <summary>
    /// Runs FormTest the way the program does (device address and remote number on the command
    /// line), drives one job through the form and the dialog btnConfigurar_Click opens, and prints
    /// the form's list lines ("LINE ...") and the message boxes it shows ("BOX ...").
    /// Usage: ConfigBrivevan.Tests.exe &lt;device ip&gt; &lt;remote&gt; &lt;job&gt;.
    /// </summary>
    public static class Harness
    {
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        static FormTest _form;
        static bool _answering;

        [STAThread]
        public static int Main(string[] args)
        {
            var boxes = new System.Windows.Forms.Timer { Interval = 100 };
            boxes.Tick += (s, e) => AnswerMessageBoxes();
            boxes.Start();

            _form = new FormTest();
            _form.Show();
            bool ready = Wait(() => Lines().Any(l => l.Contains("Comunicando com o equipamento")));
            bool done = ready && RunJob(args[2]);
            foreach (string line in Lines())
                Console.WriteLine("LINE " + line);
            Console.WriteLine(done ? "DONE" : "TIMEOUT");
            return 0;
        }

        static bool RunJob(string job)
        {
            Form d;
            switch (job)
            {
                case "CB1":
                    Click(_form, "btnDesconectar_Click");
                    Wait(() => Has("Desconectado com sucesso"));
                    Click(_form, "btnConectar_Click");
                    bool again = Wait(() => Lines().Count(l => l.Contains("Conectado com sucesso")) == 2);
                    foreach (string line in Lines())
                        Console.WriteLine("BEFORE " + line);
                    Click(_form, "btnClearMsgs_Click");
                    Console.WriteLine("CLEARED " + Lines().Count);
                    return again;
                case "CB2":
                    d = Open("Ativa ou desativa equipamento");
                    Get<RadioButton>(d, "radioButtonDesativado").Checked = true;
                    Get<RadioButton>(d, "radioButtonAcessoNaoControlado").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando ativa/desativa equip. - Sucesso"));
                case "CB3":
                    d = Open("Programa supervisor");
                    Click(d, "btnEnviarComando_Click");
                    Get<TextBox>(d, "txtCodCartao").Text = "4455";
                    Get<TextBox>(d, "txtSenhaCartao").Text = "123";
                    Get<RadioButton>(d, "radioButtonProgDataHora").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando programa supervisor - Sucesso"));
                case "CB4":
                    Open("Limpar todos supervisores");
                    return Wait(() => Has("Limpa programação de supervisor - Sucesso"));
                case "CB5":
                    d = Open("Criptografia de cartões barras");
                    Get<RadioButton>(d, "radioButton8Digitos").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando criptografia cart. bar. - Sucesso"));
                case "CB6":
                    d = Open("Limpa programação");
                    Get<ComboBox>(d, "comboBoxListType").SelectedIndex = 2;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Limpa programação de funções e sistema - Sucesso"));
                case "CB7":
                    d = Open("Solicita status do equipamento");
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando solicita status - Sucesso")) && Wait(() => _boxes > 0);
                case "CB8":
                    d = Open("Parâmetros diversos");
                    Get<ComboBox>(d, "comboBoxTipoAcionamento").SelectedIndex = 4;
                    Get<TextBox>(d, "txtTempoAcionamento").Text = "3";
                    Get<ComboBox>(d, "comboBoxAcessoEntrada").SelectedIndex = 1;
                    Get<ComboBox>(d, "comboBoxAcessoSaida").SelectedIndex = 0;
                    Get<TextBox>(d, "textBoxNumDigitosCartao").Text = "12";
                    Get<RadioButton>(d, "radioButtonVerificadorMod11").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando parâm. diversos - Sucesso"));
                case "CB9":
                    d = Open("Limpa todas as digitais");
                    Get<CheckBox>(d, "chkClearCredentials").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Limpa programação de digital - Sucesso"));
                case "CB10":
                    d = Open("Incluir lista de mensagens");
                    var grid = Get<DataGridView>(d, "dgvMensagem");
                    grid.Rows.Add(EnumResourceHelper.GetLocalizedName(MessageItemTypeEnum.AuthorizedAccess), "Bem vindo ao clube");
                    grid.Rows.Add(EnumResourceHelper.GetLocalizedName(MessageItemTypeEnum.OvertimeTryingAccess), "Tempo esgotado");
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando inclui lista de mensagens - Sucesso"));
                case "CB11":
                    d = Open("Configuração de Leitura Smart Card");
                    Get<RadioButton>(d, "radioButtonLEMatricula").Checked = true;
                    Click(d, "btnEnviarComando_Click");
                    return Wait(() => Has("Comando configuração de leitura - Sucesso"));
                case "CB12":
                    // The test's device sends the inquiry once it sees this line.
                    Console.WriteLine("READY");
                    return Wait(() => Has("Acesso bloqueado")) && Wait(() => Lines().Count > 3);
            }
            return false;
        }

        /// <summary>Chooses the command in the combo and presses "Configurar comando".</summary>
        static Form Open(string command)
        {
            Get<ComboBox>(_form, "comboBoxComandos").SelectedItem = command;
            Click(_form, "btnConfigurar_Click");
            return Application.OpenForms.Cast<Form>().Last(f => f != _form && f.GetType().Name != "MessageBoxForm");
        }

        static int _boxes;

        /// <summary>Prints every message box and closes it, answering Yes where it asks.</summary>
        static void AnswerMessageBoxes()
        {
            if (_answering)
                return;
            _answering = true;
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                var text = box.GetType().GetField("msgbox_text", Private)?.GetValue(box) as string ?? box.Text;
                Console.WriteLine("BOX " + text.Replace("\n", " | "));
                _boxes++;
                var yes = box.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Yes");
                if (yes != null)
                    yes.PerformClick();
                else
                    box.Close();
            }
            _answering = false;
        }

        static System.Collections.Generic.List<string> Lines()
            => Get<ListBox>(_form, "lstReceived").Items.Cast<object>().Select(i => i.ToString()).ToList();

        static bool Has(string text) => Lines().Any(l => l.Contains(text));

        static bool Wait(Func<bool> condition, int timeoutMs = 15000)
        {
            var until = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > until)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        static T Get<T>(object owner, string field) => (T)owner.GetType().GetField(field, Private).GetValue(owner);

        static void Click(object owner, string handler)
            => owner.GetType().GetMethod(handler, Private).Invoke(owner, new object[] { owner, EventArgs.Empty });
    }
}
