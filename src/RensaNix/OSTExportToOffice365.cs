/*
 * Copies mail, contacts, calendar items, tasks and sticky notes from a personal storage file read
 * with Aspose.Email into an Exchange Online or on-premises Exchange mailbox through EWS, behind a
 * borderless WinForms dialog. The Connect button checks the inputs, then ByConnecting runs
 * CheckConnection on a separate thread, which rebuilds the static ExchangeService and proves the
 * credentials with one FindFolders call. On success a BackgroundWorker runs RadExport_DoWork,
 * which walks the checked entries of FolderList and rebuilds each folder path on the server
 * through GetDestinationFolder and IterateFolders. It then hands every extracted item to
 * CreateMessage, which picks an EWS item type from the message class and writes into destination1,
 * the folder field set just before each folder's items are copied. The form reads ProductInfo,
 * SERVER, SourceOSTPath, FolderList, tempPath and SoftwareAs, which its caller sets.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RensaNix
{
    public class OSTExportToOffice365 : Form
    {
        /// <summary>
        /// Win32 message for a mouse press in the non-client area. The MouseDown handlers send it
        /// with HT_CAPTION so that a press on the borderless form is treated as a press on a title
        /// bar, and Windows then drags the window.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Hit-test code for the caption area, passed as wParam together with WM_NCLBUTTONDOWN.
        /// </summary>
        public const int HT_CAPTION = 0x2;

        /// <summary>
        /// Native imports used only by the drag handlers. ReleaseCapture drops the mouse capture
        /// the control took on MouseDown, and SendMessage then delivers the synthetic caption press
        /// to this form's handle.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        /// <summary>
        /// Reset to empty by ByConnecting before each attempt, and placed into the failure message
        /// that btnConnect_Click shows.
        /// </summary>
        string ConnectionError = "";
        /// <summary>
        /// Target folder for the folder currently being exported. RadExport_DoWork sets it before
        /// copying that folder's items, and CreateMessage reads it, skipping every item while it is
        /// null.
        /// </summary>
        Folder destination1;

        /// <summary>
        /// Connection inputs that ByConnecting copies here, so that CheckConnection can read them
        /// while it runs on another thread.
        /// </summary>
        private string domain;
        private string userName;
        private string password;
        private string exchangeVersion;

        /// <summary>
        /// Result of the latest connection attempt. It is written on the connect thread and read on
        /// the UI thread only after that thread has ended.
        /// </summary>
        private bool isConnected;
        /// <summary>
        /// The opened store. The using statement in RadExport_DoWork assigns it and disposes it
        /// when that block ends, so it is only usable during an export.
        /// </summary>
        private PersonalStorage source;
        /// <summary>
        /// Folder being exported. The status delegate passed to Invoke reads this field directly
        /// rather than a local copy.
        /// </summary>
        private FolderInfo folderInfo;
        /// <summary>
        /// Shared by the static item-creation methods. Each connection attempt replaces it, so
        /// items go to the mailbox of the last connection that was built.
        /// </summary>
        static ExchangeService service = new ExchangeService();

        /// <summary>
        /// Caption for message boxes, taken from ProductInfo when the form loads.
        /// </summary>
        private string productTitle;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label istatus_lbl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox domainTxt;
        private System.Windows.Forms.Label lblDomain;
        private System.Windows.Forms.RadioButton rbExchangeServer;
        private System.Windows.Forms.RadioButton rbOffice365;
        private System.Windows.Forms.TextBox passwordTxt;
        private System.Windows.Forms.TextBox useTxt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.PictureBox picHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel header;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button exit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel stp;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel stptree;

        /// <summary>
        /// When this equals "FREE", the item loop in RadExport_DoWork stops early in every folder;
        /// the count is traced at that check.
        /// </summary>
        public string SoftwareAs
        {
            get; set;
        }

        /// <summary>
        /// Must be non-null before the form loads, because the Load handler reads pd_title from it.
        /// </summary>
        public Product ProductInfo { get; set; }
        /// <summary>
        /// "LIVE" selects the fixed Exchange Online endpoint and "ONPREMISE" the server typed in
        /// the domain box. With any other value ConnectToServer builds no service and returns
        /// false.
        /// </summary>
        public string SERVER { get; set; }
        public TreeView treeView { get; set; }
        /// <summary>
        /// Directory for the temporary EML files made by CreateMessageAsEmail. The file name is
        /// joined to it with a backslash.
        /// </summary>
        public string tempPath { get; set; }
        public string DestinationStoreName { get; set; }
        /// <summary>
        /// Path of the store to read. If no file exists there, the export does nothing.
        /// </summary>
        public string SourceOSTPath { get; set; }
        /// <summary>
        /// Folders offered for export. Only entries whose TreeNode is checked are copied, and each
        /// is found again in the store by its EntryId.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }

        /// <summary>
        /// Starts the connection fields as empty strings rather than null, then builds the
        /// controls.
        /// </summary>
        public OSTExportToOffice365()
        {
            this.domain = "";
            this.userName = "";
            this.password = "";
            this.exchangeVersion = "";
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores the inputs in fields for CheckConnection and runs it on a new thread, returning
        /// only after that thread ends; callers then read isConnected.
        /// </summary>
        void ByConnecting(string userName, string password, string version, string domain)
        {
            this.userName = userName;
            this.password = password;
            this.exchangeVersion = version;
            this.domain = domain;

            this.isConnected = false;
            this.ConnectionError = "";
            Thread thread = new Thread(new ThreadStart(this.CheckConnection));
            thread.Start();

            // Busy-waits on the UI thread until the connect thread ends, pumping messages every
            // 100 ms so the form stays responsive; the Connect button is disabled meanwhile so no
            // second connection starts. isConnected is only read by the caller after this returns.
            this.btnConnect.Enabled = false;
            while (thread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            this.btnConnect.Enabled = true;
        }

        /// <summary>
        /// Entry point of the connect thread started by ByConnecting. Its only output is
        /// isConnected.
        /// </summary>
        private void CheckConnection()
        {
            try
            {
                // The shared service is cleared before each attempt. If SERVER is neither "LIVE"
                // nor "ONPREMISE", ConnectToServer builds no new service and it stays null.
                service = null;
                // Any exception escaping ConnectToServer is swallowed here, so isConnected keeps
                // the false that ByConnecting set.
                this.isConnected = this.ConnectToServer(this.userName, this.password, this.domain);

            }
            catch
            {
            }

        }
        /// <summary>
        /// Builds a new ExchangeService for the chosen server type and proves the credentials by
        /// listing the folders under the message root. A listing that throws counts as failure, and
        /// its message is shown. Returns isConnected, which is also set directly, so the field
        /// holds the result even before CheckConnection assigns it.
        /// </summary>
        private bool ConnectToServer(string userName, string password, string domain)
        {
            this.isConnected = false;
            try
            {
                #region LiveSetup
                if (this.SERVER == "LIVE")
                {
                    // Exchange Online uses the service's default request version and only the user
                    // name and password; neither the domain nor the combo-box version is read
                    // here.
                    service = new ExchangeService();
                    service.Credentials = new WebCredentials(userName, password);
                    service.Url = new Uri("https://outlook.office365.com/EWS/Exchange.asmx");

                    try
                    {
                        // Listing every folder under the root is the connection test. Only whether
                        // the call throws matters; the results are not kept.
                        FolderView v = new FolderView(int.MaxValue);
                        service.FindFolders(WellKnownFolderName.MsgFolderRoot, v);
                        this.isConnected = true;
                    }
                    catch (Exception ex)
                    {

                        // Runs on the connect thread, so the box blocks that thread until it is
                        // closed, and ByConnecting keeps waiting for that long.
                        MessageBox.Show(ex.Message);
                        this.isConnected = false;

                    }


                }
                #endregion

                #region OnPremise

                // On-premises uses the version picked in the combo box, kept in exchangeVersion by
                // ByConnecting.
                if (this.SERVER == "ONPREMISE")
                {
                    // The combo-box text goes through the ExchangeVersion mapper, so an unlisted
                    // value still yields a usable version.
                    ExchangeVersion ExchVersion = ExchangeVersion(this.exchangeVersion);
                    service = new ExchangeService(ExchVersion);
                    service.UseDefaultCredentials = false;
                    service.Credentials = new WebCredentials(userName, password);
                    // The domain text becomes the host part of the EWS address, so it must be a
                    // bare host name with no scheme or path.
                    service.Url = new Uri("https://" + domain + "/EWS/exchange.asmx");

                    try
                    {
                        FolderView view = new FolderView(int.MaxValue);
                        service.FindFolders(WellKnownFolderName.MsgFolderRoot, view);
                        this.isConnected = true;
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show(ex.Message);
                        this.isConnected = false;

                    }

                }
                #endregion

            }
            catch (Exception ex)
            {

                // Reached when building the service or its address throws, for example when the
                // domain text does not form a valid URI.
                MessageBox.Show(ex.Message);
                this.isConnected = false;

            }
            return this.isConnected;
        }

        /// <summary>
        /// Turns the combo-box text into the EWS request version of the same name; "Exchange2007"
        /// asks for the oldest one, Exchange2007_SP1. Any text not listed here, including an empty
        /// string, falls back to Exchange2010_SP1.
        /// </summary>
        private static ExchangeVersion ExchangeVersion(string exchVersion)
        {
            ExchangeVersion version = 0;
            if (exchVersion == "Exchange2007")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1;
            }
            else if (exchVersion == "Exchange2007_SP1")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2007_SP1;
            }
            else if (exchVersion == "Exchange2010")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010;
            }
            else if (exchVersion == "Exchange2010_SP1")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP1;
            }
            else if (exchVersion == "Exchange2010_SP2")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP2;
            }
            else if (exchVersion == "Exchange2013")
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2013;
            }
            else
            {
                version = Microsoft.Exchange.WebServices.Data.ExchangeVersion.Exchange2010_SP1;
            }
            return version;
        }
        /// <summary>
        /// Both close buttons end the form the same way, because Close on this form and base.Close
        /// run the same Form.Close.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// True only strictly between the bounds. A date equal to start or end gives false; for
        /// example, start 9:00, end 17:00 and date 9:00 returns false.
        /// </summary>
        bool DateBetween(DateTime date, DateTime start, DateTime end)
        {
            return start < date && date < end;
        }

        /// <summary>
        /// Worker-thread body of the export. It opens the source file, and for every checked folder
        /// it recreates the folder path on the server and copies its items. Controls are touched
        /// through Invoke whenever the call is off the UI thread. If the source file is missing,
        /// nothing happens and no message is shown; any other failure is shown and ends the export.
        /// </summary>
        private void RadExport_DoWork(object sender, DoWorkEventArgs e)
        {
            if (File.Exists(this.SourceOSTPath))
            {
                try
                {
                    // The button stays disabled for the whole export. The InvokeRequired test
                    // picks direct access on the UI thread and Invoke otherwise.
                    if (!btnCancel.InvokeRequired)
                    {
                        btnCancel.Enabled = false;
                    }
                    else
                    {
                        if (btnCancel.InvokeRequired) { btnCancel.Invoke(new MethodInvoker(delegate { btnCancel.Enabled = false; })); }
                    }


                    // The store is opened inside the try, so a failure to open it is reported by
                    // the outer catch as a failed export.
                    using (source = Aspose.Email.Storage.Pst.PersonalStorage.FromFile(this.SourceOSTPath))
                    {
                        // Folders are created and filled in list order. destination1 and
                        // folderInfo are reassigned for each checked folder, so CreateMessage
                        // writes into the folder being exported.
                        foreach (clsFolderList fl in FolderList)
                        {
                            if (fl.TreeNode.Checked)
                            {

                                folderInfo = this.source.GetFolderById(fl.folderInfo.EntryId);

                                // Every occurrence of the mailbox root segment is removed, which
                                // makes the path relative to the server's message root. For
                                // example, "Root - Mailbox\Inbox\Work" becomes "Inbox\Work", which
                                // IterateFolders walks as Inbox, then Work.
                                string path = folderInfo.RetrieveFullPath();
                                path = path.Replace(@"Root - Mailbox\", "");
                                // The folder chain is resolved or created before any item is read.
                                // A null result leaves every item of this folder skipped.
                                this.destination1 = this.GetDestinationFolder(path, folderInfo.ContainerClass);

                                // Any failure in this folder is swallowed, and the loop moves on
                                // to the next checked folder.
                                try
                                {
                                    if (lblStatus.InvokeRequired)
                                    {
                                        lblStatus.Invoke(new MethodInvoker(delegate
                                        {
                                            lblStatus.Text = "Exporting Folder " + folderInfo.RetrieveFullPath() + "...";
                                        }));
                                    }
                                    else
                                    {
                                        this.lblStatus.Text = "Exporting Folder " + folderInfo.RetrieveFullPath() + "...";
                                    }

                                    // GetContents lists every item in the folder. Its count sets
                                    // both the progress range and the total shown in the status
                                    // text.
                                    var messageInfoCollection = folderInfo.GetContents();
                                    // The maximum is one more than the item count, so the progress
                                    // value, which reaches at most the count, never exceeds it. An
                                    // empty folder gets a maximum of 1.
                                    if (!progressBar1.InvokeRequired)
                                    {
                                        progressBar1.Maximum = messageInfoCollection.Count + 1;
                                    }
                                    else
                                    {
                                        progressBar1.Invoke(new MethodInvoker(delegate { progressBar1.Maximum = messageInfoCollection.Count + 1; }));
                                    }

                                    if (messageInfoCollection.Count > 0)
                                    {
                                        int i = 0;
                                        int counter = messageInfoCollection.Count;
                                        foreach (Aspose.Email.Storage.Pst.MessageInfo messageInfo in messageInfoCollection)
                                        {
                                            // The check runs before each item, and i rises only
                                            // after an item was handled. With "FREE", items are
                                            // handled while i runs from 0 to 30, which is 31 per
                                            // folder, and the loop ends when i reaches 31.
                                            if (SoftwareAs == "FREE" && i > 30)
                                            {
                                                break;
                                            }
                                            try
                                            {
                                                // Each item is extracted on its own. A failure on
                                                // one item is swallowed, is neither counted nor
                                                // shown, and the loop goes on.
                                                var message = this.source.ExtractMessage(messageInfo);

                                                // Items whose message class contains "sms" in any
                                                // letter case are not uploaded, but they are still
                                                // counted in i.
                                                if (!message.MessageClass.ToLower().Contains("sms"))
                                                {
                                                    this.CreateMessage(message.MessageClass, message);
                                                }
                                                i++;

                                                // RadExport_DoWork runs on the worker thread, so the
                                                // Invoke branch is the one taken, and only that
                                                // branch advances progressBar1.
                                                if (!lblStatus.InvokeRequired)
                                                {
                                                    if (message.Subject != null)
                                                    {
                                                        this.lblStatus.Text = "Exporting Message : " + i + " of " + counter + " : " + message.Subject + "...";
                                                    }
                                                }
                                                else
                                                {
                                                    // Invoke waits until the UI thread has run the
                                                    // delegate, so i and message are read before the
                                                    // next item changes them.
                                                    this.lblStatus.Invoke(new MethodInvoker(delegate
                                                    {
                                                        progressBar1.Value = i;
                                                        if (message.Subject != null)
                                                        {
                                                            lblStatus.Text = "Exporting Message : " + i + " of " + counter + " : " + message.Subject + "...";
                                                        }
                                                    }));
                                                }
                                            }
                                            catch { }

                                        }
                                    }

                                }
                                catch { }
                            }
                        }
                    }
                    // Re-enables the button and resets the progress once all folders are done. If
                    // an exception reached the outer catch, that catch re-enables the button.
                    if (!btnCancel.InvokeRequired)
                    {
                        this.btnCancel.Enabled = true;
                        this.progressBar1.Value = 0;
                        this.btnClose.Text = "Close";
                        lblStatus.Text = "Export Completed.";
                    }
                    else
                    {
                        btnCancel.Invoke(new MethodInvoker(delegate
                        {
                            btnCancel.Enabled = true;
                            progressBar1.Value = 0;
                            btnClose.Text = "Close";
                            lblStatus.Text = "Export Completed.";
                        }));

                    }


                }
                catch (Exception ex)
                {
                    // Reached when opening the store fails, or when code outside the per-folder
                    // catch throws. Invoke is called without a check because this method runs on
                    // the worker thread.
                    btnCancel.Invoke(new MethodInvoker(delegate
                    {
                        btnCancel.Enabled = true;
                        lblStatus.Text = "Export Failed.";
                    }));
                    MessageBox.Show(ex.Message);
                }


            }
        }

        /// <summary>
        /// Walks a backslash-separated path down from the mailbox message root. It reuses each
        /// existing child whose DisplayName equals the segment exactly, matching case, and creates
        /// any child that is missing. Every folder it creates gets the same class, derived from the
        /// source folder's container class, so a missing parent of a calendar folder is also
        /// created as a calendar folder. Returns the deepest folder reached, or null when the outer
        /// catch is hit.
        /// </summary>
        private Folder IterateFolders(string p, string containerClass)
        {
            try
            #region Iterate

            {
                // The path is joined with backslashes on every system. Empty segments from leading,
                // trailing or doubled separators are skipped in the loop below.
                string[] _folderNames = p.Split('\\');


                // Maps the source class onto one of the folder classes used here. For example,
                // "IPF.Schedule" becomes "IPF.Appointment", while anything unlisted, including
                // null or a suffixed class, becomes "IPF.Note".
                if (containerClass == "IPF.Appointment" || containerClass == "IPF.Schedule")
                {
                    containerClass = "IPF.Appointment";
                }
                else if (containerClass == "IPF.Journal" || containerClass == "IPF.Activity") { containerClass = "IPF.Journal"; }
                else if (containerClass == "IPF.Task" || containerClass == "IPF.Tasks") { containerClass = "IPF.Task"; }
                else if (containerClass == "Notes" || containerClass == "IPF.StickyNote") { containerClass = "IPF.StickyNote"; }
                else if (containerClass == "IPF.Contact" || containerClass == "IPF.Contacts") { containerClass = "IPF.Contact"; }
                else { containerClass = "IPF.Note"; }
                Folder ParentFolder;
                // Binding the root throws if service is null or the server refuses. The outer
                // catch then shows the error and returns null.
                ParentFolder = Folder.Bind(service, WellKnownFolderName.MsgFolderRoot);

                foreach (string name in _folderNames)
                {

                    if (!string.IsNullOrEmpty(name) && service != null)
                    {
                        try
                        {

                            FolderView view = new FolderView(int.MaxValue);

                            // Only direct children of the current folder are searched, and
                            // FolderView(int.MaxValue) requests all of them in one page.
                            FindFoldersResults results = service.FindFolders(ParentFolder.Id, view);
                            bool isNew = false;
                            // When several children share the name, the last one in the results
                            // wins, because the loop does not stop at the first match.
                            foreach (Folder folder in results)
                            {
                                if (folder.DisplayName == name)
                                {
                                    isNew = true;
                                    ParentFolder = folder;
                                }
                            }
                            // isNew stays false only when no child matched, and only then is a
                            // folder created under ParentFolder.
                            if (isNew == false)
                            {
                                if (containerClass == "")
                                {
                                    if (name == "Outbox")
                                    {
                                        containerClass = "IPF.Note";
                                    }
                                    else if (name == "Contacts")
                                    {
                                        containerClass = "IPF.Contact";
                                    }
                                    else if (name == "Appointments")
                                    {
                                        containerClass = "IPF.Appointment";
                                    }
                                    else if (name == "Journal")
                                    {
                                        containerClass = "IPF.Journal";
                                    }
                                    else if (name == "Notes")
                                    {
                                        containerClass = "IPF.StickyNote";
                                    }
                                    else if (name == "Tasks")
                                    {
                                        containerClass = "IPF.Task";
                                    }
                                    else
                                    {
                                        containerClass = "IPF.Note";
                                    }

                                }

                                // The new folder takes the segment as its name and the class
                                // chosen above.
                                Folder newFolder = new Folder(service);
                                newFolder.DisplayName = name;
                                newFolder.FolderClass = containerClass;
                                // Once saved, the new folder becomes the parent for the next
                                // segment, so the rest of the path is created beneath it.
                                newFolder.Save(ParentFolder.Id);
                                ParentFolder = newFolder;
                            }


                        }
                        catch (Exception ee)
                        {
                            // A failure on one segment is shown, and the walk continues from the
                            // folder reached so far. Later segments are then placed under that
                            // folder.
                            MessageBox.Show(ee.Message);
                        }
                    }
                }

                return ParentFolder;

            }
            #endregion
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;

            }
        }

        /// <summary>
        /// Wraps IterateFolders. If that call throws, the error is shown and the Inbox becomes the
        /// target instead.
        /// </summary>
        private Folder GetDestinationFolder(string p, string containerClass)
        {


            Folder ParentFolder = null;

            try
            {

                ParentFolder = IterateFolders(p, containerClass);
                return ParentFolder;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                ParentFolder = Folder.Bind(service, WellKnownFolderName.Inbox);
                return ParentFolder;
            }

        }

        /// <summary>
        /// Routes one extracted item to the EWS creator for its type, matching both the IPF and the
        /// IPM spelling of each class exactly. A class with a suffix, such as "IPM.Note.SMIME",
        /// matches none of them and is uploaded as an email through its MIME content. Every failure
        /// is swallowed, so one bad item never ends the folder loop.
        /// </summary>
        void CreateMessage(string messageClass, MapiMessage map)
        {
            try
            {
                // destination1 is null when the folder chain could not be resolved, and every item
                // of that folder is then dropped here.
                if (destination1 != null)
                {
                    try
                    {


                        if (messageClass == "IPF.Note" || messageClass == "IPM.Note")
                        {
                            CreateMessageAsEmail(destination1.Id, map);
                        }
                        else if (messageClass == "IPF.Contact" || messageClass == "IPM.Contact")
                        {
                            CreateContactOnService(destination1.Id, map);

                        }
                        else if (messageClass == "IPF.Appointment" || messageClass == "IPM.Appointment")
                        {

                            CreateEventOnDestination(destination1.Id, map);
                        }
                        else if (messageClass == "IPF.Task" || messageClass == "IPM.Task")
                        {

                            CreateTaskOnDestination(destination1.Id, map);
                        }
                        else if (messageClass == "IPF.StickyNote" || messageClass == "IPM.StickyNote")
                        {
                            CreateNoteFromMessage(destination1.Id, map);
                        }
                        else
                        {
                            CreateMessageAsEmail(destination1.Id, map);
                        }
                    }
                    catch (Exception)
                    {

                    }
                }


            }
            catch
            { }
            return;
        }

        /// <summary>
        /// Uploads a message by way of an EML file. Aspose writes the message to a temp file, the
        /// bytes are read back and set as the MIME content of a new EmailMessage, and that message
        /// is saved into the target folder. The file name comes from GetFormNumber.
        /// </summary>
        private void CreateMessageAsEmail(FolderId des, MapiMessage map)
        {
            try
            {
                String FilePath = tempPath + @"\" + GetFormNumber() + ".eml";
                map.Save(FilePath, Aspose.Email.SaveOptions.DefaultEml);

                EmailMessage emailMessage = new EmailMessage(service);
                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] emailBytes = new byte[fs.Length];

                    int fileLength = (int)fs.Length;
                    int fileOffset = 0;

                    // Read may return fewer bytes than requested, so the loop keeps reading at the
                    // advancing offset until the whole length is in or Read returns 0. For
                    // example, a 10,000-byte file read as 8,192 and then 1,808 bytes ends with
                    // offset 10,000 and length 0.
                    while (fileLength > 0)
                    {
                        int bytesRead = fs.Read(emailBytes, fileOffset, fileLength);

                        if (bytesRead == 0)
                        {
                            break;
                        }

                        fileOffset = fileOffset + bytesRead;
                        fileLength = fileLength - bytesRead;
                    }

                    // The charset label is passed alongside the raw bytes, and the bytes
                    // themselves are not re-encoded here.
                    emailMessage.MimeContent = new MimeContent(@"UTF-8", emailBytes);
                    fs.Close();
                }

                // The integer property is set before Save, so it reaches the server together with
                // the item.
                ExtendedPropertyDefinition PropDefFlagStatus = new ExtendedPropertyDefinition(0x0E07, Microsoft.Exchange.WebServices.Data.MapiPropertyType.Integer);
                emailMessage.SetExtendedProperty(PropDefFlagStatus, 1);
                try
                {
                    emailMessage.Save(des);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                // The temp file is removed whether or not the save succeeded.
                System.IO.File.Delete(FilePath);
                emailMessage = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);


            }
        }

        /// <summary>
        /// Makes a short random hex name by folding the 16 GUID bytes into one 32-bit value, XORing
        /// its four 4-byte words together. With words 1, 2, 4 and 8 the result is 15, formatted as
        /// "F". There is no zero padding, so a name is 1 to 8 uppercase hex digits long.
        /// </summary>
        public string GetFormNumber()
        {
            byte[] guid = Guid.NewGuid().ToByteArray();
            uint num = BitConverter.ToUInt32(guid, 0) ^ BitConverter.ToUInt32(guid, 4) ^ BitConverter.ToUInt32(guid, 8) ^ BitConverter.ToUInt32(guid, 12);
            return num.ToString("X");
        }

        /// <summary>
        /// Builds an EWS Contact from the item read as a MapiContact. If the item is not a contact,
        /// the cast throws, only the outer message is shown, and nothing is saved. Each group of
        /// fields sits in its own try, so a failure partway through a group drops the rest of that
        /// group while the other groups still apply. Only non-empty source values are copied.
        /// </summary>
        private static void CreateContactOnService(FolderId des, MapiMessage map)
        {
            try
            {
                Contact contact = new Contact(service);
                Aspose.Email.Mapi.MapiContact mapiContact = new Aspose.Email.Mapi.MapiContact();
                PhysicalAddressEntry homeAdd = new PhysicalAddressEntry();
                PhysicalAddressEntry workAdd = new PhysicalAddressEntry();
                PhysicalAddressEntry otherAdd = new PhysicalAddressEntry();
                EmailAddress email1 = new EmailAddress();
                EmailAddress email2 = new EmailAddress();
                EmailAddress email3 = new EmailAddress();

                mapiContact = (Aspose.Email.Mapi.MapiContact)map.ToMapiMessageItem();

                string DisplayName = mapiContact.NameInfo.DisplayName;
                if (!string.IsNullOrEmpty(DisplayName))
                {
                    try
                    {
                        contact.DisplayName = DisplayName;
                    }
                    catch { }
                }
                try
                {
                    contact.GivenName = mapiContact.NameInfo.GivenName;
                    contact.MiddleName = mapiContact.NameInfo.MiddleName;
                    contact.Surname = mapiContact.NameInfo.Surname;
                    // The FileAs order is always surname, comma, given name, whatever the source's
                    // own setting was.
                    contact.FileAsMapping = FileAsMapping.LastCommaFirst;

                }
                catch { }
                #region ProffesionalInfo
                try
                {


                    string Com = mapiContact.ProfessionalInfo.CompanyName;
                    if (!string.IsNullOrEmpty(Com))
                    {
                        contact.CompanyName = Com;
                    }

                    string Dept = mapiContact.ProfessionalInfo.DepartmentName;
                    if (!string.IsNullOrEmpty(Dept))
                    {
                        contact.Department = Dept;
                    }

                    string Manager = mapiContact.ProfessionalInfo.ManagerName;
                    if (!string.IsNullOrEmpty(Manager))
                    {
                        contact.Manager = Manager;
                    }

                    string Office = mapiContact.ProfessionalInfo.OfficeLocation;
                    if (!string.IsNullOrEmpty(Office))
                    {
                        contact.OfficeLocation = Office;
                    }

                    string Org = mapiContact.ProfessionalInfo.Profession;
                    if (!string.IsNullOrEmpty(Org))
                    {
                        contact.Profession = Org;
                    }

                    string title = mapiContact.ProfessionalInfo.Title;
                    if (!string.IsNullOrEmpty(title))
                    {
                        contact.JobTitle = title;
                    }
                    string Ass = mapiContact.ProfessionalInfo.Assistant;
                    if (!string.IsNullOrEmpty(Ass))
                    {
                        contact.AssistantName = Ass;
                    }
                    string busweb = mapiContact.PersonalInfo.BusinessHomePage;
                    if (!string.IsNullOrEmpty(busweb))
                    {
                        contact.BusinessHomePage = busweb;
                    }
                    string spous = mapiContact.PersonalInfo.SpouseName;
                    if (!string.IsNullOrEmpty(spous))
                    {
                        contact.SpouseName = spous;
                    }
                    // Street is first filled from the full address text and then replaced by the
                    // street field when that field is non-empty, so the street field wins. The
                    // work and other addresses follow the same order.
                    string hAdd = mapiContact.PhysicalAddresses.HomeAddress.Address;
                    if (!string.IsNullOrEmpty(hAdd))
                    {
                        homeAdd.Street = hAdd;
                    }

                    string hCity = mapiContact.PhysicalAddresses.HomeAddress.City;
                    if (!string.IsNullOrEmpty(hCity))
                    {
                        homeAdd.City = hCity;
                    }

                    string hCountry = mapiContact.PhysicalAddresses.HomeAddress.Country;
                    if (!string.IsNullOrEmpty(hCountry))
                    {
                        homeAdd.CountryOrRegion = hCountry;
                    }

                    string hCountryCode = mapiContact.PhysicalAddresses.HomeAddress.CountryCode;
                    if (!string.IsNullOrEmpty(hCountryCode) && string.IsNullOrEmpty(hCountry))
                    {
                        // The country code stands in only when there is no country name.
                        homeAdd.CountryOrRegion = hCountryCode;
                    }

                    string hpostal = mapiContact.PhysicalAddresses.HomeAddress.PostalCode;
                    if (!string.IsNullOrEmpty(hpostal))
                    {
                        homeAdd.PostalCode = hpostal;
                    }

                    string hstate = mapiContact.PhysicalAddresses.HomeAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(hstate))
                    {
                        homeAdd.State = hstate;
                    }

                    string hstreet = mapiContact.PhysicalAddresses.HomeAddress.Street;
                    if (!string.IsNullOrEmpty(hstreet))
                    {
                        homeAdd.Street = hstreet;
                    }

                    string busadd = mapiContact.PhysicalAddresses.WorkAddress.Address;
                    if (!string.IsNullOrEmpty(busadd))
                    {
                        workAdd.Street = busadd;
                    }

                    string buCity = mapiContact.PhysicalAddresses.WorkAddress.City;
                    if (!string.IsNullOrEmpty(buCity))
                    {
                        workAdd.City = buCity;
                    }

                    string buCountry = mapiContact.PhysicalAddresses.WorkAddress.Country;
                    if (!string.IsNullOrEmpty(buCountry))
                    {
                        workAdd.CountryOrRegion = buCountry;
                    }

                    string bupostal = mapiContact.PhysicalAddresses.WorkAddress.PostalCode;
                    if (!string.IsNullOrEmpty(bupostal))
                    {
                        workAdd.PostalCode = bupostal;
                    }

                    string bustate = mapiContact.PhysicalAddresses.WorkAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(bustate))
                    {
                        workAdd.State = bustate;
                    }

                    string bustreet = mapiContact.PhysicalAddresses.WorkAddress.Street;
                    if (!string.IsNullOrEmpty(bustreet))
                    {
                        workAdd.Street = bustreet;
                    }

                    string otheradd = mapiContact.PhysicalAddresses.OtherAddress.Address;
                    if (!string.IsNullOrEmpty(otheradd))
                    {
                        otherAdd.Street = otheradd;
                    }

                    string ochCity = mapiContact.PhysicalAddresses.OtherAddress.City;
                    if (!string.IsNullOrEmpty(ochCity))
                    {
                        otherAdd.City = ochCity;
                    }

                    string ochCountry = mapiContact.PhysicalAddresses.OtherAddress.Country;
                    if (!string.IsNullOrEmpty(ochCountry))
                    {
                        otherAdd.CountryOrRegion = ochCountry;
                    }

                    string ocpostal = mapiContact.PhysicalAddresses.OtherAddress.PostalCode;
                    if (!string.IsNullOrEmpty(ocpostal))
                    {
                        otherAdd.PostalCode = ocpostal;
                    }

                    string ocstate = mapiContact.PhysicalAddresses.OtherAddress.StateOrProvince;
                    if (!string.IsNullOrEmpty(ocstate))
                    {
                        otherAdd.State = ocstate;
                    }

                    string ocstreet = mapiContact.PhysicalAddresses.OtherAddress.Street;
                    if (!string.IsNullOrEmpty(ocstreet))
                    {
                        otherAdd.Street = ocstreet;
                    }



                    // All three addresses are written, even when no field was copied into them.
                    contact.PhysicalAddresses[PhysicalAddressKey.Home] = homeAdd;
                    contact.PhysicalAddresses[PhysicalAddressKey.Business] = workAdd;
                    contact.PhysicalAddresses[PhysicalAddressKey.Other] = otherAdd;

                }
                catch { }
                #endregion

                // An e-mail slot is written only if its display name or its address was non-empty,
                // so a slot with just a name is still written.
                try
                {
                    bool set1 = false;


                    string emailname1 = mapiContact.ElectronicAddresses.Email1.DisplayName;
                    if (!string.IsNullOrEmpty(emailname1))
                    {
                        email1.Name = emailname1;
                        set1 = true;
                    }
                    string emailAdd1 = mapiContact.ElectronicAddresses.Email1.EmailAddress;
                    if (!string.IsNullOrEmpty(emailAdd1))
                    {
                        email1.Address = emailAdd1;
                        set1 = true;
                    }

                    bool set2 = false;
                    string emailname2 = mapiContact.ElectronicAddresses.Email2.DisplayName;
                    if (!string.IsNullOrEmpty(emailname2))
                    {
                        email2.Name = emailname2;
                        set2 = true;
                    }
                    string emailAdd2 = mapiContact.ElectronicAddresses.Email2.EmailAddress;
                    if (!string.IsNullOrEmpty(emailAdd2))
                    {
                        email2.Address = emailAdd2;
                        set2 = true;
                    }

                    bool set3 = false;
                    string emailname3 = mapiContact.ElectronicAddresses.Email3.DisplayName;
                    if (!string.IsNullOrEmpty(emailname3))
                    {
                        email3.Name = emailname3;
                        set3 = true;
                    }
                    string emailAdd3 = mapiContact.ElectronicAddresses.Email3.EmailAddress;
                    if (!string.IsNullOrEmpty(emailAdd3))
                    {
                        email3.Address = emailAdd3;
                        set3 = true;
                    }
                    if (set1 == true)
                    {
                        contact.EmailAddresses[EmailAddressKey.EmailAddress1] = email1;
                    }
                    if (set2 == true)
                    {
                        contact.EmailAddresses[EmailAddressKey.EmailAddress2] = email2;
                    }
                    if (set3 == true)
                    {
                        contact.EmailAddresses[EmailAddressKey.EmailAddress3] = email3;
                    }
                }
                catch { }
                try
                {
                    string assTel = mapiContact.Telephones.AssistantTelephoneNumber;
                    if (!string.IsNullOrEmpty(assTel))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.AssistantPhone] = assTel;

                    }

                    string busTel = mapiContact.Telephones.Business2TelephoneNumber;
                    if (!string.IsNullOrEmpty(busTel))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.BusinessPhone2] = busTel;
                    }

                    string office = mapiContact.Telephones.BusinessTelephoneNumber;
                    if (!string.IsNullOrEmpty(office))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.BusinessPhone] = office;
                    }

                    string Callback = mapiContact.Telephones.CallbackTelephoneNumber;
                    if (!string.IsNullOrEmpty(Callback))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.Callback] = Callback;
                    }


                    string homeFax = mapiContact.ElectronicAddresses.HomeFax.FaxNumber;
                    if (!string.IsNullOrEmpty(homeFax))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.HomeFax] = homeFax;
                    }
                    string bFax = mapiContact.ElectronicAddresses.BusinessFax.FaxNumber;
                    if (!string.IsNullOrEmpty(bFax))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.BusinessFax] = bFax;
                    }

                    string carTel = mapiContact.Telephones.CarTelephoneNumber;
                    if (!string.IsNullOrEmpty(carTel))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.CarPhone] = carTel;
                    }
                    string compTel = mapiContact.Telephones.CompanyMainTelephoneNumber;
                    if (!string.IsNullOrEmpty(compTel))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.CompanyMainPhone] = compTel;
                    }
                    string hTel2 = mapiContact.Telephones.Home2TelephoneNumber;
                    if (!string.IsNullOrEmpty(hTel2))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.HomePhone2] = hTel2;
                    }
                    string hTel = mapiContact.Telephones.HomeTelephoneNumber;
                    if (!string.IsNullOrEmpty(hTel))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.HomePhone] = hTel;
                    }
                    string isdn = mapiContact.Telephones.IsdnNumber;
                    if (!string.IsNullOrEmpty(isdn))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.Isdn] = isdn;
                    }

                    string mobil = mapiContact.Telephones.MobileTelephoneNumber;
                    if (!string.IsNullOrEmpty(mobil))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.MobilePhone] = mobil;
                    }

                    string other = mapiContact.Telephones.OtherTelephoneNumber;
                    if (!string.IsNullOrEmpty(other))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.OtherTelephone] = other;
                    }

                    string pager = mapiContact.Telephones.PagerTelephoneNumber;
                    if (!string.IsNullOrEmpty(pager))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.Pager] = pager;
                    }

                    string primary = mapiContact.Telephones.PrimaryTelephoneNumber;
                    if (!string.IsNullOrEmpty(primary))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.PrimaryPhone] = primary;
                    }

                    string radio = mapiContact.Telephones.RadioTelephoneNumber;
                    if (!string.IsNullOrEmpty(radio))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.RadioPhone] = radio;
                    }

                    string telex = mapiContact.Telephones.TelexNumber;
                    if (!string.IsNullOrEmpty(telex))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.Telex] = telex;
                    }

                    string tty = mapiContact.Telephones.TtyTddPhoneNumber;
                    if (!string.IsNullOrEmpty(tty))
                    {
                        contact.PhoneNumbers[PhoneNumberKey.TtyTddPhone] = tty;
                    }

                    string Initials = mapiContact.NameInfo.Initials;
                    if (!string.IsNullOrEmpty(Initials))
                    {
                        contact.Initials = Initials;
                    }
                    string Nickname = mapiContact.NameInfo.Nickname;
                    if (!string.IsNullOrEmpty(Nickname))
                    {
                        contact.NickName = Nickname;
                    }
                    // The item's body text becomes the contact's notes body.
                    string grpFileAs = mapiContact.Body;
                    if (!string.IsNullOrEmpty(grpFileAs))
                    {
                        contact.Body = grpFileAs;
                    }
                }
                catch { }


                try
                {
                    // The contact is saved into the folder passed in by CreateMessage. If the
                    // server rejects it, the error is shown and the method returns.
                    contact.Save(des);
                }

                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
        /// <summary>
        /// Creates an appointment from the item read as a MapiCalendar. If the cast or any copy
        /// step throws, the remaining copying is skipped, but the appointment is still saved with
        /// whatever fields were set before the failure.
        /// </summary>
        private static void CreateEventOnDestination(FolderId des, MapiMessage map)
        {
            try
            {
                Appointment apt = new Appointment(service);
                MapiCalendar mc = new MapiCalendar();
                try
                {
                    mc = (MapiCalendar)map.ToMapiMessageItem();
                    apt.Body = mc.Body;
                    if (mc.Attachments.Count > 0)
                    {
                        // Each attachment is added by file name and bytes. One that fails is left
                        // out, and the rest still go in.
                        foreach (MapiAttachment attach in mc.Attachments)
                        {
                            try
                            {
                                apt.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch { }
                        }
                    }
                    apt.Start = mc.StartDate;
                    apt.Subject = mc.Subject;
                    apt.Location = mc.Location;
                    apt.End = mc.EndDate;
                }
                catch
                {

                }



                try
                {
                    apt.Save(des);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Stores a sticky note as an EmailMessage whose ItemClass is "IPM.StickyNote", carrying
        /// only the subject and body. If setting those fields throws, the item is still saved
        /// without them.
        /// </summary>
        private static void CreateNoteFromMessage(FolderId desfolder, MapiMessage map)
        {
            try
            {
                EmailMessage message1 = new EmailMessage(service);
                try
                {
                    // The body is always sent as plain text, whatever format the source note used.
                    message1.Body = new MessageBody(BodyType.Text, map.Body);
                    message1.ItemClass = "IPM.StickyNote";
                    message1.Subject = map.Subject;
                }
                catch
                {
                }
                try
                {
                    message1.Save(desfolder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception)
            {


            }
        }
        /// <summary>
        /// Makes the same copy as CreateTaskOnDestination, except that the service is passed in and
        /// a failed save is dropped without a message.
        /// </summary>
        private static void createTaskFromMessage(ExchangeService service, FolderId desfolder, MapiMessage map)
        {
            try
            {


                Task task1 = new Task(service);
                MapiTask mapiTask1 = new MapiTask();
                mapiTask1 = (MapiTask)map.ToMapiMessageItem();
                try
                {
                    task1.Body = mapiTask1.Body;
                    if (mapiTask1.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment attach in mapiTask1.Attachments)
                        {
                            try
                            {
                                task1.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch { }
                        }
                    }
                    task1.StartDate = mapiTask1.StartDate;
                    task1.Subject = mapiTask1.Subject;
                    task1.DueDate = mapiTask1.DueDate;
                }
                catch
                {
                }
                try
                {
                    task1.Save(desfolder);
                }
                catch (Exception)
                {

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Creates a task from the item read as a MapiTask. The cast sits outside the inner try, so
        /// a non-task item ends the method through the silent outer catch and nothing is saved.
        /// Body, attachments, start date, subject and due date are copied in that order; a failure
        /// stops the copying there, but the task is still saved.
        /// </summary>
        private static void CreateTaskOnDestination(FolderId desfolder, MapiMessage map)
        {
            try
            {
                Task task1 = new Task(service);
                MapiTask mapiTask1 = new MapiTask();
                mapiTask1 = (MapiTask)map.ToMapiMessageItem();
                try
                {
                    task1.Body = mapiTask1.Body;
                    if (mapiTask1.Attachments.Count > 0)
                    {
                        foreach (MapiAttachment attach in mapiTask1.Attachments)
                        {
                            try
                            {
                                task1.Attachments.AddFileAttachment(attach.FileName, attach.BinaryData);
                            }
                            catch { }
                        }
                    }
                    task1.StartDate = mapiTask1.StartDate;
                    task1.Subject = mapiTask1.Subject;
                    task1.DueDate = mapiTask1.DueDate;
                }
                catch
                {
                }
                try
                {
                    task1.Save(desfolder);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// True only when MailAddress parses the text and its Address equals the input exactly. A
        /// display-name form with angle brackets parses, but its Address is only the part inside
        /// the brackets, so it differs from the input and is rejected.
        /// </summary>
        private bool isValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the inputs for the selected server type, connects, and on success locks the
        /// connection panel, unlocks the status panel and starts the export on a BackgroundWorker.
        /// The checks stop at the first empty or invalid field and move focus there.
        /// </summary>
        void btnConnect_Click(object sender, System.EventArgs e)
        {
            if (rbOffice365.Checked)
            {
                if (string.IsNullOrEmpty(useTxt.Text))
                {
                    // The Office 365 checks require a user name, a password and a well-formed
                    // address, in that order.
                    MessageBox.Show("Please enter a valid user name.", productTitle);
                    useTxt.Focus();
                    return;
                }
                else if (string.IsNullOrEmpty(passwordTxt.Text))
                {
                    MessageBox.Show("Please Enter valid Password", productTitle);
                    passwordTxt.Focus();
                    return;
                }
                else if (!isValidEmail(useTxt.Text))
                {
                    MessageBox.Show("Please Provide a Valid email ID.", productTitle);
                    useTxt.Focus();
                    return;
                }
                else
                {
                    this.istatus_lbl.Visible = true;
                    // The domain is passed as empty here. ConnectToServer's "LIVE" branch reads
                    // neither the domain nor the version.
                    this.ByConnecting(this.useTxt.Text, this.passwordTxt.Text, this.comboBox1.Text, "");


                    if (this.isConnected)
                    {
                        this.istatus_lbl.Text = "Connected";
                        this.stp.Enabled = false;
                        this.stptree.Enabled = true;
                        try
                        {
                            // A new worker is made for each connect, with no completion or
                            // progress events attached, so all status updates come from
                            // RadExport_DoWork itself.
                            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                            // The worker runs RadExport_DoWork.
                            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RadExport_DoWork);
                            worker.RunWorkerAsync();
                        }
                        catch (Exception)
                        {

                        }

                    }
                    else
                    {
                        // On failure the connection panel stays enabled, so the inputs can be
                        // corrected and Connect pressed again.
                        this.istatus_lbl.Text = "Failed to connect";
                        MessageBox.Show("Failed to connect to " + ConnectionError + "." + ".", productTitle);
                        return;
                    }



                }
            }
            else
            {
                // An empty domain ends the handler here, because the remaining checks are else-if
                // branches.
                if (string.IsNullOrEmpty(domainTxt.Text))
                {
                    MessageBox.Show(this, "Please Provide valid Domain", "Connection Status", System.Windows.Forms.MessageBoxButtons.OK);
                    domainTxt.Focus();
                }
                else if (string.IsNullOrEmpty(comboBox1.Text))
                {
                    MessageBox.Show("Please select the ExchangeVersion", productTitle);
                    comboBox1.Focus();
                    return;
                }
                else if (string.IsNullOrEmpty(useTxt.Text))
                {
                    MessageBox.Show("Please enter the UserName.", productTitle);
                    useTxt.Focus();
                    return;
                }
                else if (string.IsNullOrEmpty(passwordTxt.Text))
                {
                    MessageBox.Show("Please enter the Password.", productTitle);
                    passwordTxt.Focus();
                    return;
                }

                else
                {

                    // Passes the domain and the combo-box text, which ConnectToServer uses only
                    // when SERVER is "ONPREMISE".
                    this.ByConnecting(this.useTxt.Text, this.passwordTxt.Text, this.comboBox1.Text, this.domainTxt.Text);

                    if (this.isConnected)
                    {
                        this.istatus_lbl.Text = "Connected";
                        this.stp.Enabled = false;
                        this.stptree.Enabled = true;
                        try
                        {
                            System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                            worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.RadExport_DoWork);
                            worker.RunWorkerAsync();
                        }
                        catch (Exception)
                        {

                        }
                    }
                    else
                    {
                        MessageBox.Show("Failed to connect to " + ConnectionError + "." + ".", productTitle);
                        return;
                    }

                }


            }

        }

        /// <summary>
        /// Enables the domain and version inputs only while Office 365 is not selected, then
        /// assigns "LIVE" to SERVER, which decides the endpoint ConnectToServer uses.
        /// </summary>
        void rbOffice365_CheckedChanged(object sender, System.EventArgs e)
        {


            if (this.rbOffice365.Checked)
            {
                this.lblDomain.Enabled = false;
                this.domainTxt.Enabled = false;
                this.label3.Enabled = false;
                this.comboBox1.Enabled = false;
            }
            else
            {
                this.lblDomain.Enabled = true;
                this.domainTxt.Enabled = true;
                this.label3.Enabled = true;
                this.comboBox1.Enabled = true;
            }
            this.SERVER = "LIVE";
        }

        /// <summary>
        /// Applies the same enable rule, keyed on rbOffice365, and assigns "ONPREMISE" to SERVER.
        /// </summary>
        void rbExchangeServer_CheckedChanged(object sender, System.EventArgs e)
        {


            if (this.rbOffice365.Checked)
            {
                this.lblDomain.Enabled = false;
                this.domainTxt.Enabled = false;
                this.label3.Enabled = false;
                this.comboBox1.Enabled = false;
            }
            else
            {
                this.lblDomain.Enabled = true;
                this.domainTxt.Enabled = true;
                this.label3.Enabled = true;
                this.comboBox1.Enabled = true;
            }
            this.SERVER = "ONPREMISE";
        }

        /// <summary>
        /// Selects the radio button that matches the incoming SERVER value, and keeps the status
        /// panel disabled until a connection succeeds. The designer already checks rbOffice365, so
        /// assigning true to it again raises no CheckedChanged.
        /// </summary>
        private void OSTExportToOffice365_Load(object sender, EventArgs e)
        {
            this.productTitle = ProductInfo.pd_title;

            if (SERVER == "ONPREMISE")
            {
                this.rbExchangeServer.Checked = true;
            }
            else
            {
                this.rbOffice365.Checked = true;
            }

            this.stptree.Enabled = false;
        }

        /// <summary>
        /// Lets the header picture drag the borderless window; the other MouseDown handlers below
        /// do the same for their controls.
        /// </summary>
        private void picHeader_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void OSTExportToOffice365_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void header_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Gives the connection panel the same drag behaviour, so a press on its empty area moves
        /// the window.
        /// </summary>
        private void stp_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void stptree_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void lblTitle_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the form's own
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The stp panel holds the connection inputs and the Connect button,
        /// and stptree holds the status label, progress bar and close button. The version combo box
        /// is a drop-down list whose six entries are the exact strings the ExchangeVersion method
        /// matches, and the domain and version inputs start disabled because Office 365 starts
        /// checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OSTExportToOffice365));
            this.istatus_lbl = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.domainTxt = new System.Windows.Forms.TextBox();
            this.lblDomain = new System.Windows.Forms.Label();
            this.rbExchangeServer = new System.Windows.Forms.RadioButton();
            this.rbOffice365 = new System.Windows.Forms.RadioButton();
            this.passwordTxt = new System.Windows.Forms.TextBox();
            this.useTxt = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.picHeader = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.header = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.exit = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.stp = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel8 = new System.Windows.Forms.Panel();
            this.stptree = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).BeginInit();
            this.header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel3.SuspendLayout();
            this.stp.SuspendLayout();
            this.stptree.SuspendLayout();
            this.SuspendLayout();
            // 
            // istatus_lbl
            // 
            this.istatus_lbl.AutoSize = true;
            this.istatus_lbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.istatus_lbl.ForeColor = System.Drawing.Color.White;
            this.istatus_lbl.Location = new System.Drawing.Point(418, 200);
            this.istatus_lbl.Name = "istatus_lbl";
            this.istatus_lbl.Size = new System.Drawing.Size(92, 13);
            this.istatus_lbl.TabIndex = 7;
            this.istatus_lbl.Text = "Failed to connect";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(332, 200);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Connection Status :";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Enabled = false;
            this.label3.Location = new System.Drawing.Point(40, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 12;
            this.label3.Text = "Exchange Version :";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "Exchange2007",
            "Exchange2007_SP1",
            "Exchange2010",
            "Exchange2010_SP1",
            "Exchange2010_SP2",
            "Exchange2013"});
            this.comboBox1.Location = new System.Drawing.Point(173, 74);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(314, 21);
            this.comboBox1.TabIndex = 11;
            // 
            // domainTxt
            // 
            this.domainTxt.Enabled = false;
            this.domainTxt.Location = new System.Drawing.Point(173, 41);
            this.domainTxt.Name = "domainTxt";
            this.domainTxt.Size = new System.Drawing.Size(314, 20);
            this.domainTxt.TabIndex = 10;
            // 
            // lblDomain
            // 
            this.lblDomain.AutoSize = true;
            this.lblDomain.Enabled = false;
            this.lblDomain.Location = new System.Drawing.Point(40, 42);
            this.lblDomain.Name = "lblDomain";
            this.lblDomain.Size = new System.Drawing.Size(98, 13);
            this.lblDomain.TabIndex = 9;
            this.lblDomain.Text = "Server / Domain :";
            // 
            // rbExchangeServer
            // 
            this.rbExchangeServer.AutoSize = true;
            this.rbExchangeServer.Location = new System.Drawing.Point(314, 14);
            this.rbExchangeServer.Name = "rbExchangeServer";
            this.rbExchangeServer.Size = new System.Drawing.Size(107, 17);
            this.rbExchangeServer.TabIndex = 7;
            this.rbExchangeServer.Text = "Exchange Server";
            this.rbExchangeServer.UseVisualStyleBackColor = true;
            this.rbExchangeServer.CheckedChanged += new System.EventHandler(this.rbExchangeServer_CheckedChanged);
            // 
            // rbOffice365
            // 
            this.rbOffice365.AutoSize = true;
            this.rbOffice365.Checked = true;
            this.rbOffice365.Location = new System.Drawing.Point(38, 14);
            this.rbOffice365.Name = "rbOffice365";
            this.rbOffice365.Size = new System.Drawing.Size(117, 17);
            this.rbOffice365.TabIndex = 6;
            this.rbOffice365.TabStop = true;
            this.rbOffice365.Text = "Office 365";
            this.rbOffice365.UseVisualStyleBackColor = true;
            this.rbOffice365.CheckedChanged += new System.EventHandler(this.rbOffice365_CheckedChanged);
            // 
            // passwordTxt
            // 
            this.passwordTxt.Location = new System.Drawing.Point(173, 137);
            this.passwordTxt.Name = "passwordTxt";
            this.passwordTxt.Size = new System.Drawing.Size(314, 20);
            this.passwordTxt.TabIndex = 5;
            this.passwordTxt.UseSystemPasswordChar = true;
            // 
            // useTxt
            // 
            this.useTxt.Location = new System.Drawing.Point(173, 107);
            this.useTxt.Name = "useTxt";
            this.useTxt.Size = new System.Drawing.Size(314, 20);
            this.useTxt.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(40, 138);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(62, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Password :";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(40, 108);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(116, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Email / User Name :";
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(403, 163);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 32);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConnect
            // 
            this.btnConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnect.Location = new System.Drawing.Point(173, 163);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(224, 32);
            this.btnConnect.TabIndex = 0;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Location = new System.Drawing.Point(405, 73);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(101, 29);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Cancel";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(12, 20);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(52, 13);
            this.lblStatus.TabIndex = 1;
            this.lblStatus.Text = "Status";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(4, 47);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(502, 20);
            this.progressBar1.TabIndex = 0;
            // 
            // picHeader
            // 
            this.picHeader.Image = ((System.Drawing.Image)(resources.GetObject("picHeader.Image")));
            this.picHeader.Location = new System.Drawing.Point(2, 2);
            this.picHeader.Name = "picHeader";
            this.picHeader.Size = new System.Drawing.Size(534, 157);
            this.picHeader.TabIndex = 9;
            this.picHeader.TabStop = false;
            this.picHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picHeader_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel1.Location = new System.Drawing.Point(538, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1, 646);
            this.panel1.TabIndex = 95;
            // 
            // header
            // 
            this.header.BackColor = System.Drawing.Color.Black;
            this.header.Controls.Add(this.pictureBox2);
            this.header.Controls.Add(this.lblTitle);
            this.header.Controls.Add(this.exit);
            this.header.Location = new System.Drawing.Point(1, 1);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(536, 32);
            this.header.TabIndex = 94;
            this.header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.header_MouseDown);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Black;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(7, 7);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(18, 17);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2.TabIndex = 9;
            this.pictureBox2.TabStop = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.lblTitle.Location = new System.Drawing.Point(25, 7);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(192, 17);
            this.lblTitle.TabIndex = 8;
            this.lblTitle.Text = "Export OST to Office 365";
            this.lblTitle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDown);
            // 
            // exit
            // 
            this.exit.BackColor = System.Drawing.Color.CornflowerBlue;
            this.exit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.exit.ForeColor = System.Drawing.Color.White;
            this.exit.Location = new System.Drawing.Point(503, 6);
            this.exit.Name = "exit";
            this.exit.Size = new System.Drawing.Size(28, 23);
            this.exit.TabIndex = 7;
            this.exit.Text = "X";
            this.exit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.exit.UseVisualStyleBackColor = false;
            this.exit.Click += new System.EventHandler(this.exit_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel2.Location = new System.Drawing.Point(0, -1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1, 646);
            this.panel2.TabIndex = 96;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.White;
            this.panel3.Controls.Add(this.picHeader);
            this.panel3.Location = new System.Drawing.Point(1, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(536, 161);
            this.panel3.TabIndex = 93;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(7, 230);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(334, 16);
            this.label6.TabIndex = 97;
            this.label6.Text = "Connect to your Office 365 or Exchange account";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel4.Location = new System.Drawing.Point(1, 223);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(538, 1);
            this.panel4.TabIndex = 96;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(7, 499);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(210, 16);
            this.label7.TabIndex = 99;
            this.label7.Text = "Export Status";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel5.Location = new System.Drawing.Point(0, 645);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(539, 1);
            this.panel5.TabIndex = 98;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel6.Location = new System.Drawing.Point(1, 521);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(537, 1);
            this.panel6.TabIndex = 98;
            // 
            // stp
            // 
            this.stp.Controls.Add(this.rbOffice365);
            this.stp.Controls.Add(this.btnConnect);
            this.stp.Controls.Add(this.btnCancel);
            this.stp.Controls.Add(this.label5);
            this.stp.Controls.Add(this.label4);
            this.stp.Controls.Add(this.rbExchangeServer);
            this.stp.Controls.Add(this.useTxt);
            this.stp.Controls.Add(this.passwordTxt);
            this.stp.Controls.Add(this.lblDomain);
            this.stp.Controls.Add(this.domainTxt);
            this.stp.Controls.Add(this.label3);
            this.stp.Controls.Add(this.comboBox1);
            this.stp.Location = new System.Drawing.Point(8, 261);
            this.stp.Name = "stp";
            this.stp.Size = new System.Drawing.Size(511, 212);
            this.stp.TabIndex = 100;
            this.stp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stp_MouseDown);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel7.Location = new System.Drawing.Point(6, 490);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(532, 1);
            this.panel7.TabIndex = 97;
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.panel8.Location = new System.Drawing.Point(1, 254);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(538, 1);
            this.panel8.TabIndex = 98;
            // 
            // stptree
            // 
            this.stptree.Controls.Add(this.lblStatus);
            this.stptree.Controls.Add(this.progressBar1);
            this.stptree.Controls.Add(this.btnClose);
            this.stptree.Location = new System.Drawing.Point(8, 528);
            this.stptree.Name = "stptree";
            this.stptree.Size = new System.Drawing.Size(512, 111);
            this.stptree.TabIndex = 101;
            this.stptree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.stptree_MouseDown);
            // 
            // OSTExportToOffice365
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(185)))));
            this.ClientSize = new System.Drawing.Size(542, 651);
            this.Controls.Add(this.stptree);
            this.Controls.Add(this.stp);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.panel8);
            this.Controls.Add(this.panel7);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.header);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.istatus_lbl);
            this.Controls.Add(this.label1);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "OSTExportToOffice365";
            this.Text = "Export OST to Office 365";
            this.Load += new System.EventHandler(this.OSTExportToOffice365_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OSTExportToOffice365_MouseDown);
            ((System.ComponentModel.ISupportInitialize)(this.picHeader)).EndInit();
            this.header.ResumeLayout(false);
            this.header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel3.ResumeLayout(false);
            this.stp.ResumeLayout(false);
            this.stp.PerformLayout();
            this.stptree.ResumeLayout(false);
            this.stptree.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
