using System;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Timers;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

using CsvHelper;

using ObjectListViewDemo;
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
            this.Text = PdName + " (version : " + fgJEmUCvSF + " )";
        }

        private void setImageList()
        {
            qCtR11cpbZ.ImageList = eT6Rn3Mgbe;
        }

        private void HideStatusLabel()
        {
            LMvRz5swcx.Visible = false;
        }

        private void BeginTreeUpdate()
        {
            qCtR11cpbZ.BeginUpdate();
        }

        private void EndTreeUpdate()
        {
            qCtR11cpbZ.EndUpdate();
        }

        private void loadingStart()
        {
            qCtR11cpbZ.Enabled = false;
            LMvRz5swcx.Visible = true;
            vcgWEtEmFI.Visible = true;
            wQfWWJKql1.Active = true;
            nPjWKBfXn6.Text = "Loading...";

        }
        private void loadingStop()
        {
            qCtR11cpbZ.Enabled = true;
            LMvRz5swcx.Visible = false;
            n0fRIPJELa.Value = 0;
            vcgWEtEmFI.Visible = false;
            wQfWWJKql1.Active = false;
            Dn5WRWRL3H.Visible = false;
            nPjWKBfXn6.Text = "Loading...";
        }


        #endregion

        #region "3rd party.."

        delegate bool IsWow64ProcessDelegate(
           [In] IntPtr handle,
           out bool isWow64Process
    );


        #endregion     


        #endregion
    }
}
