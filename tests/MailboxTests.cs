/*
 * Loads mailbox files through the load dialog and checks what the main window shows. That covers
 * the full folder tree, the mail-only tree, one tree for each other folder kind, and the message
 * list with its headers and attachment. It also covers how checking a folder spreads to its
 * sub-folders, and the messages for a missing or unreadable file. Ui.Open and Ui.WhileModal answer
 * the dialogs, and private controls are read by name through Ui.Field.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Paravit;
using Xunit;

namespace RensaNix.Tests
{
    public class MailboxTests
    {
        [Fact]
        public void OpeningTheSampleFillsTheWholeTreeAndTheKindTrees()
        {
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, Ui.Sample, Ui.TempFolder());
            TreeNode root = Ui.Node(main, "treeView1", "Root - Mailbox");
            // Only the direct children are compared; Projects sits one level down, under Inbox.
            Assert.Equal(new[] { "Inbox", "Sent Items", "Calendar", "Contacts", "Tasks", "Notes", "Journal" }, Texts(root.Nodes));
            // Ui.Node asserts that each path part exists, so this line alone checks the
            // sub-folder.
            Ui.Node(main, "treeView1", "Root - Mailbox/Inbox/Projects");
            // treeView2 holds only the mail folders, with Projects still below Inbox.
            Assert.Equal(new[] { "Inbox", "Sent Items" }, Texts(Ui.Field<TreeView>(main, "treeView2").Nodes));
            Ui.Node(main, "treeView2", "Inbox/Projects");
            string[] kinds = { "treeView3", "treeView4", "treeView5", "treeView6", "treeView7" };
            string[] names = { "Calendar", "Contacts", "Tasks", "Notes", "Journal" };
            // treeView3 to treeView7 pair by index with the names above, and each holds just its
            // one folder.
            for (int i = 0; i < kinds.Length; i++)
            {
                Assert.Equal(new[] { names[i] }, Texts(Ui.Field<TreeView>(main, kinds[i]).Nodes));
            }
            // Loading the sample is expected to leave 17 entries in folderList.
            Assert.Equal(9 + 8, Ui.Field<List<clsFolderList>>(main, "folderList").Count);
            main.Close();
        }

        [Fact]
        public void SelectingAFolderAndAnItemShowsItsHeadersAndWritesItsAttachment()
        {
            RensaNix main = Ui.StartMainWindow();
            string temp = Ui.TempFolder();
            Ui.Open(main, Ui.Sample, temp);
            // Setting SelectedNode fills the message list with the Inbox's items.
            Ui.Field<TreeView>(main, "treeView1").SelectedNode = Ui.Node(main, "treeView1", "Root - Mailbox/Inbox");
            FastObjectListView list = Ui.Field<FastObjectListView>(main, "messageListView");
            Assert.Equal(2, list.Items.Count);
            // Sub-item 3 holds the sender and sub-item 4 the subject.
            Assert.Equal("Alice Martin", list.Items[0].SubItems[3].Text);
            Assert.Equal("Quarterly report", list.Items[0].SubItems[4].Text);
            // The first mail, which carries report.txt, uses image 2; the second uses no image
            // (-1).
            Assert.Equal(2, list.Items[0].ImageIndex);
            Assert.Equal(-1, list.Items[1].ImageIndex);
            list.Items[0].Selected = true;
            // DoEvents lets the selection handler run before the preview fields are read.
            Application.DoEvents();
            Assert.Equal("Alice Martin", Ui.Field<TextBox>(main, "headerTextBox1").Text);
            Assert.Contains("bob@example.com", Ui.Field<TextBox>(main, "headerTextBox2").Text);
            Assert.Contains("carol@example.com", Ui.Field<TextBox>(main, "headerTextBox3").Text);
            Assert.Equal("Quarterly report", Ui.Field<TextBox>(main, "headerTextBox4").Text);
            Assert.Equal("report.txt", Ui.Field<ListView>(main, "attachmentsListView").Items[0].Text);
            // The attachment is written to the temp folder that was handed to the load dialog.
            Assert.Equal("Revenue: 12000\nCosts: 8000\n", File.ReadAllText(Path.Combine(temp, "report.txt")));

            // Another band makes its tree the current one and clears the list and the preview.
            ((Guifreaks.NavigationBar.NaviBand)Ui.Field<Control>(main, "naviBand4")).PerformClick();
            Assert.Same(Ui.Field<TreeView>(main, "treeView4"), Ui.Field<TreeView>(main, "currentTreeView"));
            Assert.Empty(list.Items);
            Assert.Equal("", Ui.Field<TextBox>(main, "headerTextBox4").Text);
            main.Close();
        }

        [Fact]
        public void CheckingAFolderChecksItsSubFolders()
        {
            RensaNix main = Ui.StartMainWindow();
            Ui.Open(main, Ui.Sample, Ui.TempFolder());
            TreeNode inbox = Ui.Node(main, "treeView1", "Root - Mailbox/Inbox");
            inbox.Checked = true;
            // The handler is called directly with ByMouse, the action that a user's click carries.
            Ui.Call(main, "treeView1_AfterCheck", main, new TreeViewEventArgs(inbox, TreeViewAction.ByMouse));
            Assert.True(inbox.Nodes[0].Checked);
            inbox.Checked = false;
            Ui.Call(main, "treeView1_AfterCheck", main, new TreeViewEventArgs(inbox, TreeViewAction.ByMouse));
            // Unchecking the parent clears the sub-folder again.
            Assert.False(inbox.Nodes[0].Checked);
            main.Close();
        }

        [Fact]
        public void ConfirmingWithNoFileShowsTheOstMessageAndStaysCancelled()
        {
            RensaNix main = Ui.StartMainWindow();
            List<string> messages = new List<string>();
            BrowseLoadDialog shown = null;
            Ui.WhileModal(() => Ui.Field<ToolStripButton>(main, "toolStripButton1").PerformClick(),
                Ui.Form<BrowseLoadDialog>(dialog =>
                {
                    shown = dialog;
                    // The dialog is confirmed with no path set, which gives the message box that
                    // the next step handles; the dialog then stays open for the cancel step.
                    dialog.BeginInvoke(new MethodInvoker(() => Ui.Click(dialog, "advanceRecoveryButton")));
                    return true;
                }),
                Ui.MessageBox(messages),
                Ui.Form<BrowseLoadDialog>(dialog =>
                {
                    Ui.Click(dialog, "cancelButton");
                    return true;
                }));
            Assert.Equal(new[] { "Please Select a .ost file." }, messages);
            // Cancelling leaves CancelProcess set, and no mailbox is loaded.
            Assert.True(shown.CancelProcess);
            Assert.Empty(Ui.Field<TreeView>(main, "treeView1").Nodes);
            main.Close();
        }

        [Fact]
        public void AnUnreadableFileGivesAMessageAndLoadsNothing()
        {
            RensaNix main = Ui.StartMainWindow();
            string file = Path.Combine(Ui.TempFolder(), "broken.ost");
            File.WriteAllText(file, "not a mailbox");
            List<string> messages = new List<string>();
            // The message-box step runs after the dialog step, inside Open's modal loop.
            Ui.Open(main, file, Ui.TempFolder(), Ui.MessageBox(messages));
            Assert.Single(messages);
            Assert.Empty(Ui.Field<TreeView>(main, "treeView1").Nodes);
            Assert.Empty(Ui.Field<List<clsFolderList>>(main, "folderList"));
            main.Close();
        }

        /// <summary>
        /// Copies the node texts in order so that whole lists can be compared.
        /// </summary>
        private static string[] Texts(TreeNodeCollection nodes)
        {
            List<string> texts = new List<string>();
            foreach (TreeNode node in nodes)
            {
                texts.Add(node.Text);
            }
            return texts.ToArray();
        }
    }
}
