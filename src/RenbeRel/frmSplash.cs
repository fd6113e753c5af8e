/*
 * Borderless topmost splash form showing Form1.PdName as its title and whatever status text
 * SetStatusInfo receives.
 */
using System.Windows.Forms;

namespace RenbeRel
{
    public partial class frmSplash : Form, ISplashForm
    {
        public frmSplash()
        {
            InitializeComponent();
            lblProductName.Text = Form1.PdName;
        }

        #region ISplashForm
        public void SetStatusInfo(string NewStatusInfo)
        {
            lblStatusInfo.Text = NewStatusInfo;
        }
        #endregion
    }
}
