/*
 * Dialog that shows the message passed in through its label.
 */
using System.Windows.Forms;

namespace getEvlog
{
    // ライセンス情報ダイアログ
    public partial class LicenseForm : Form
    {
        public LicenseForm(string message)
        {
            InitializeComponent();

            labelMessage.Text = message;
        }
    }
}
