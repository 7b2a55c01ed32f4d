/*
 * Sends one of four clear-programming commands to a device, chosen by the position of the selected
 * entry in comboBoxListType. The list is filled only for the Standard and Bio protocol types. For
 * any other type it stays empty and the button sends nothing.
 */
using JaltaRen.Communication.Messages;
using JaltaRen.Communication.Provider;
using System;
using JaltaRen.SharedTypes.Enums;

namespace ConfigBrivevan
{
    public partial class FormClearProgramming : FormUtil.JaltaRenBaseForm
    {
        private int _id;
        private int _hardwareId;
        private string _type;

        public FormClearProgramming(int id, int hardwareId, string type)
        {
            InitializeComponent();
            _id = id;
            _hardwareId = hardwareId;
            _type = type;

            // type is compared with enum names as strings, for example "Standard".
            if (type == ProtocolTypeEnum.Standard.ToString() || type == ProtocolTypeEnum.Bio.ToString())
            {
                // Positions matter: the click handler maps 0 to all, 1 to credentials, 2 to
                // functions and messages, and 3 to supervisors.
                comboBoxListType.Items.Insert(0, "Todas");
                comboBoxListType.Items.Insert(1, "Cartões e códigos alternativos");
                comboBoxListType.Items.Insert(2, "Mensagens e funções");
                comboBoxListType.Items.Insert(3, "Supervisores");
            }
        }

        private void btnEnviarComando_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected or text was typed into the editable
            // box, and then no branch matches.
            if(comboBoxListType.SelectedIndex == 0)
            {
                ClearAllProgrammingData data = new ClearAllProgrammingData();
                CommunicationProvider.Instance.ClearAllProgramming(_id, _hardwareId, data);
            }
            else if (comboBoxListType.SelectedIndex == 1)
            {
                ClearCredentialProgrammingData data = new ClearCredentialProgrammingData();
                CommunicationProvider.Instance.ClearCredentialProgramming(_id, _hardwareId, data);
            }

            if (comboBoxListType.SelectedIndex == 2)
            {
                ClearFunctionAndSystemMessageProgrammingData data = new ClearFunctionAndSystemMessageProgrammingData();
                CommunicationProvider.Instance.ClearFunctionAndSystemMessageProgramming(_id, _hardwareId, data);
            }
            else if (comboBoxListType.SelectedIndex == 3)
            {
                ClearSupervisorProgrammingData data = new ClearSupervisorProgrammingData();
                CommunicationProvider.Instance.ClearSupervisorProgramming(_id, _hardwareId, data);
            }
        }
    }
}
