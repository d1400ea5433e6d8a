using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using RensaNix.Properties;

namespace RensaNix
{
/// <summary>
/// Borderless picker dialog. Callers show it, then read CancelProcess and the path property that
/// matches FileRecoveryType.
/// </summary>
public class BrowseLoadDialog : Form
{
	/// <summary>
	/// These match the literal 161 and 2 passed to SendMessage in the mouse handlers.
	/// </summary>
	public const int WM_NCLBUTTONDOWN = 0xA1;
	public const int HT_CAPTION = 0x2;
	private IContainer components;
	private Label pathlabel;
	private Label tempPathlabel;
	private TextBox fileTextBox;
	private TextBox tempTextBox;
	private Button advanceRecoveryButton;
	private Button BrowseFilesBtn1;
	private Button Loadbtn;
	private Button Cancelbtn;
	private Label formLabel;
	private Panel thickBlueColorLabel;
	private Panel panel10;
	private PictureBox pictureBox1;
	private Label label9;
	private Button label5;
	private Panel panel11;
	private Panel panel12;
	private PictureBox pictureBox2;

	private Product pdtct;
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
	private bool adda;

	[DllImport("user32.dll")]
	public static extern int SendMessage(IntPtr hWnd,int Msg,int wParam, int lParam);
	[DllImport("user32.dll")]
	public static extern bool ReleaseCapture();

	public Product CurrentProduct
	{
		get
		{
			return this.pdtct;
		}
		set
		{
			this.pdtct = value;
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
			return this.adda;
		}
		set
		{
			this.adda = value;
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
		this.FileRecoveryType = "PST";
	}

	/// <summary>
	/// Sets the cancel flag before closing so the caller sees the flag after ShowDialog returns.
	/// </summary>
	private void Cancelbtn_Click(object sender, EventArgs e)
	{
		this.CancelProcess = true;
		this.Close();
	}

	/// <summary>
	/// The type string decides both the dialog and which property receives the result. "OMBX",
	/// "EML" and "MSGF" pick folders, the rest pick files, and any unlisted type falls back to an
	/// EDB file. If the user dismisses the dialog, the earlier path and text stay as they were.
	/// </summary>
	private void BrowseFilesBtn1_Click(object sender, EventArgs e)
	{
		if (this.FileRecoveryType == "EDB")
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "EDB Files (*.edb)|*.edb";
			openFileDialog.Title = "Select EDB File";
			DialogResult dialogResult = openFileDialog.ShowDialog();
			if (dialogResult == DialogResult.OK)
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
			DialogResult dialogResult2 = openFileDialog2.ShowDialog();
			if (dialogResult2 == DialogResult.OK)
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
			DialogResult dialogResult3 = openFileDialog3.ShowDialog();
			if (dialogResult3 == DialogResult.OK)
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
			DialogResult dialogResult4 = openFileDialog4.ShowDialog();
			if (dialogResult4 == DialogResult.OK)
			{
				this.NSFFilePath = openFileDialog4.FileName;
				this.fileTextBox.Text = this.NSFFilePath;
			}
		}
		else if (this.FileRecoveryType == "OMBX")
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			DialogResult dialogResult5 = folderBrowserDialog.ShowDialog();
			if (dialogResult5 == DialogResult.OK)
			{
				this.MBOXFolderPath = folderBrowserDialog.SelectedPath;
				this.fileTextBox.Text = this.MBOXFolderPath;
			}
		}
		else if (this.FileRecoveryType == "EML")
		{
			FolderBrowserDialog folderBrowserDialog2 = new FolderBrowserDialog();
			DialogResult dialogResult6 = folderBrowserDialog2.ShowDialog();
			if (dialogResult6 == DialogResult.OK)
			{
				this.EMLFolderPath = folderBrowserDialog2.SelectedPath;
				this.fileTextBox.Text = this.EMLFolderPath;
			}
		}
		else if (this.FileRecoveryType == "MSGF")
		{
			FolderBrowserDialog folderBrowserDialog3 = new FolderBrowserDialog();
			DialogResult dialogResult7 = folderBrowserDialog3.ShowDialog();
			if (dialogResult7 == DialogResult.OK)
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
			DialogResult dialogResult8 = openFileDialog5.ShowDialog();
			if (dialogResult8 == DialogResult.OK)
			{
				this.EDBFilePath = openFileDialog5.FileName;
				this.fileTextBox.Text = this.EDBFilePath;
			}
		}
	}

	/// <summary>
	/// Replaces the working folder only when the user confirms. Dismissing the dialog keeps the
	/// temp-path default.
	/// </summary>
	private void button1_Click(object sender, EventArgs e)
	{
		FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
		DialogResult dialogResult = folderBrowserDialog.ShowDialog();
		if (dialogResult == DialogResult.OK)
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
		this.EDBFilePath = "";
		this.EDBSTMPath = "";
		this.EDBTempPath = "";
		this.EDBTempPath = Path.GetTempPath();
		this.tempTextBox.Text = this.EDBTempPath;
		this.advanceRecovery = true;
		this.pathlabel.Text = "(Optional) Please select the .stm file to add it in the scanning.";
	}

	/// <summary>
	/// Confirm check. For "OST" an OST path is required. Every other type, including folder types,
	/// is checked against PSTFilePath. Both null and "" count as missing. CancelProcess is cleared
	/// only when the check passes.
	/// </summary>
	private void Loadbtn_Click(object sender, EventArgs e)
	{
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

	/// <summary>
	/// The title-bar X behaves the same as Cancel.
	/// </summary>
	private void label5_Click(object sender, EventArgs e)
	{
		this.CancelProcess = true;
		this.Close();
	}

	private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		// 161 and 2 equal WM_NCLBUTTONDOWN and HT_CAPTION. Releasing the mouse capture first and
		// then posting a caption click makes Windows run its own window-drag loop, which is how
		// this borderless form gets moved.
		BrowseLoadDialog.SendMessage(base.Handle, 161, 2, 0);
	}

