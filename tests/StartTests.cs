/*
 * Builds Form1, requires that SSL 3.0 is not among the enabled protocols, runs the private
 * CheckActivation through reflection, then expects the bundle title, a caption marked as trial and
 * the trial licence status text.
 */
using System.Net;
using Xunit;

namespace RenbeRel.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartRunsTheLicenceCheckAndShowsProductAndTrialStatusInTheTitle()
        {
            using (Form1 form = new Form1())
            {
                Assert.Equal((SecurityProtocolType)0, ServicePointManager.SecurityProtocol & SecurityProtocolType.Ssl3);
                FormHelper.Call(form, "CheckActivation");

                Assert.Equal("MSG Converters (Bundle)", form.pd.pd_title);
                Assert.Equal("MSG Converters (Bundle) [ Trial Version ]", form.Text);
                Assert.Equal(ClsMBOXToPST.TrialStatusText, FormHelper.Get<string>(form, "szLicenseStatus"));
            }
        }
    }
}
