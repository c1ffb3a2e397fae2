/*
 * Builds the dialog's controls, then puts the given computer name in the computer box; with null
 * the box keeps its designed text.
 */
using System.Windows.Forms;

namespace getEvlog
{
    // リモート接続のログインダイアログ
    public partial class loginForm : Form
    {
        public loginForm(string targetPC)
        {
            InitializeComponent();

            if (targetPC != null)
            {
                comboBoxComputer.Text = targetPC;
            }
        }
    }
}
