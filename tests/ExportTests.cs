/*
 * Tests the two mailbox exports: the third toolbar button's form, and the fourth button's form,
 * which also takes a domain and a server version. The tests expect the server to keep each mailbox
 * as a folder tree under a temporary root. The constructor points RENSANIX_EWS_ROOT at that root,
 * and Mailbox makes a host/user folder with its password file. OpenSample loads the sample file
 * and checks the named folders. Export then drives the export form through Ui.WhileModal and
 * collects every message box, so each test only fills the form and checks the files and messages
 * that result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using Xunit;

namespace RensaNix.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Each test object gets its own fresh folder, so mailboxes written by one test do not show
        /// up in another.
        /// </summary>
        private readonly string root = Ui.TempFolder();

        public ExportTests()
        {
            // The variable is process-wide, so it holds only because test parallelization is
            // disabled in Ui.cs.
            Environment.SetEnvironmentVariable("RENSANIX_EWS_ROOT", this.root);
        }

        private string Mailbox(string host, string user)
        {
            // The asserts look for exported folders at root/host/user.
            string mailbox = Path.Combine(this.root, host, user);
            Directory.CreateDirectory(mailbox);
            // Tests that type "secret" connect, and the one that types "wrong" gets a 401, which
            // ties this file's text to the accepted password.
            File.WriteAllText(Path.Combine(mailbox, "password"), "secret\n");
            return mailbox;
        }

        /// <summary>
        /// Runs an export from the given toolbar button: the form is filled and Connect clicked;
        /// the form is closed once the export has completed, or else once the expected number of
        /// message boxes has shown. The message boxes' texts are kept.
        /// </summary>
        private static List<string> Export(RensaNix main, string button, Action<OSTExportToOffice365> fill, int failureMessages = -1)
        {
            List<string> messages = new List<string>();
            List<Func<Form, bool>> steps = new List<Func<Form, bool>>();
            // The Connect click is queued with BeginInvoke so that this timer tick returns before
            // the export opens its own modal boxes; a direct click would run them inside the tick.
            steps.Add(Ui.Form<OSTExportToOffice365>(export =>
            {
                fill(export);
                export.BeginInvoke(new MethodInvoker(() => Ui.Click(export, "btnConnect")));
                return true;
            }));
            // This one message-box step records each box only once, however many ticks see it.
            Func<Form, bool> messageBox = Ui.MessageBox(messages);
            // The step returns false for each message box, so it stays at the head of the queue
            // and keeps collecting boxes until the export form can be closed.
            steps.Add(form =>
            {
                if (messageBox(form))
                {
                    return false;
                }
                OSTExportToOffice365 export = form as OSTExportToOffice365;
                // With failureMessages at its default of -1, the run ends on the status text; with
                // a count such as 2, it ends once two boxes have been recorded, whatever the
                // status says.
                bool done = failureMessages < 0 ? Ui.Field<Label>(export, "lblStatus").Text == "Export Completed." : messages.Count == failureMessages;
                // The export form is closed only when it is the top window.
                if (export != null && done)
                {
                    export.Close();
                    return true;
                }
                return false;
            });
            // The button opens the export form modally, so the click returns only after the second
            // step has closed it.
            Ui.WhileModal(() => Ui.Field<ToolStripButton>(main, button).PerformClick(), steps.ToArray());
            return messages;
        }

        private static void Fill(OSTExportToOffice365 export, string user, string password)
        {
            Ui.Field<TextBox>(export, "useTxt").Text = user;
            Ui.Field<TextBox>(export, "passwordTxt").Text = password;
        }

        /// <summary>
        /// Each name is a path below "Root - Mailbox", split on '/' by Ui.Node, which fails the
        /// test when any part is missing.
        /// </summary>
        private static RensaNix OpenSample(params string[] checkedFolders)
        {
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, Ui.Sample, Ui.TempFolder());
            foreach (string folder in checkedFolders)
            {
                Ui.Node(main, "treeView1", "Root - Mailbox/" + folder).Checked = true;
            }
            return main;
        }

        /// <summary>
        /// Single makes the test fail when the folder holds no matching file or more than one.
        /// </summary>
        private static string Item(string folder, string pattern)
        {
            return File.ReadAllText(Directory.GetFiles(folder, pattern).Single());
        }

        [Fact]
        public void Office365ExportRecreatesTheCheckedFoldersWithTheirItems()
        {
            string mailbox = this.Mailbox("outlook.office365.com", "bob@example.com");
            // Sent Items is left unchecked, so the last assert expects no folder for it.
            RensaNix main = OpenSample("Inbox", "Inbox/Projects", "Calendar", "Contacts", "Tasks", "Notes");
            Export(main, "toolStripButton3", export => Fill(export, "bob@example.com", "secret"));
            // Each exported folder gets a .folderclass file that holds its class, here IPF.Note
            // for mail.
            Assert.Equal("IPF.Note", File.ReadAllText(Path.Combine(mailbox, "Inbox", ".folderclass")));
            // GetFiles does not recurse, so the 2 counts only the Inbox's own mails, not the one
            // in Projects.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(mailbox, "Inbox"), "*.eml").Length);
            Assert.Contains("Subject: Project plan", Item(Path.Combine(mailbox, "Inbox", "Projects"), "*.eml"));
            // Contacts, appointments, tasks and notes are written as text files of "Name: value"
            // lines, each file name starting with its item type.
            string contact = Item(Path.Combine(mailbox, "Contacts"), "Contact-*.txt");
            Assert.Contains("JobTitle: Engineer\n", contact);
            Assert.Contains("Surname: King\n", contact);
            // Addresses are written on one line as Kind=value; pairs.
            Assert.Contains("Home=Berlin, Germany;", contact);
            Assert.Contains("Location: Room 4\n", Item(Path.Combine(mailbox, "Calendar"), "Appointment-*.txt"));
            Assert.Contains("Subject: Send the invoices\n", Item(Path.Combine(mailbox, "Tasks"), "Task-*.txt"));
            // A note is written as an EmailMessage file whose ItemClass keeps IPM.StickyNote.
            Assert.Contains("ItemClass: IPM.StickyNote\n", Item(Path.Combine(mailbox, "Notes"), "EmailMessage-*.txt"));
            Assert.False(Directory.Exists(Path.Combine(mailbox, "Sent Items")));
            main.Close();
        }

        [Fact]
        public void ExchangeServerExportRequestsTheChosenVersion()
        {
            // The domain typed below also becomes the mailbox's host folder.
            string mailbox = this.Mailbox("mail.example.test", "bob");
            RensaNix main = OpenSample("Sent Items");
            Export(main, "toolStripButton4", export =>
            {
                Ui.Field<TextBox>(export, "domainTxt").Text = "mail.example.test";
                Ui.Field<ComboBox>(export, "comboBox1").SelectedItem = "Exchange2010";
                Fill(export, "bob", "secret");
            });
            Assert.Single(Directory.GetFiles(Path.Combine(mailbox, "Sent Items"), "*.eml"));
            // The form keeps its ExchangeService in a private static field that is still set after
            // the form closes; the test reads it here to check the requested version.
            ExchangeService service = (ExchangeService)typeof(OSTExportToOffice365).GetField("service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            Assert.Equal(ExchangeVersion.Exchange2010, service.RequestedServerVersion);
            main.Close();
        }

        [Fact]
        public void AWrongPasswordFailsToConnectAndExportsNothing()
        {
            string mailbox = this.Mailbox("outlook.office365.com", "bob@example.com");
            RensaNix main = OpenSample("Inbox");
            // Expecting 2 boxes makes Export close the form after the second box instead of
            // waiting for a completed status.
            List<string> messages = Export(main, "toolStripButton3", export => Fill(export, "bob@example.com", "wrong"), 2);
            Assert.Equal(2, messages.Count);
            Assert.Contains("(401) Unauthorized", messages[0]);
            Assert.StartsWith("Failed to connect", messages[1]);
            // No folder was created under the mailbox, so nothing was exported.
            Assert.Empty(Directory.GetDirectories(mailbox));
            main.Close();
        }

        [Fact]
        public void AMailboxThatCannotBeReadAtExportIsReported()
        {
            this.Mailbox("outlook.office365.com", "bob@example.com");
            // A copy is loaded so that it can be overwritten once the tree is built, which leaves
            // the checked folder pointing at a file that no longer reads as a mailbox.
            string file = Path.Combine(Ui.TempFolder(), "mailbox.ost");
            File.Copy(Ui.Sample, file);
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, file, Ui.TempFolder());
            Ui.Node(main, "treeView1", "Root - Mailbox/Inbox").Checked = true;
            File.WriteAllText(file, "not a mailbox");
            OSTExportToOffice365 form = null;
            // The form is captured in the fill step so its status label can still be read after it
            // closes.
            List<string> messages = Export(main, "toolStripButton3", export => { form = export; Fill(export, "bob@example.com", "secret"); }, 1);
            Assert.Single(messages);
            Assert.Equal("Export Failed.", Ui.Field<Label>(form, "lblStatus").Text);
            main.Close();
        }

        [Fact]
        public void ItemsTheServerRejectsAreReported()
        {
            this.Mailbox("outlook.office365.com", "bob@example.com");
            // The service and the form are set up by hand, without the dialog, so that
            // CreateMessage can be called on its own.
            ExchangeService service = new ExchangeService();
            service.Credentials = new WebCredentials("bob@example.com", "secret");
            service.Url = new Uri("https://outlook.office365.com/EWS/Exchange.asmx");
            typeof(OSTExportToOffice365).GetField("service", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, service);
            OSTExportToOffice365 export = new OSTExportToOffice365();
            // The form is never shown, so its temp path and destination are set here directly.
            export.tempPath = Ui.TempFolder();
            Folder inbox = Folder.Bind(service, WellKnownFolderName.Inbox);
            // The destination is the private instance field destination1, bound to the server's
            // Inbox.
            typeof(OSTExportToOffice365).GetField("destination1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(export, inbox);
            // The folder is deleted on the server before the items reach it.
            Directory.Delete(inbox.Id.UniqueId, true);
            List<string> messages = new List<string>();
            using (PersonalStorage sample = PersonalStorage.FromFile(Ui.Sample))
            {
                // Mail, calendar, contacts, tasks and notes.
                foreach (string id in new[] { "0002", "0005", "0006", "0007", "0008" })
                {
                    // The first item of each folder is extracted and passed with its message
                    // class, so each of the five item kinds is tried once.
                    MapiMessage message = sample.ExtractMessage(sample.GetFolderById(id).GetContents()[0]);
                    // Each call must show one box, which the step records and closes; WhileModal
                    // fails the test if no box shows.
                    Ui.WhileModal(() => Ui.Call(export, "CreateMessage", message.MessageClass, message), Ui.MessageBox(messages));
                }
            }
            // Every item kind reports the same server error text, once for each item.
            Assert.Equal(Enumerable.Repeat("The specified folder could not be found in the store.", 5), messages);
        }

        [Fact]
        public void AnEmptyUserNameOrDomainGivesItsMessage()
        {
            RensaNix main = OpenSample("Inbox");
            // An empty user name gives its message; the count of 1 makes Export close the form
            // after that single box.
            List<string> messages = Export(main, "toolStripButton3", export => Fill(export, "", "secret"), 1);
            Assert.Equal(new[] { "Please enter a valid user name." }, messages);
            // The domain field is left empty on the fourth button's form, and its message comes
            // even though a user name is given.
            messages = Export(main, "toolStripButton4", export => Fill(export, "bob", "secret"), 1);
            Assert.Equal(new[] { "Please Provide valid Domain" }, messages);
            main.Close();
        }

        [Fact]
        public void TheFreeEditionStopsAFolderAfterThirtyOneItems()
        {
            string mailbox = this.Mailbox("outlook.office365.com", "bob@example.com");
            RensaNix main = Ui.StartMainWindow();
            // The folder holds 40 items, and the free edition that the main window starts in
            // exports only 31 of them.
            Ui.Open(main, Ui.LargeMailbox(Ui.TempFolder(), 40), Ui.TempFolder());
            Ui.Node(main, "treeView1", "Root - Mailbox/Bulk").Checked = true;
            Export(main, "toolStripButton3", export => Fill(export, "bob@example.com", "secret"));
            Assert.Equal(31, Directory.GetFiles(Path.Combine(mailbox, "Bulk"), "*.eml").Length);
            main.Close();
        }
    }
}
