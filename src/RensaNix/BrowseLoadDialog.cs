/*
 * Lets a user pick the source file or folder for a chosen recovery type, plus a temp folder, in a
 * borderless form, then reports the choices back through properties. The caller sets
 * FileRecoveryType and CurrentProduct before showing the form, and Load_Load then resets the
 * cancel flag and the EDB paths. browseButton_Click stores the picked path in the property that
 * matches the type and shows it in a read-only text box. After the form closes, the caller reads
 * CancelProcess and the path properties. Within the form, only the confirm button sets
 * CancelProcess to false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using RensaNix.Properties;

namespace RensaNix
{
public class BrowseLoadDialog : Form
{
	/// <summary>
	/// The window message and hit-test code that let the mouse handlers drag this borderless form.
	/// </summary>
	public const int WM_NCLBUTTONDOWN = 0xA1;
	public const int HT_CAPTION = 0x2;
	private IContainer components;
	private Label pathlabel;
	private Label tempPathlabel;
	private TextBox fileTextBox;
	private TextBox tempTextBox;
	private Button advanceRecoveryButton;
	private Button cancelButton;
	private Button tempBrowseButton;
	private Button browseButton;
	private Label formLabel;
	private Panel rightBorderPanel;
	private Panel panel10;
	private PictureBox pictureBox1;
	private Label label9;
	private Button closeButton;
	private Panel panel11;
	private Panel panel12;
	private PictureBox pictureBox2;

	/// <summary>
	/// Read only for its pd_title, which is the caption of the missing-path message boxes; if it is
	/// unset when the confirm button reports a missing path, that read throws a
	/// NullReferenceException.
	/// </summary>
	private Product product;
	private bool checkCancelprocess;
	private string EDBPath;
	private string OSTPath;
	private string PSTPATH;
	private string NSFPATH;
	private string MBOXPATH;
	private string EMLPATH;
	private string MSGFPATH;
	private string EDBSTM;
	private string EDBTEMP;
	private string fltype;
	private bool isAdvanceRecovery;

	[DllImport("user32.dll")]
	public static extern int SendMessage(IntPtr hWnd,int Msg,int wParam, int lParam);
	[DllImport("user32.dll")]
	public static extern bool ReleaseCapture();

	public Product CurrentProduct
	{
		get
		{
			return this.product;
		}
		set
		{
			this.product = value;
		}
	}

	public bool CancelProcess
	{
		get
		{
			return this.checkCancelprocess;
		}
		set
		{
			this.checkCancelprocess = value;
		}
	}

	/// <summary>
	/// Each path property is filled by browseButton_Click only for its own type; the others keep
	/// whatever the caller or Load_Load left in them.
	/// </summary>
	public string EDBFilePath
	{
		get
		{
			return this.EDBPath;
		}
		set
		{
			this.EDBPath = value;
		}
	}

	public string OSTFilePath
	{
		get
		{
			return this.OSTPath;
		}
		set
		{
			this.OSTPath = value;
		}
	}

	public string PSTFilePath
	{
		get
		{
			return this.PSTPATH;
		}
		set
		{
			this.PSTPATH = value;
		}
	}

	public string NSFFilePath
	{
		get
		{
			return this.NSFPATH;
		}
		set
		{
			this.NSFPATH = value;
		}
	}

	public string MBOXFolderPath
	{
		get
		{
			return this.MBOXPATH;
		}
		set
		{
			this.MBOXPATH = value;
		}
	}

	public string EMLFolderPath
	{
		get
		{
			return this.EMLPATH;
		}
		set
		{
			this.EMLPATH = value;
		}
	}

	public string MSGFolderPath
	{
		get
		{
			return this.MSGFPATH;
		}
		set
		{
			this.MSGFPATH = value;
		}
	}

	public string EDBSTMPath
	{
		get
		{
			return this.EDBSTM;
		}
		set
		{
			this.EDBSTM = value;
		}
	}

	public string EDBTempPath
	{
		get
		{
			return this.EDBTEMP;
		}
		set
		{
			this.EDBTEMP = value;
		}
	}

	public string FileRecoveryType
	{
		get
		{
			return this.fltype;
		}
		set
		{
			this.fltype = value;
		}
	}

	public bool advanceRecovery
	{
		get
		{
			return this.isAdvanceRecovery;
		}
		set
		{
			this.isAdvanceRecovery = value;
		}
	}

	/// <summary>
	/// These defaults stand until a caller sets its own; Load_Load keeps the caller's
	/// FileRecoveryType.
	/// </summary>
	public BrowseLoadDialog()
	{
		this.InitializeComponent();
		this.advanceRecovery = false;
		// Matches the PST branch of browseButton_Click and the PST check that
		// advanceRecoveryButton_Click applies to non-OST types.
		this.FileRecoveryType = "PST";
	}

	private void cancelButton_Click(object sender, EventArgs e)
	{
		this.CancelProcess = true;
		this.Close();
	}

	private void browseButton_Click(object sender, EventArgs e)
	{
		// Type codes are compared as exact, case-sensitive strings, and NSF, MBOX and MSG use the
		// codes ONSF, OMBX and MSGF. Any other code, null included, falls through to the EDB file
		// picker, and cancelling a picker leaves both the property and the text box unchanged.
		if (this.FileRecoveryType == "EDB")
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "EDB Files (*.edb)|*.edb";
			openFileDialog.Title = "Select EDB File";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.EDBFilePath = openFileDialog.FileName;
				this.fileTextBox.Text = this.EDBFilePath;
			}
		}
		else if (this.FileRecoveryType == "OST")
		{
			OpenFileDialog openFileDialog2 = new OpenFileDialog();
			openFileDialog2.Filter = "OST Files (*.ost)|*.ost";
			openFileDialog2.Title = "Select OST File";
			if (openFileDialog2.ShowDialog() == DialogResult.OK)
			{
				this.OSTFilePath = openFileDialog2.FileName;
				this.fileTextBox.Text = this.OSTFilePath;
			}
		}
		else if (this.FileRecoveryType == "PST")
		{
			OpenFileDialog openFileDialog3 = new OpenFileDialog();
			openFileDialog3.Filter = "PST Files (*.pst)|*.pst";
			openFileDialog3.Title = "Select PST File";
			if (openFileDialog3.ShowDialog() == DialogResult.OK)
			{
				this.PSTFilePath = openFileDialog3.FileName;
				this.fileTextBox.Text = this.PSTFilePath;
			}
		}
		else if (this.FileRecoveryType == "ONSF")
		{
			OpenFileDialog openFileDialog4 = new OpenFileDialog();
			openFileDialog4.Filter = "NSF Files (*.nsf)|*.nsf";
			openFileDialog4.Title = "Select NSF File";
			if (openFileDialog4.ShowDialog() == DialogResult.OK)
			{
				this.NSFFilePath = openFileDialog4.FileName;
				this.fileTextBox.Text = this.NSFFilePath;
			}
		}
		else if (this.FileRecoveryType == "OMBX")
		{
			// The MBOX, EML and MSG types pick a folder rather than one file, so their properties
			// hold directory paths.
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				this.MBOXFolderPath = folderBrowserDialog.SelectedPath;
				this.fileTextBox.Text = this.MBOXFolderPath;
			}
		}
		else if (this.FileRecoveryType == "EML")
		{
			FolderBrowserDialog folderBrowserDialog2 = new FolderBrowserDialog();
			if (folderBrowserDialog2.ShowDialog() == DialogResult.OK)
			{
				this.EMLFolderPath = folderBrowserDialog2.SelectedPath;
				this.fileTextBox.Text = this.EMLFolderPath;
			}
		}
		else if (this.FileRecoveryType == "MSGF")
		{
			FolderBrowserDialog folderBrowserDialog3 = new FolderBrowserDialog();
			if (folderBrowserDialog3.ShowDialog() == DialogResult.OK)
			{
				this.MSGFolderPath = folderBrowserDialog3.SelectedPath;
				this.fileTextBox.Text = this.MSGFolderPath;
			}
		}
		else
		{
			OpenFileDialog openFileDialog5 = new OpenFileDialog();
			openFileDialog5.Filter = "EDB Files (*.edb)|*.edb";
			openFileDialog5.Title = "Select EDB File";
			if (openFileDialog5.ShowDialog() == DialogResult.OK)
			{
				this.EDBFilePath = openFileDialog5.FileName;
				this.fileTextBox.Text = this.EDBFilePath;
			}
		}
	}

	private void tempBrowseButton_Click(object sender, EventArgs e)
	{
		// A cancelled pick keeps the system temp path that Load_Load set.
		FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
		{
			this.EDBTempPath = folderBrowserDialog.SelectedPath;
			this.tempTextBox.Text = this.EDBTempPath;
		}
	}

	/// <summary>
	/// Runs on Load, after the constructor and the caller's settings; FileRecoveryType stays as the
	/// caller set it. CancelProcess starts true, so every close except a passed confirm reads as a cancel. The
	/// temp folder defaults to the user's system temp path, so it is never empty unless the user
	/// picks otherwise.
	/// </summary>
	private void Load_Load(object sender, EventArgs e)
	{
		this.CancelProcess = true;
		// Only the EDB and STM paths are cleared here, so an OST or PST path the caller set before
		// showing survives and can pass the confirm check without browsing.
		this.EDBFilePath = "";
		this.EDBSTMPath = "";
		this.EDBTempPath = Path.GetTempPath();
		this.tempTextBox.Text = this.EDBTempPath;
		// Overrides the constructor's false and any value the caller set, so advanceRecovery reads
		// true once the form has loaded.
		this.advanceRecovery = true;
		// Replaces the label text set in InitializeComponent.
		this.pathlabel.Text = "(Optional) Please select the .stm file to add it in the scanning.";
	}

	private void advanceRecoveryButton_Click(object sender, EventArgs e)
	{
		// For OST the check is on OSTFilePath, and for every other type it is on PSTFilePath. An
		// empty or null path shows a message and returns with the form still open and
		// CancelProcess still true.
		if (this.FileRecoveryType == "OST")
		{
			if (this.OSTFilePath == "" || this.OSTFilePath == null)
			{
				MessageBox.Show("Please Select a .ost file.", this.CurrentProduct.pd_title);
				return;
			}
		}
		else if (this.PSTFilePath == "" || this.PSTFilePath == null)
		{
			MessageBox.Show("Please Select a .pst file.", this.CurrentProduct.pd_title);
			return;
		}
		this.CancelProcess = false;
		this.Close();
	}

	private void closeButton_Click(object sender, EventArgs e)
	{
		// Acts the same as cancelButton_Click; both leave CancelProcess true.
		this.CancelProcess = true;
		this.Close();
	}

	private void panel10_MouseDown(object sender, MouseEventArgs e)
	{
		// Only the left button starts a drag, and other buttons are ignored.
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		// Releasing the mouse capture first and
		// then posting a caption click makes Windows run its own window-drag loop, which is how
		// this borderless form gets moved.
		BrowseLoadDialog.SendMessage(base.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
	}

	/// <summary>
	/// pictureBox2 is docked to fill panel12, so this handler makes the banner image a drag handle
	/// as well.
	/// </summary>
	private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		BrowseLoadDialog.SendMessage(base.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
	}

	/// <summary>
	/// Handles clicks on the bare form background; panel10 and pictureBox2 need their own copies
	/// because a mouse-down goes to the control under the cursor.
	/// </summary>
	private void BrowseLoadDialog_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		BrowseLoadDialog.SendMessage(base.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
	}

	/// <summary>
	/// The components container is disposed only on an explicit Dispose call, and base.Dispose then
	/// tears down the form and its child controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout and wires every event, Load_Load included, which is why the constructor
	/// calls it before setting any property. Both path text boxes are disabled, so paths get in
	/// only through the browse buttons or Load_Load. FormBorderStyle.None is why the mouse-down
	/// handlers imitate a caption drag.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BrowseLoadDialog));
		this.pathlabel = new Label();
		this.tempPathlabel = new Label();
		this.fileTextBox = new TextBox();
		this.tempTextBox = new TextBox();
		this.formLabel = new Label();
		this.cancelButton = new Button();
		this.browseButton = new Button();
		this.tempBrowseButton = new Button();
		this.advanceRecoveryButton = new Button();
		this.rightBorderPanel = new Panel();
		this.panel10 = new Panel();
		this.pictureBox1 = new PictureBox();
		this.label9 = new Label();
		this.closeButton = new Button();
		this.panel11 = new Panel();
		this.panel12 = new Panel();
		this.pictureBox2 = new PictureBox();
		this.panel10.SuspendLayout();
		((ISupportInitialize)this.pictureBox1).BeginInit();
		this.panel12.SuspendLayout();
		((ISupportInitialize)this.pictureBox2).BeginInit();
		base.SuspendLayout();
		this.pathlabel.AutoSize = true;
		this.pathlabel.BackColor = Color.Transparent;
		this.pathlabel.Font = new Font("Calibri", 13.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.pathlabel.Location = new Point(8, 145);
		this.pathlabel.Name = "pathlabel";
		this.pathlabel.Size = new Size(159, 17);
		this.pathlabel.TabIndex = 0;
		this.pathlabel.Text = "Select EDB, OST, or PST File :";
		this.tempPathlabel.AutoSize = true;
		this.tempPathlabel.BackColor = Color.Transparent;
		this.tempPathlabel.Font = new Font("Calibri", 13.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.tempPathlabel.Location = new Point(15, 220);
		this.tempPathlabel.Name = "tempPathlabel";
		this.tempPathlabel.Size = new Size(152, 17);
		this.tempPathlabel.TabIndex = 2;
		this.tempPathlabel.Text = "Select EDB Temp Folder :";
		this.fileTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.fileTextBox.Enabled = false;
		this.fileTextBox.Location = new Point(11, 177);
		this.fileTextBox.Multiline = true;
		this.fileTextBox.Name = "fileTextBox";
		this.fileTextBox.Size = new Size(365, 23);
		this.fileTextBox.TabIndex = 3;
		this.tempTextBox.BorderStyle = BorderStyle.FixedSingle;
		this.tempTextBox.Enabled = false;
		this.tempTextBox.Location = new Point(11, 255);
		this.tempTextBox.Multiline = true;
		this.tempTextBox.Name = "tempTextBox";
		this.tempTextBox.Size = new Size(361, 25);
		this.tempTextBox.TabIndex = 5;
		this.formLabel.AutoSize = true;
		this.formLabel.BackColor = Color.Transparent;
		this.formLabel.Font = new Font("Calibri", 12.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.formLabel.ForeColor = Color.White;
		this.formLabel.Location = new Point(15, 293);
		this.formLabel.Name = "formLabel";
		this.formLabel.Size = new Size(219, 16);
		this.formLabel.TabIndex = 13;
		this.formLabel.Text = "To Load Autodiscover XML Files please use";
		this.cancelButton.BackColor = Color.FromArgb(0, 122, 185);
		this.cancelButton.FlatStyle = FlatStyle.Flat;
		this.cancelButton.Font = new Font("Calibri", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.cancelButton.Image = (Image)componentResourceManager.GetObject("cancelButton.Image");
		this.cancelButton.Location = new Point(272, 327);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.Size = new Size(96, 36);
		this.cancelButton.TabIndex = 10;
		this.cancelButton.Text = "Cancel";
		this.cancelButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.cancelButton.UseVisualStyleBackColor = false;
		this.cancelButton.Click += this.cancelButton_Click;
		this.browseButton.FlatStyle = FlatStyle.Flat;
		this.browseButton.Image = Resources.folder_blue;
		this.browseButton.Location = new Point(382, 177);
		this.browseButton.Name = "browseButton";
		this.browseButton.Size = new Size(77, 25);
		this.browseButton.TabIndex = 6;
		this.browseButton.Text = "Browse";
		this.browseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.browseButton.UseVisualStyleBackColor = true;
		this.browseButton.Click += this.browseButton_Click;
		this.tempBrowseButton.FlatStyle = FlatStyle.Flat;
		this.tempBrowseButton.Image = Resources.folder_blue;
		this.tempBrowseButton.Location = new Point(378, 255);
		this.tempBrowseButton.Name = "tempBrowseButton";
		this.tempBrowseButton.Size = new Size(81, 26);
		this.tempBrowseButton.TabIndex = 8;
		this.tempBrowseButton.Text = "Browse";
		this.tempBrowseButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.tempBrowseButton.UseVisualStyleBackColor = true;
		this.tempBrowseButton.Click += this.tempBrowseButton_Click;
		this.advanceRecoveryButton.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this.advanceRecoveryButton.BackColor = Color.FromArgb(0, 122, 185);
		this.advanceRecoveryButton.BackgroundImageLayout = ImageLayout.None;
		this.advanceRecoveryButton.FlatStyle = FlatStyle.Flat;
		this.advanceRecoveryButton.Font = new Font("Calibri", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.advanceRecoveryButton.Image = (Image)componentResourceManager.GetObject("advanceRecoveryButton.Image");
		this.advanceRecoveryButton.ImageAlign = ContentAlignment.MiddleLeft;
		this.advanceRecoveryButton.Location = new Point(124, 327);
		this.advanceRecoveryButton.Name = "advanceRecoveryButton";
		this.advanceRecoveryButton.Size = new Size(142, 35);
		this.advanceRecoveryButton.TabIndex = 9;
		this.advanceRecoveryButton.Text = "Advance Recovery";
		this.advanceRecoveryButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.advanceRecoveryButton.UseVisualStyleBackColor = false;
		this.advanceRecoveryButton.Click += this.advanceRecoveryButton_Click;
		this.rightBorderPanel.BackColor = Color.DeepSkyBlue;
		this.rightBorderPanel.Location = new Point(465, -1);
		this.rightBorderPanel.Name = "rightBorderPanel";
		this.rightBorderPanel.Size = new Size(1, 395);
		this.rightBorderPanel.TabIndex = 95;
		this.panel10.BackColor = Color.Black;
		this.panel10.Controls.Add(this.pictureBox1);
		this.panel10.Controls.Add(this.label9);
		this.panel10.Controls.Add(this.closeButton);
		this.panel10.Location = new Point(2, 0);
		this.panel10.Name = "panel10";
		this.panel10.Size = new Size(462, 32);
		this.panel10.TabIndex = 94;
		this.panel10.MouseDown += this.panel10_MouseDown;
		this.pictureBox1.BackColor = Color.Black;
		this.pictureBox1.Image = (Image)componentResourceManager.GetObject("pictureBox1.Image");
		this.pictureBox1.Location = new Point(9, 7);
		this.pictureBox1.Name = "pictureBox1";
		this.pictureBox1.Size = new Size(18, 17);
		this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
		this.pictureBox1.TabIndex = 9;
		this.pictureBox1.TabStop = false;
		this.label9.AutoSize = true;
		this.label9.BackColor = Color.Transparent;
		this.label9.Font = new Font("Helvetica", 9.75f);
		this.label9.Location = new Point(27, 7);
		this.label9.Name = "label9";
		this.label9.Size = new Size(124, 17);
		this.label9.TabIndex = 8;
		this.label9.Text = "Manual Load Files";
		this.closeButton.BackColor = Color.FromArgb(0, 122, 185);
		this.closeButton.FlatStyle = FlatStyle.Flat;
		this.closeButton.ForeColor = Color.White;
		this.closeButton.Location = new Point(433, 4);
		this.closeButton.Name = "closeButton";
		this.closeButton.Size = new Size(28, 23);
		this.closeButton.TabIndex = 7;
		this.closeButton.Text = "X";
		this.closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.closeButton.UseVisualStyleBackColor = false;
		this.closeButton.Click += this.closeButton_Click;
		this.panel11.BackColor = Color.DeepSkyBlue;
		this.panel11.Location = new Point(1, -2);
		this.panel11.Name = "panel11";
		this.panel11.Size = new Size(1, 397);
		this.panel11.TabIndex = 96;
		this.panel12.BackColor = Color.White;
		this.panel12.Controls.Add(this.pictureBox2);
		this.panel12.Location = new Point(2, 31);
		this.panel12.Name = "panel12";
		this.panel12.Size = new Size(462, 97);
		this.panel12.TabIndex = 93;
		this.pictureBox2.Dock = DockStyle.Fill;
		this.pictureBox2.Image = (Image)componentResourceManager.GetObject("pictureBox2.Image");
		this.pictureBox2.Location = new Point(0, 0);
		this.pictureBox2.Name = "pictureBox2";
		this.pictureBox2.Size = new Size(462, 97);
		this.pictureBox2.SizeMode = PictureBoxSizeMode.AutoSize;
		this.pictureBox2.TabIndex = 44;
		this.pictureBox2.TabStop = false;
		this.pictureBox2.MouseDown += this.pictureBox2_MouseDown;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.FromArgb(0, 122, 185);
		base.ClientSize = new Size(467, 378);
		base.Controls.Add(this.rightBorderPanel);
		base.Controls.Add(this.panel10);
		base.Controls.Add(this.panel11);
		base.Controls.Add(this.panel12);
		base.Controls.Add(this.pathlabel);
		base.Controls.Add(this.browseButton);
		base.Controls.Add(this.formLabel);
		base.Controls.Add(this.fileTextBox);
		base.Controls.Add(this.tempBrowseButton);
		base.Controls.Add(this.tempTextBox);
		base.Controls.Add(this.cancelButton);
		base.Controls.Add(this.tempPathlabel);
		base.Controls.Add(this.advanceRecoveryButton);
		this.ForeColor = Color.White;
		base.FormBorderStyle = FormBorderStyle.None;
		base.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
		base.MaximizeBox = false;
		base.MinimizeBox = false;
		base.Name = "BrowseLoadDialog";
		base.ShowInTaskbar = false;
		base.SizeGripStyle = SizeGripStyle.Show;
		base.StartPosition = FormStartPosition.CenterParent;
		this.Text = "Manual Load";
		base.Load += this.Load_Load;
		base.MouseDown += this.BrowseLoadDialog_MouseDown;
		this.panel10.ResumeLayout(false);
		this.panel10.PerformLayout();
		((ISupportInitialize)this.pictureBox1).EndInit();
		this.panel12.ResumeLayout(false);
		this.panel12.PerformLayout();
		((ISupportInitialize)this.pictureBox2).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}
}
}
