/*
 * The dialog shown when the trial has expired, offering to register, keep trying or buy. Register
 * opens Registration modally with this dialog's product and licence objects. If Registration sets
 * license_revalidate, the flag is copied here and this dialog closes too, so the caller can read
 * license_revalidate afterwards. pd must be set before Buy is pressed.
 */
using System;
using System.Windows.Forms;

namespace RenbeRel
{
    public partial class EvaluationsDlg : Form
    {
        private Product product;
        public Product pd { get{return product;} set{product = value;}}
        public Lisense lc;
        private bool licenseRevalidate;
        public bool license_revalidate { get{return licenseRevalidate;} set{licenseRevalidate=value;}}
        private string productName;

        public EvaluationsDlg()
        {
            lc = new Lisense();
            // The product name is read once, when the dialog is built.
            productName = Form1.PdName;
            InitializeComponent();
        }
        void btnSerial_Click(object e, EventArgs o)
        {
            Registration registration = new Registration() {StartPosition = FormStartPosition.CenterParent};
            registration.pd = this.pd;
            registration.lc = this.lc;
            registration.FormClosed += (sender, arg) =>
            {
                if (registration.license_revalidate)
                {
                    license_revalidate = registration.license_revalidate;
                    this.Close();
                }
            };
            registration.ShowDialog();
        }
        void btnTry_Click(object e, EventArgs o)
        {
            this.Close();
        }
        void btnBuy_Click(object e, EventArgs o)
        {
            // An empty buy URL leaves the button with no effect.
            if (this.pd.pd_buyurl != "")
            {
                ClsMBOXToPST.OpenInShell(this.pd.pd_buyurl);
            }
        }
        void EvaluationsDlg_Load(object e, EventArgs o)
        {
            // Appends to the text set in the designer, so the label reads that text followed by
            // the product name and "has expired.".
            this.lblTrialVersion.Text = this.lblTrialVersion.Text + productName + " has expired.";
        }
    }
}