	private void panel10_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		BrowseLoadDialog.SendMessage(base.Handle, 161, 2, 0);
	}

	private void SelectLoadDialog_MouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button != MouseButtons.Left)
		{
			return;
		}
		BrowseLoadDialog.ReleaseCapture();
		BrowseLoadDialog.SendMessage(base.Handle, 161, 2, 0);
	}

	/// <summary>
	/// Frees designer-created components only on explicit disposal, not from the finalizer.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(BrowseLoadDialog));
		this.pathlabel = new Label();
		this.tempPathlabel = new Label();
		this.fileTextBox = new TextBox();
		this.tempTextBox = new TextBox();
		this.formLabel = new Label();
		this.BrowseFilesBtn1 = new Button();
		this.Cancelbtn = new Button();
		this.Loadbtn = new Button();
		this.advanceRecoveryButton = new Button();
		this.thickBlueColorLabel = new Panel();
		this.panel10 = new Panel();
		this.pictureBox1 = new PictureBox();
		this.label9 = new Label();
		this.label5 = new Button();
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
		this.BrowseFilesBtn1.BackColor = Color.FromArgb(0, 122, 185);
		this.BrowseFilesBtn1.FlatStyle = FlatStyle.Flat;
		this.BrowseFilesBtn1.Font = new Font("Calibri", 11.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
		this.BrowseFilesBtn1.Image = (Image)componentResourceManager.GetObject("BrowseFilesBtn1.Image");
		this.BrowseFilesBtn1.Location = new Point(272, 327);
		this.BrowseFilesBtn1.Name = "BrowseFilesBtn1";
		this.BrowseFilesBtn1.Size = new Size(96, 36);
		this.BrowseFilesBtn1.TabIndex = 10;
		this.BrowseFilesBtn1.Text = "Cancel";
		this.BrowseFilesBtn1.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.BrowseFilesBtn1.UseVisualStyleBackColor = false;
		this.BrowseFilesBtn1.Click += this.Cancelbtn_Click;
		this.Cancelbtn.FlatStyle = FlatStyle.Flat;
		this.Cancelbtn.Image = Resources.folder_blue;
		this.Cancelbtn.Location = new Point(382, 177);
		this.Cancelbtn.Name = "Cancelbtn";
		this.Cancelbtn.Size = new Size(77, 25);
		this.Cancelbtn.TabIndex = 6;
		this.Cancelbtn.Text = "Browse";
		this.Cancelbtn.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.Cancelbtn.UseVisualStyleBackColor = true;
		this.Cancelbtn.Click += this.BrowseFilesBtn1_Click;
		this.Loadbtn.FlatStyle = FlatStyle.Flat;
		this.Loadbtn.Image = Resources.folder_blue;
		this.Loadbtn.Location = new Point(378, 255);
		this.Loadbtn.Name = "Loadbtn";
		this.Loadbtn.Size = new Size(81, 26);
		this.Loadbtn.TabIndex = 8;
		this.Loadbtn.Text = "Browse";
		this.Loadbtn.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.Loadbtn.UseVisualStyleBackColor = true;
		this.Loadbtn.Click += this.button1_Click;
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
		this.advanceRecoveryButton.Click += this.Loadbtn_Click;
		this.thickBlueColorLabel.BackColor = Color.DeepSkyBlue;
		this.thickBlueColorLabel.Location = new Point(465, -1);
		this.thickBlueColorLabel.Name = "thickBlueColorLabel";
		this.thickBlueColorLabel.Size = new Size(1, 395);
		this.thickBlueColorLabel.TabIndex = 95;
		this.panel10.BackColor = Color.Black;
		this.panel10.Controls.Add(this.pictureBox1);
		this.panel10.Controls.Add(this.label9);
		this.panel10.Controls.Add(this.label5);
		this.panel10.Location = new Point(2, 0);
		this.panel10.Name = "panel10";
		this.panel10.Size = new Size(462, 32);
		this.panel10.TabIndex = 94;
		this.panel10.MouseDown += this.pictureBox1_MouseDown;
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
		this.label5.BackColor = Color.FromArgb(0, 122, 185);
		this.label5.FlatStyle = FlatStyle.Flat;
		this.label5.ForeColor = Color.White;
		this.label5.Location = new Point(433, 4);
		this.label5.Name = "label5";
		this.label5.Size = new Size(28, 23);
		this.label5.TabIndex = 7;
		this.label5.Text = "X";
		this.label5.TextImageRelation = TextImageRelation.ImageBeforeText;
		this.label5.UseVisualStyleBackColor = false;
		this.label5.Click += this.label5_Click;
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
		this.pictureBox2.MouseDown += this.panel10_MouseDown;
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.BackColor = Color.FromArgb(0, 122, 185);
		base.ClientSize = new Size(467, 378);
		base.Controls.Add(this.thickBlueColorLabel);
		base.Controls.Add(this.panel10);
		base.Controls.Add(this.panel11);
		base.Controls.Add(this.panel12);
		base.Controls.Add(this.pathlabel);
		base.Controls.Add(this.Cancelbtn);
		base.Controls.Add(this.formLabel);
		base.Controls.Add(this.fileTextBox);
		base.Controls.Add(this.Loadbtn);
		base.Controls.Add(this.tempTextBox);
		base.Controls.Add(this.BrowseFilesBtn1);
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
		base.MouseDown += this.SelectLoadDialog_MouseDown;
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
