using System.Reflection;
using System.Windows.Forms;

namespace getEvlog
{
    // バージョン情報ダイアログ
    public partial class VersionForm : Form
    {
        public VersionForm()
        {
            InitializeComponent();

            Assembly asm = Assembly.GetExecutingAssembly();
            // The attribute may be absent, in which case the label stays empty.
            AssemblyCopyrightAttribute copyright =
                (AssemblyCopyrightAttribute)asm.GetCustomAttribute(typeof(AssemblyCopyrightAttribute));

            labelProductName.Text = Application.ProductName;
            labelVersion.Text = "バージョン " + Application.ProductVersion;
            labelCopyright.Text = copyright == null ? "" : copyright.Copyright;
        }
    }
}
