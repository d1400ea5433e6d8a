/*
 * Runs the main window of a mailbox browser. OpenMailbox opens a storage file chosen in a load
 * dialog and fills seven trees with its folders: treeView1 with the whole hierarchy, and the other
 * six with the folders of one kind each. Every tree node is paired with its folder in folderList,
 * and that pairing is how selection, saving and export find folders again. Selecting a node
 * extracts that folder's messages into the list, and selecting a message fills the header boxes,
 * the browser pane and the attachment list. Saving and export work only on the tree of the active
 * navigation band, held in currentTreeView. The licence read at load time sets SoftwareAs, and the
 * FREE edition saves at most 31 messages per folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using AboutDialogs;
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;

namespace RensaNix
{
    /// <summary>
    /// The main window: opens a mailbox, browses its folders and items, and saves or exports the
    /// checked folders of the tree in the active band.
    /// </summary>
    public partial class RensaNix : Form
    {
        /// <summary>
        /// These are the Win32 message and hit-test codes that titlePanel_MouseDown sends, so that
        /// a press on the panel counts as a press on the window caption.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Controls built by InitializeComponent. treeView1 shows the whole mailbox, and treeView2
        /// to treeView7 each show one kind of folder as KindTreeView sorts them.
        /// naviBar_ActiveBandChanging expects each tree to be the first control of its band's
        /// client area.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem fileMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem helpMenuItem4;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripButton4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripButton5;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton toolStripButton6;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel statusLabel;
        private System.Windows.Forms.SplitContainer mainSplitContainer;
        private Guifreaks.NavigationBar.NaviBar naviBar;
        private Guifreaks.NavigationBar.NaviBand naviBand1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.ImageList folderImageList;
        private Guifreaks.NavigationBar.NaviBand naviBand2;
        private System.Windows.Forms.TreeView treeView2;
        private Guifreaks.NavigationBar.NaviBand naviBand3;
        private System.Windows.Forms.TreeView treeView3;
        private Guifreaks.NavigationBar.NaviBand naviBand4;
        private System.Windows.Forms.TreeView treeView4;
        private Guifreaks.NavigationBar.NaviBand naviBand5;
        private System.Windows.Forms.TreeView treeView5;
        private Guifreaks.NavigationBar.NaviBand naviBand6;
        private System.Windows.Forms.TreeView treeView6;
        private Guifreaks.NavigationBar.NaviBand naviBand7;
        private System.Windows.Forms.TreeView treeView7;
        private System.Windows.Forms.SplitContainer messageSplitContainer;
        private Paravit.FastObjectListView messageListView;
        private Paravit.OLVColumn olvColumn1;
        private Paravit.OLVColumn olvColumn2;
        private Paravit.OLVColumn olvColumn3;
        private Paravit.OLVColumn olvColumn4;
        private Paravit.OLVColumn olvColumn5;
        private Paravit.OLVColumn olvColumn6;
        private System.Windows.Forms.ImageList messageImageList;
        private System.Windows.Forms.Label attachmentsLabel;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.ListView attachmentsListView;
        private System.Windows.Forms.Panel separatorPanel;
        private System.Windows.Forms.TextBox headerTextBox5;
        private System.Windows.Forms.TextBox headerTextBox4;
        private System.Windows.Forms.TextBox headerTextBox3;
        private System.Windows.Forms.TextBox headerTextBox2;
        private System.Windows.Forms.TextBox headerTextBox1;
        private System.Windows.Forms.Label headerLabel5;
        private System.Windows.Forms.Label headerLabel4;
        private System.Windows.Forms.Label headerLabel3;
        private System.Windows.Forms.Label headerLabel2;
        private System.Windows.Forms.Label headerLabel1;
        private System.Windows.Forms.PictureBox logoPictureBox;
        private System.Windows.Forms.Panel titlePanel;
        private System.Windows.Forms.Button titleButton1;
        private System.Windows.Forms.Button titleButton2;
        private System.Windows.Forms.PictureBox titleIconPictureBox;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button titleButton3;
        private System.Windows.Forms.Panel leftBorderPanel;
        private System.Windows.Forms.Panel rightBorderPanel;
        private System.Windows.Forms.Panel topBorderPanel;
        private System.Windows.Forms.Panel bottomBorderPanel;
        private System.Windows.Forms.Panel contentPanel;
        private System.Windows.Forms.Button actionButton;

        /// <summary>
        /// Passed to every dialog this window opens, and used as the caption of its message boxes.
        /// </summary>
        private Product product;
        /// <summary>
        /// Null when no offline licence was found, and SoftwareAs is then FREE.
        /// </summary>
        private Lisense license;
        /// <summary>
        /// The open mailbox, null until the first successful OpenMailbox. A later open disposes the
        /// previous mailbox only after the new file has opened.
        /// </summary>
        private PersonalStorage storage;
        private string ostFilePath;
        /// <summary>
        /// The folder given by the load dialog. Attachments of the selected message are written
        /// here, and export receives it too.
        /// </summary>
        private string tempPath;
        /// <summary>
        /// The tree of the active band; saving and export take their folders only from this tree.
        /// </summary>
        private TreeView currentTreeView;
        /// <summary>
        /// Holds one entry per node added to any tree, so each folder below the root has two
        /// entries: one in treeView1 and one in its kind's tree. Lookups compare node references,
        /// so folders with the same name stay apart.
        /// </summary>
        private readonly List<clsFolderList> folderList = new List<clsFolderList>();
        /// <summary>
        /// Records of the files written for the message now in the preview; emptied together with
        /// the preview.
        /// </summary>
        private readonly List<AttachmentList> attachmentList = new List<AttachmentList>();

        /// <summary>
        /// Win32 calls used to drag the borderless window by its title panel.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// SoftwareAs starts as FREE, and RensaNix_Load raises it to FULL only when an offline
        /// licence loads.
        /// </summary>
        public RensaNix(Product product)
        {
            this.product = product;
            this.SoftwareAs = "FREE";
            this.InitializeComponent();
            // The first band's tree stays current until the navigation bar reports a band change.
            this.currentTreeView = this.treeView1;
            // The list rows are the MapiMessage objects set by ShowFolderItems, so each getter
            // casts its row. Image 2 marks a message with attachments, and -1 shows no image.
            this.olvColumn2.ImageGetter = delegate (object row) { return ((MapiMessage)row).Attachments.Count > 0 ? 2 : -1; };
            this.olvColumn4.AspectGetter = delegate (object row) { return ((MapiMessage)row).SenderName; };
            this.olvColumn5.AspectGetter = delegate (object row) { return ((MapiMessage)row).Subject; };
            this.olvColumn6.AspectGetter = delegate (object row) { return ((MapiMessage)row).DeliveryTime; };
        }

        public Lisense CurrentLicense
        {
            get { return this.license; }
        }

        public string SoftwareAs { get; private set; }

        /// <summary>
        /// Without a valid offline licence the program runs as the FREE edition.
        /// </summary>
        private void RensaNix_Load(object sender, EventArgs e)
        {
            // The using block disposes the activation form as soon as the key has been read; the
            // form is not shown here.
            using (ActivateSoftware activate = new ActivateSoftware())
            {
                this.license = activate.LoadOfflineKey();
            }
            this.SoftwareAs = this.license == null ? "FREE" : "FULL";
        }

        /// <summary>
        /// Fixed order: index 0 is the whole-mailbox tree, and indexes 1 to 6 are the kind trees.
        /// </summary>
        private TreeView[] TreeViews()
        {
            return new TreeView[] { this.treeView1, this.treeView2, this.treeView3, this.treeView4, this.treeView5, this.treeView6, this.treeView7 };
        }

        /// <summary>
        /// Folds the container class as OSTExportToOffice365.IterateFolders does and gives the tree
        /// of that kind: mail, calendar, contacts, tasks, notes, journal.
        /// </summary>
        private TreeView KindTreeView(string containerClass)
        {
            // Matches are exact and case-sensitive, so "IPF.Appointment.Birthday" or an empty
            // class falls to the default, treeView2.
            switch (containerClass)
            {
                case "IPF.Appointment":
                case "IPF.Schedule":
                    return this.treeView3;
                case "IPF.Contact":
                case "IPF.Contacts":
                    return this.treeView4;
                case "IPF.Task":
                case "IPF.Tasks":
                    return this.treeView5;
                case "Notes":
                case "IPF.StickyNote":
                    return this.treeView6;
                case "IPF.Journal":
                case "IPF.Activity":
                    return this.treeView7;
                default:
                    return this.treeView2;
            }
        }

        private void OpenMailbox()
        {
            BrowseLoadDialog dialog = new BrowseLoadDialog();
            dialog.CurrentProduct = this.product;
            dialog.FileRecoveryType = "OST";
            dialog.ShowDialog(this);
            if (dialog.CancelProcess)
            {
                return;
            }
            PersonalStorage opened;
            // The new file is opened first, so a file that fails to open leaves the mailbox
            // already on show, with its storage and trees untouched.
            try
            {
                opened = PersonalStorage.FromFile(dialog.OSTFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.product.pd_title);
                return;
            }
            // Only now is the old storage released. Its folder entries and tree nodes are dropped
            // next, because they point into it.
            if (this.storage != null)
            {
                this.storage.Dispose();
            }
            this.storage = opened;
            this.ostFilePath = dialog.OSTFilePath;
            this.tempPath = dialog.EDBTempPath;
            this.folderList.Clear();
            foreach (TreeView tree in this.TreeViews())
            {
                tree.Nodes.Clear();
            }
            this.messageListView.SetObjects(null);
            this.ClearPreview();
            // The root node goes only into treeView1. Its sub-folders are added beneath it there,
            // and LoadFolder also places them in the kind trees.
            TreeNode rootNode = this.AddFolderNode(this.treeView1.Nodes, opened.RootFolder);
            List<FolderInfo> folders = opened.RootFolder.GetSubFolders();
            this.progressBar.Value = 0;
            // The bar counts top-level folders, and each step follows one whole sub-tree. For
            // example, a mailbox with 3 top-level folders advances in 3 steps, however deep those
            // folders go.
            this.progressBar.Maximum = folders.Count;
            foreach (FolderInfo folder in folders)
            {
                this.statusLabel.Text = "Loading Folder " + folder.DisplayName + "...";
                // Loading runs on the UI thread, so the status strip is repainted by hand to show
                // the text before the folder loads.
                this.statusStrip.Refresh();
                this.LoadFolder(folder, rootNode, null);
                this.progressBar.Value++;
            }
            rootNode.Expand();
            this.statusLabel.Text = "Loading Completed.";
        }

        /// <summary>
        /// Adds the folder under its parent in the whole tree, and in its kind's tree under the
        /// nearest parent of the same kind.
        /// </summary>
        private void LoadFolder(FolderInfo folder, TreeNode parentNode, TreeNode kindParentNode)
        {
            // The whole-hierarchy node comes first, and this folder's children recurse under it.
            TreeNode node = this.AddFolderNode(parentNode.Nodes, folder);
            TreeView kindTree = this.KindTreeView(folder.ContainerClass);
            // Only the direct parent is checked. A folder nests in its kind tree when its parent's
            // kind node lies in that same tree; otherwise it starts at that tree's top. For
            // example, Calendar under Inbox lands at the top of treeView3, and a calendar folder
            // below Calendar nests under it. A mail folder below that Calendar goes to the top of
            // treeView2, not under Inbox.
            TreeNode kindNode = this.AddFolderNode(kindParentNode != null && kindParentNode.TreeView == kindTree ? kindParentNode.Nodes : kindTree.Nodes, folder);
            foreach (FolderInfo subFolder in folder.GetSubFolders())
            {
                // Each sub-folder gets this folder's two nodes as its parents, so the recursion
                // depth follows the folder depth.
                this.LoadFolder(subFolder, node, kindNode);
            }
        }

        /// <summary>
        /// The node shows the display name. The pairing stored in folderList is the only route from
        /// a node back to its folder.
        /// </summary>
        private TreeNode AddFolderNode(TreeNodeCollection nodes, FolderInfo folder)
        {
            TreeNode node = nodes.Add(folder.DisplayName);
            clsFolderList entry = new clsFolderList();
            entry.TreeNode = node;
            entry.folderInfo = folder;
            this.folderList.Add(entry);
            return node;
        }

        private void ShowFolderItems(TreeNode node)
        {
            // Looks up by node reference; a node with no entry gives an empty list rather than an
            // error.
            clsFolderList entry = this.folderList.Find(f => f.TreeNode == node);
            List<MapiMessage> messages = new List<MapiMessage>();
            if (entry != null)
            {
                // Every message of the folder is extracted now, before the list is shown, so the
                // time taken grows with the folder's message count.
                foreach (MessageInfo messageInfo in entry.folderInfo.GetContents())
                {
                    messages.Add(this.storage.ExtractMessage(messageInfo));
                }
            }
            // The preview is cleared because any earlier selection belongs to another folder.
            this.ClearPreview();
            this.messageListView.SetObjects(messages);
        }

        /// <summary>
        /// Resets every preview pane. Only the attachment records are dropped; files already
        /// written under tempPath stay on disk.
        /// </summary>
        private void ClearPreview()
        {
            this.headerTextBox1.Text = "";
            this.headerTextBox2.Text = "";
            this.headerTextBox3.Text = "";
            this.headerTextBox4.Text = "";
            this.headerTextBox5.Text = "";
            this.webBrowser.DocumentText = "";
            this.attachmentsListView.Items.Clear();
            this.attachmentList.Clear();
        }

        private void messageListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The as-cast gives null when no message is selected, and the preview then stays
            // empty.
            MapiMessage message = this.messageListView.SelectedObject as MapiMessage;
            this.ClearPreview();
            if (message == null)
            {
                return;
            }
            this.headerTextBox1.Text = message.SenderName;
            this.headerTextBox2.Text = message.DisplayTo;
            this.headerTextBox3.Text = message.DisplayCc;
            this.headerTextBox4.Text = message.Subject;
            this.headerTextBox5.Text = message.DeliveryTime.ToString();
            // An HTML body is shown as it is. A plain body is HTML-encoded inside pre, so markup
            // characters show literally and line breaks stay; for example, "a < b" becomes "a &lt;
            // b".
            this.webBrowser.DocumentText = string.IsNullOrEmpty(message.BodyHtml) ? "<pre>" + WebUtility.HtmlEncode(message.Body) + "</pre>" : message.BodyHtml;
            foreach (MapiAttachment attachment in message.Attachments)
            {
                AttachmentList file = new AttachmentList();
                file.fileName = attachment.FileName;
                // Files are written on every selection and named after the attachment itself. A
                // later attachment with the same name overwrites the earlier file, while both list
                // entries point to that one path.
                file.filepath = Path.Combine(this.tempPath, attachment.FileName);
                File.WriteAllBytes(file.filepath, attachment.BinaryData);
                this.attachmentList.Add(file);
                this.attachmentsListView.Items.Add(file.fileName);
            }
        }

        /// <summary>
        /// On a band change, the new band's first client control is taken as its tree. The list and
        /// preview are emptied because they show a folder of the old tree.
        /// </summary>
        private void naviBar_ActiveBandChanging(object sender, Guifreaks.NavigationBar.NaviBandEventArgs e)
        {
            this.currentTreeView = (TreeView)e.NewActiveBand.ClientArea.Controls[0];
            this.messageListView.SetObjects(null);
            this.ClearPreview();
        }

        /// <summary>
        /// Copies the node's check state down its whole sub-tree, in this tree only. The nodes of
        /// the same folders in the other trees keep their own states.
        /// </summary>
        private void CheckSubFolders(TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                // Setting Checked raises AfterCheck again with Action Unknown, which
                // FolderAfterCheck ignores. The recursion on the next line reaches the deeper
                // levels instead.
                child.Checked = node.Checked;
                this.CheckSubFolders(child);
            }
        }

        /// <summary>
        /// A user's check or uncheck goes down to the sub-folders; the changes made here come back
        /// with TreeViewAction.Unknown and stop.
        /// </summary>
        private void FolderAfterCheck(TreeViewEventArgs e)
        {
            if (e.Action != TreeViewAction.Unknown)
            {
                this.CheckSubFolders(e.Node);
            }
        }

        /// <summary>
        /// Guard shared by saving and export; storage stays null until a mailbox opens.
        /// </summary>
        private bool MailboxLoaded()
        {
            if (this.storage == null)
            {
                MessageBox.Show("Please load an OST file first.", this.product.pd_title);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Saves every checked folder of the current tree as .eml files under a chosen folder and
        /// writes the save log beside them.
        /// </summary>
        private void SaveCheckedFolders()
        {
            if (!this.MailboxLoaded())
            {
                return;
            }
            // Checks in other trees are ignored. A parent and a child that are both checked are
            // saved once each, the child into its own directory inside the parent's.
            List<clsFolderList> checkedFolders = this.folderList.FindAll(f => f.TreeNode.Checked && f.TreeNode.TreeView == this.currentTreeView);
            if (checkedFolders.Count == 0)
            {
                MessageBox.Show("Please select at least one folder.", this.product.pd_title);
                return;
            }
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            if (folderBrowserDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            List<string> log = new List<string>();
            foreach (clsFolderList fl in checkedFolders)
            {
                // For example, "Root - Mailbox\Inbox\Work" becomes "Inbox\Work", which the split
                // and Path.Combine turn into SelectedPath/Inbox/Work with the platform's
                // separator. A checked root gives "Root - Mailbox" with no trailing backslash, so
                // nothing is stripped and it saves under a directory of that name.
                string path = fl.folderInfo.RetrieveFullPath().Replace(@"Root - Mailbox\", "");
                string folderPath = Path.Combine(folderBrowserDialog.SelectedPath, Path.Combine(path.Split('\\')));
                // CreateDirectory also makes any missing parents and does nothing when the
                // directory exists. Files from an earlier run with the same numbers are
                // overwritten.
                Directory.CreateDirectory(folderPath);
                List<MessageInfo> contents = fl.folderInfo.GetContents();
                savingLogProgress progress = new savingLogProgress();
                progress.mailbox_name = Path.GetFileName(this.ostFilePath);
                progress.folder_path = path;
                progress.loaded_message_count = contents.Count;
                this.progressBar.Value = 0;
                // The bar counts the messages of this folder and restarts for each folder.
                this.progressBar.Maximum = contents.Count + 1;
                int i = 0;
                foreach (MessageInfo messageInfo in contents)
                {
                    // The FREE edition stops a folder where the export stops it.
                    if (this.SoftwareAs == "FREE" && i > 30)
                    {
                        // i counts saved messages and is tested before each save, so the break
                        // comes at i = 31 and FREE saves 31 messages. For example, a folder of 100
                        // logs "31 of 100".
                        break;
                    }
                    MapiMessage message = this.storage.ExtractMessage(messageInfo);
                    // Files are numbered in folder order from 1.eml, so their names carry no
                    // subject and stay unique within the folder.
                    message.Save(Path.Combine(folderPath, (i + 1) + ".eml"), Aspose.Email.SaveOptions.DefaultEml);
                    i++;
                    this.progressBar.Value = i;
                    this.statusLabel.Text = "Saving Message : " + i + " of " + contents.Count + " : " + message.Subject + "...";
                    this.statusStrip.Refresh();
                }
                // i holds the number actually saved, which the log line sets against the folder's
                // full count.
                progress.saved_message_count = i;
                log.Add(progress.mailbox_name + " : " + progress.folder_path + " : " + progress.saved_message_count + " of " + progress.loaded_message_count + " messages saved");
            }
            // One log covers the whole run; it is written to the chosen folder and replaces any
            // earlier SavingLog.txt there.
            File.WriteAllLines(Path.Combine(folderBrowserDialog.SelectedPath, "SavingLog.txt"), log);
            this.progressBar.Value = 0;
            this.statusLabel.Text = "Saving Completed.";
            MessageBox.Show("Saving Completed.", this.product.pd_title);
        }

        private void ExportCheckedFolders(string server)
        {
            if (!this.MailboxLoaded())
            {
                return;
            }
            OSTExportToOffice365 export = new OSTExportToOffice365();
            export.ProductInfo = this.product;
            // The value is "LIVE" or "ONPREMISE", from toolbar buttons 3 and 4.
            export.SERVER = server;
            export.SourceOSTPath = this.ostFilePath;
            // Unlike saving, every entry of the current tree is passed, checked or not, together
            // with the tree itself and the edition. Nothing here requires a checked folder.
            export.FolderList = this.folderList.FindAll(f => f.TreeNode.TreeView == this.currentTreeView);
            export.treeView = this.currentTreeView;
            export.tempPath = this.tempPath;
            export.SoftwareAs = this.SoftwareAs;
            export.ShowDialog(this);
        }

        /// <summary>
        /// The current licence goes in, but this.license and SoftwareAs are set only in
        /// RensaNix_Load and are not read back after the dialog closes.
        /// </summary>
        private void ShowActivate()
        {
            ActivateSoftware activate = new ActivateSoftware();
            activate.ProductInfo = this.product;
            activate.CurrentLicense = this.license;
            activate.ShowDialog(this);
        }

        private void ShowAbout()
        {
            AboutForm about = new AboutForm();
            about.Product = this.product;
            // The FREE edition has no licence, so the licensee name is null.
            about.LicenseeName = this.license == null ? null : this.license.email_id;
            about.License = this.license;
            about.ShowDialog(this);
        }

        /// <summary>
        /// Opens a web page. Mono cannot shell-open an address on Linux, so there the desktop's
        /// opener takes it.
        /// </summary>
        private void OpenPage(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                Process.Start("xdg-open", url);
            }
        }

        /// <summary>
        /// Menu items, toolbar buttons and the action button call the same actions; only the two
        /// export buttons pass different server strings.
        /// </summary>
        private void fileMenuItem1_Click(object sender, EventArgs e)
        {
            this.OpenMailbox();
        }

        private void fileMenuItem2_Click(object sender, EventArgs e)
        {
            this.SaveCheckedFolders();
        }

        private void fileMenuItem3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void helpMenuItem1_Click(object sender, EventArgs e)
        {
            this.OpenPage(this.product.pd_support);
        }

        private void helpMenuItem2_Click(object sender, EventArgs e)
        {
            this.OpenPage(this.product.pd_buyurl);
        }

        private void helpMenuItem3_Click(object sender, EventArgs e)
        {
            this.ShowActivate();
        }

        private void helpMenuItem4_Click(object sender, EventArgs e)
        {
            this.ShowAbout();
        }

        private void actionButton_Click(object sender, EventArgs e)
        {
            this.OpenPage(this.product.pd_buyurl);
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            this.OpenMailbox();
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            this.SaveCheckedFolders();
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            this.ExportCheckedFolders("LIVE");
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            this.ExportCheckedFolders("ONPREMISE");
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            this.ShowActivate();
        }

        private void toolStripButton6_Click(object sender, EventArgs e)
        {
            this.ShowAbout();
        }

        /// <summary>
        /// All seven trees share the same pair of handlers, so checking and selection behave alike
        /// in each.
        /// </summary>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView2_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView2_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView3_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView3_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView4_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView4_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView5_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView5_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView6_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView6_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void treeView7_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.FolderAfterCheck(e);
        }

        private void treeView7_AfterSelect(object sender, TreeViewEventArgs e)
        {
            this.ShowFolderItems(e.Node);
        }

        private void titleButton1_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void titleButton2_Click(object sender, EventArgs e)
        {
            // Toggles between maximized and normal; a minimized window goes to maximized.
            this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
        }

        private void titleButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void titlePanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Releasing the mouse capture and then sending a left press on the caption hands
                // the drag to the system's window-move handling, so the borderless form follows
                // the mouse.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
