/*
 * Checks that the About menu item hands the product's about URL to the desktop opener. An
 * executable shell script named as the opener is placed first on PATH and writes its arguments,
 * one per line, to a record file. The test calls the menu handler, waits up to about ten seconds
 * for the record and then restores PATH.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace RenbeRel.Tests
{
    /// <summary>
    /// Issue 14: a menu link hands the product's URL on, to the desktop opener where Mono's Process.Start throws.
    /// </summary>
    public class MenuLinkTests
    {
        [Fact]
        public void AboutHandsTheProductsAboutUrlToTheDesktopOpener()
        {
            string folder = Path.Combine(Path.GetTempPath(), "renberel-opener-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string record = Path.Combine(folder, "opened.txt");
            string opener = Path.Combine(folder, "xdg-open");
            // The script writes a ".part" file and renames it, so the record appears only when
            // complete and is never read half-written.
            File.WriteAllText(opener, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + record + ".part' && mv '" + record + ".part' '" + record + "'\n");
            Process.Start("chmod", "+x " + opener).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // The folder goes first on PATH so its opener is found before any other; the finally
            // block restores the old value.
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            try
            {
                using (Form1 form = new Form1())
                {
                    FormHelper.Call(form, "CheckActivation");
                    FormHelper.Call(form, "AboutMenuItemClicked", form, EventArgs.Empty);

                    // Polls every 100 ms, up to 100 times (about 10 seconds), since the opener may
                    // run after the handler has returned.
                    for (int i = 0; i < 100 && !File.Exists(record); i++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    // printf ends each argument with a newline, so a single argument, the URL,
                    // gives the URL followed by "\n".
                    Assert.Equal(form.pd.pd_about_url + "\n", File.ReadAllText(record));
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(folder, true);
            }
        }
    }
}
