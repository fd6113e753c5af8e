/*
 * Main-form helpers that set the window title, attach the tree's image list and switch a loading
 * state on and off. loadingStart disables the tree and shows the status label, panel6 and an
 * active circular indicator. loadingStop reverses these and also resets and hides the strip
 * progress bar. BeginTreeUpdate and EndTreeUpdate wrap treeView1's own batching calls and belong
 * in pairs.
 */
using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using CsvHelper;

using Microsoft.Exchange.WebServices.Data;

using MRG.Controls.UI;
using Aspose.Email;
using SevenZip;

using System.Management;
using Aspose.Email.Storage.Pst;

namespace RenbeRel
{
    public partial class Form1 : System.Windows.Forms.Form
    {
        #region "Initialize Variables.."

        /// <summary>
        /// Runs once before the type is first used, so PdName holds this default until setAlttitle
        /// replaces it.
        /// </summary>
        static Form1()
        {
            PdName = "Pst Converter";
        }

        #endregion

        #region "Functions.."

        #region "properties.."

        private void setAlttitle()
        {
            PdName = pd.pd_title;
            // PdName was just overwritten from pd.pd_title, so with a status S the caption reads
            // "<pd_title> (version : S )".
            this.Text = PdName + " (version : " + szLicenseStatus + " )";
        }

        private void setImageList()
        {
            treeView1.ImageList = imageIndex;
        }

        private void HideStatusLabel()
        {
            toolStripStatusLabel1.Visible = false;
        }

        private void BeginTreeUpdate()
        {
            treeView1.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            treeView1.EndUpdate();
        }

        private void loadingStart()
        {
            treeView1.Enabled = false;
            toolStripStatusLabel1.Visible = true;
            panel6.Visible = true;
            circularBarplane.Active = true;
            SetupPrecentage.Text = "Loading...";

        }
        private void loadingStop()
        {
            treeView1.Enabled = true;
            toolStripStatusLabel1.Visible = false;
            // Zeroing the value here lets the next run's strip progress start from empty.
            toolStripProgressBar1.Value = 0;
            panel6.Visible = false;
            circularBarplane.Active = false;
            toolStripProgressBar1.Visible = false;
            SetupPrecentage.Text = "Loading...";
        }


        #endregion

        #region "3rd party.."

        /// <summary>
        /// Mirrors the Win32 IsWow64Process signature: a process handle in, a WOW64 flag out, and a
        /// success result.
        /// </summary>
        delegate bool IsWow64ProcessDelegate(
           [In] IntPtr handle,
           out bool isWow64Process
    );


        #endregion     


        #endregion
    }
}
