/*
 * Runs the PDF, Word-format and archive Save Data exports against a real store built with the PST
 * library, then reads the results back. PDF text comes through pdftotext, RTF is read as source
 * text, and the .tgz is read by walking its tar headers. The DOC and RTF cases call Export in this
 * process. The PDF and TGZ cases go through ExportInAProcess, which compiles a small runner into
 * the build folder and starts it under mono with extra environment variables; the runner then
 * calls the public static Export.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.CSharp;
using Xunit;

namespace RenbeRel.Tests
{
    // Save Data to PDF, DOC, RTF and the archive (issue 7): a store made through the stand-in, opened by Form1, the
    // dialog set as Form1.BitBtnPSTPathClicked sets it, the option picked in its list and LoadData run as its worker does.
    // PdfCreator starts wkhtmltopdf.exe, SaveData the archiver, from the program's folder: the wrappers sit in the build
    // folder, so the PDF and archive jobs run in a process whose program sits there, started from another folder; the
    // PDF job there has a system code page other than UTF-8.
    public class WordPdfArchiveTests : IDisposable
    {
        /// <summary>
        /// Per-test root holding the store, out and temp; xUnit creates one instance per test.
        /// </summary>
        private readonly string dir;

        public WordPdfArchiveTests()
        {
            this.dir = Path.Combine(Path.GetTempPath(), "WordPdfArchiveTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(this.dir);
        }

        public void Dispose()
        {
            try
            {
                // Any failure while deleting is swallowed.
                Directory.Delete(this.dir, true);
            }
            catch
            {
            }
        }

        [Fact]
        public void PdfWritesAPdfPerMailWithItsHeadersAndBody()
        {
            // LANG=C gives the child process the plain C locale, so its code page is not UTF-8
            // while the subject and body hold non-ASCII text.
            string dest = ExportInAProcess("PDF", "LANG=C");

            Assert.Equal(new[] { "Inbox/0.pdf", "Inbox/1.pdf" }, Files(dest));
            // With "-" as its output, pdftotext writes the extracted text to standard output,
            // which Run returns.
            string first = Run("pdftotext", "\"" + Path.Combine(dest, "Inbox", "0.pdf") + "\" -");
            Assert.Contains("Subject:Gr\u00fc\u00dfe\n", first);
            // The attachment name keeps its slash, and the line break before "Content:" shows the
            // list ends after the trailing comma.
            Assert.Contains("Attachments:Q1/notes.txt,\nContent:", first);
            string text = Run("pdftotext", "\"" + Path.Combine(dest, "Inbox", "1.pdf") + "\" -");
            Assert.Contains("From:Carol <carol@fabrikam.example>\n", text);
            Assert.Contains("To:Alice <alice@contoso.example>\n", text);
            Assert.Contains("Subject:Budget 2021", text);
            Assert.Contains("Attachments:report.txt", text);
            Assert.Contains("The figures are attached.", text);
        }

        [Theory]
        [InlineData("DOC", "Inbox/0.doc Inbox/1.doc")]
        [InlineData("RTF", "Inbox/0.rtf Inbox/1.rtf")]
        public void WordOptionsWriteAnRtfDocumentPerMailWithItsHeadersAndBody(string option, string expected)
        {
            string dest = Export(option, this.dir);

            Assert.Equal(expected.Split(' '), Files(dest));
            string first = File.ReadAllText(Path.Combine(dest, expected.Split(' ')[0]));
            string second = File.ReadAllText(Path.Combine(dest, expected.Split(' ')[1]));
            // DOC and RTF both produce RTF text; the header lines are checked on the second mail,
            // which is plain ASCII.
            Assert.StartsWith("{\\rtf1", second);
            Assert.Contains("{\\b From:} Carol <carol@fabrikam.example>\\par", second);
            Assert.Contains("{\\b To:} Alice <alice@contoso.example>\\par", second);
            Assert.Contains("{\\b Subject:} Budget 2021\\par", second);
            Assert.Contains("{\\b Attachments:} report.txt\\par", second);
            Assert.Contains("The figures are attached.\\par", second);
            Assert.Contains("Caf\\u233?: \\{tea\\}\\par", first);
        }

        [Fact]
        public void ArchivePacksTheExportedItemsIntoATgz()
        {
            // An empty environment string leaves env to run mono with only the inherited settings.
            string dest = ExportInAProcess("TGZ", "");

            Assert.Equal(new[] { "Sample.tgz" }, Files(dest));
            byte[] tar;
            using (GZipStream gzip = new GZipStream(File.OpenRead(Path.Combine(dest, "Sample.tgz")), CompressionMode.Decompress))
            using (MemoryStream memory = new MemoryStream())
            {
                gzip.CopyTo(memory);
                tar = memory.ToArray();
            }
            List<string> names = new List<string>();
            // Walks the tar records. Each 512-byte header holds the name in its first 100 bytes
            // and the size as octal at offset 124, and the data is padded to a multiple of 512, so
            // a 5-byte file moves the offset by 512 + 512. A header whose first byte is zero ends
            // the walk.
            for (int offset = 0; offset + 512 <= tar.Length && tar[offset] != 0; )
            {
                names.Add(Encoding.ASCII.GetString(tar, offset, 100).TrimEnd('\0'));
                long size = Convert.ToInt64(Encoding.ASCII.GetString(tar, offset + 124, 11).Trim('\0', ' '), 8);
                offset += 512 + (int)((size + 511) / 512 * 512);
            }
            // Entries sit under ExportData/ in the same folder layout as the item exports.
            Assert.Contains("ExportData/Inbox/0.eml", names);
            Assert.Contains("ExportData/Inbox/1.eml", names);
            Assert.Contains("ExportData/Contacts/0.vcf", names);
        }

        #region Helpers

        /// <summary>Runs Export in a mono process whose program sits in the build folder, with the environment settings given.</summary>
        private string ExportInAProcess(string option, string environment)
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            // The runner is written into the build folder, so the child process's program sits
            // where the wrapper executables are looked up.
            string runner = Path.Combine(bin, "WordPdfArchiveTests.Runner.exe");
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll" }, runner);
            parameters.GenerateExecutable = true;
            // The runner loads the assembly named in a[0], finds type a[1] and public method a[2],
            // and calls it with no target and the arguments a[3] and a[4], the option and the
            // folder.
            CompilerResults compiled = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class Runner { static void Main(string[] a) { System.Reflection.Assembly.LoadFrom(a[0]).GetType(a[1]).GetMethod(a[2]).Invoke(null, new object[] { a[3], a[4] }); } }");
            Assert.Empty(compiled.Errors);
            // env applies the given variables to mono only. mono inherits this process's working
            // directory, not the build folder, and its output is not checked here; the caller's
            // asserts on the files judge the run.
            Run("env", environment + " mono \"" + runner + "\" \"" + Path.Combine(bin, "RenbeRel.Tests.dll") + "\" " + typeof(WordPdfArchiveTests).FullName + " Export " + option + " \"" + this.dir + "\"");
            // Export in the child wrote to dir/out, so the parent reads the same folder.
            return Path.Combine(this.dir, "out");
        }

        /// <summary>Makes the store in dir, opens it in Form1 and runs the Save Data job to dir/out with the option.</summary>
        public static string Export(string option, string dir)
        {
            string store = Path.Combine(dir, "Sample.pst");
            // Unicode-format store: an Inbox with two mails and a Contacts folder with one
            // contact. The first mail has a non-ASCII subject and body and an attachment name
            // containing a slash.
            using (PersonalStorage pst = PersonalStorage.Create(store, FileFormatVersion.Unicode))
            {
                FolderInfo inbox = pst.RootFolder.AddSubFolder("Inbox", "IPF.Note");
                inbox.AddMessage(Mail("Gr\u00fc\u00dfe", "Caf\u00e9: {tea}", new MapiAttachment("Q1/notes.txt", Encoding.ASCII.GetBytes("tea"))));
                inbox.AddMessage(Mail("Budget 2021", "The figures are attached.", new MapiAttachment("report.txt", Encoding.ASCII.GetBytes("1 2 3"))));
                MapiMessage contact = new MapiMessage();
                contact.MessageClass = "IPM.Contact";
                contact.Subject = "Dan Jones";
                pst.RootFolder.AddSubFolder("Contacts", "IPF.Contact").AddMessage(contact);
            }
            string dest = Path.Combine(dir, "out");
            Directory.CreateDirectory(dest);
            Directory.CreateDirectory(Path.Combine(dir, "temp"));
            string oldDirectory = Environment.CurrentDirectory;
            // The working directory moves to dir for the export and is restored in finally, even
            // if the export throws.
            Environment.CurrentDirectory = dir;
            try
            {
                // A fresh Form1 is built on each call, since this may run in a child process that
                // shares nothing with the test.
                using (Form1 main = new Form1())
                {
                    Call(main, "OpenSourceFiles", new object[] { new[] { store } });
                    using (SaveData pts = new SaveData())
                    {
                        pts.Owner = main;
                        pts.tempPath = Path.Combine(dir, "temp");
                        pts.treeView = (TreeView)Field(main, "treeView1").GetValue(main);
                        pts.SoftwareAs = ClsMBOXToPST.FullStatusText;
                        pts.FolderList = (List<clsFolderList>)Field(main, "FolderList").GetValue(main);
                        pts.pd = main.pd;
                        pts.sourceFileListData = main.sourceFileListData;
                        pts.Show();
                        BrightIdeasSoftware.FastObjectListView list = (BrightIdeasSoftware.FastObjectListView)Field(pts, "optionListView").GetValue(pts);
                        list.SelectedObject = list.Objects.Cast<ExportDataOption>().Single(o => o.ExportOption == option);
                        Call(pts, "optionListView_SelectedIndexChanged", list, EventArgs.Empty);
                        // as Bt_DestBrowseFolder_Click makes it: the chosen folder, '\', the export folder, '\'
                        Field(pts, "DestinationFolderPath").SetValue(pts, dir + "\\out\\");
                        using (Timer timer = new Timer())
                        {
                            // closes the done message, whose modal loop runs this timer
                            timer.Interval = 200;
                            // OpenForms is copied with ToList before any form is closed, since
                            // closing a form changes that collection.
                            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(f => f.Close());
                            timer.Start();
                            // LoadData runs on this thread, and the done message box blocks it
                            // until the timer closes the box.
                            pts.LoadData(pts, null);
                        }
                    }
                }
            }
            finally
            {
                Environment.CurrentDirectory = oldDirectory;
            }
            return dest;
        }

        private static MapiMessage Mail(string subject, string body, MapiAttachment attachment)
        {
            MapiMessage mail = new MapiMessage();
            mail.Subject = subject;
            mail.Body = body;
            mail.SenderName = "Carol";
            mail.SenderEmailAddress = "carol@fabrikam.example";
            // Every mail shares the delivery time 2021-03-04 10:00, the sender and the TO
            // recipient.
            mail.DeliveryTime = new DateTime(2021, 3, 4, 10, 0, 0);
            mail.Recipients.Add(new MapiRecipient("Alice", "alice@contoso.example", MapiRecipientType.MAPI_TO));
            if (attachment != null)
            {
                mail.Attachments.Add(attachment);
            }
            return mail;
        }

        private static List<string> Files(string folder)
        {
            // Same relative, '/'-separated, sorted listing as in SaveDataTests.
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToList();
        }

        private static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe can't
                // stall the child process.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        private static FieldInfo Field(object target, string name)
        {
            // Non-public instance fields are included, so private members of Form1 and SaveData
            // can be read and set.
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        private static void Call(object target, string name, params object[] args)
        {
            try
            {
                // Looks up instance methods only, public or not.
                target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the exception raised inside the invoked method instead of the
                // reflection wrapper, so the test reports the real failure.
                throw ex.InnerException;
            }
        }

        #endregion
    }
}
