/*
 * Tests saving checked folders through the second toolbar button: a folder-browser step picks the
 * destination, and the message box that follows is recorded. The tests then check the saved .eml
 * files and the lines of SavingLog.txt. They also cover the free edition's 31-message limit and
 * the messages shown when there is nothing to save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace RensaNix.Tests
{
    public class SaveTests
    {
        /// <summary>Picks the folder in the folder browser (Mono's dialog) and confirms.</summary>
        private static Func<Form, bool> PickFolder(string path)
        {
            return form =>
            {
                // Mono shows the folder browser as a plain Form whose private owner field points
                // back to the FolderBrowserDialog; for any other window the step returns false and
                // waits.
                object owner = form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(form);
                FolderBrowserDialog dialog = owner as FolderBrowserDialog;
                if (dialog == null)
                {
                    return false;
                }
                dialog.SelectedPath = path;
                // Setting DialogResult ends the modal loop, as the OK button would.
                form.DialogResult = DialogResult.OK;
                return true;
            };
        }

        private static List<string> Save(RensaNix main, params Func<Form, bool>[] steps)
        {
            List<string> messages = new List<string>();
            // The message-box step goes last so that it catches the box shown after the save; it
            // records only that first box.
            List<Func<Form, bool>> all = new List<Func<Form, bool>>(steps);
            all.Add(Ui.MessageBox(messages));
            Ui.WhileModal(() => Ui.Field<ToolStripButton>(main, "toolStripButton2").PerformClick(), all.ToArray());
            return messages;
        }

        [Fact]
        public void SavingTwoCheckedFoldersWritesTheirMessagesAndTheLog()
        {
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, Ui.Sample, Ui.TempFolder());
            Ui.Node(main, "treeView1", "Root - Mailbox/Inbox").Checked = true;
            Ui.Node(main, "treeView1", "Root - Mailbox/Calendar").Checked = true;
            string destination = Ui.TempFolder();
            Assert.Equal(new[] { "Saving Completed." }, Save(main, PickFolder(destination)));
            Assert.Equal(2, Directory.GetFiles(Path.Combine(destination, "Inbox"), "*.eml").Length);
            // Only checked folders are saved: Projects was not checked, so no sub-folder is
            // written.
            Assert.False(Directory.Exists(Path.Combine(destination, "Inbox", "Projects")));
            // Files are numbered from 1 within each folder, and the first mail's text names its
            // attachment.
            string mail = File.ReadAllText(Path.Combine(destination, "Inbox", "1.eml"));
            Assert.Contains("Subject: Quarterly report", mail);
            Assert.Contains("report.txt", mail);
            Assert.Contains("Subject: Team meeting", File.ReadAllText(Path.Combine(destination, "Calendar", "1.eml")));
            // SavingLog.txt gets one line per folder, in the form "file : folder : saved of total
            // messages saved".
            Assert.Equal(new[]
            {
                "sample.ost : Inbox : 2 of 2 messages saved",
                "sample.ost : Calendar : 1 of 1 messages saved"
            }, File.ReadAllLines(Path.Combine(destination, "SavingLog.txt")));
            main.Close();
        }

        [Fact]
        public void TheFreeEditionStopsAFolderAfterThirtyOneMessages()
        {
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, Ui.LargeMailbox(Ui.TempFolder(), 40), Ui.TempFolder());
            Ui.Node(main, "treeView1", "Root - Mailbox/Bulk").Checked = true;
            string destination = Ui.TempFolder();
            Save(main, PickFolder(destination));
            Assert.Equal(31, Directory.GetFiles(Path.Combine(destination, "Bulk"), "*.eml").Length);
            // The log shows 31 saved out of the 40 messages in the folder.
            Assert.Equal(new[] { "large.ost : Bulk : 31 of 40 messages saved" }, File.ReadAllLines(Path.Combine(destination, "SavingLog.txt")));
            main.Close();
        }

        [Fact]
        public void SavingWithNoMailboxOrNothingCheckedOnlyShowsAMessage()
        {
            RensaNix main = Ui.StartMainWindow();
            // No folder-browser step is given, so a browser showing up would stall the queue and
            // fail the test at its deadline.
            Assert.Equal(new[] { "Please load an OST file first." }, Save(main));
            Ui.Open(main, Ui.Sample, Ui.TempFolder());
            Assert.Equal(new[] { "Please select at least one folder." }, Save(main));
            main.Close();
        }
    }
}
