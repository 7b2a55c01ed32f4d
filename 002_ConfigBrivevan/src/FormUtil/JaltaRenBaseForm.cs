using System.Windows.Forms;

namespace ConfigBrivevan.FormUtil
{
    /// <summary>
    /// Base of the command dialogs; they add nothing to a plain Form through it.
    /// </summary>
    public class JaltaRenBaseForm : Form
    {
    }
}
