using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Lanlefen.Plugin.Smartcards
{
    /// <summary>
    /// Shows the data that is about to be signed and asks the user to confirm it.
    /// </summary>
    public partial class SignData : Form
    {
        public byte[] DataBytesToSign { get; set; }

        /// <summary>
        /// True when every slot holding a token is searched for the signing certificate.
        /// </summary>
        public bool SearchAllFolders
        {
            get { return chkSearchAllFolders.Checked; }
        }

        public SignData()
        {
            InitializeComponent();
            btnSign.BackColor = Color.FromArgb(80, 140, 252);
            btnSign.ForeColor = Color.White;
        }

        private void SignData_Load(object sender, EventArgs e)
        {
            txtDataToSign.Text = Encoding.UTF8.GetString(DataBytesToSign);
        }
    }
}
