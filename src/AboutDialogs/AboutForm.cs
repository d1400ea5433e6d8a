/*
 * Shows a borderless about box filled from a Product, a licensee name and the executing assembly's
 * attributes. Callers set Product and LicenseeName before the form loads. AboutForm_Load then
 * reads them once and fills the value labels, formatting some through strings fetched from
 * Resources2.StringTable by number. Because the form has no native frame, mouse-down handlers on
 * the title bar, banner and form body hand the press to Windows so the window can still be
 * dragged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using RensaNix;

namespace AboutDialogs
{
	internal class AboutForm : Form
	{
		public AboutForm()
		{
			this.InitializeComponent();
		}

		[DllImport("user32.dll")]
		public static extern int SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

		[DllImport("user32.dll")]
		public static extern bool ReleaseCapture();

		/// <summary>
		/// Formatted into licenseeLabel on load; a null name formats as empty text.
		/// </summary>
		public string LicenseeName
		{
			get
			{
				return this.licenseeName;
			}
			set
			{
				this.licenseeName = value;
			}
		}

		/// <summary>
		/// Must be set before Load, because AboutForm_Load reads its fields without a null check.
		/// </summary>
		public Product Product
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

		public Lisense License
		{
			get
			{
				return this.license;
			}
			set
			{
				this.license = value;
			}
		}

		/// <summary>
		/// Version of the assembly that contains this form, not of the Product passed in.
		/// </summary>
		public string GetAssemblyVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		public string GetAssemblyCopyright()
		{
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyCopyrightAttribute)customAttributes[0]).Copyright;
		}

		public string GetAssemblyCompany()
		{
			object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
			if (customAttributes.Length == 0)
			{
				return "";
			}
			return ((AssemblyCompanyAttribute)customAttributes[0]).Company;
		}

		/// <summary>
		/// Runs once on first show, so later changes to Product or LicenseeName do not refresh the
		/// labels; caption labels keep their designer text.
		/// </summary>
		private void AboutForm_Load(object sender, EventArgs e)
		{
			base.Text = string.Format(Resources2.StringTable.GetString(36878), this.Product.pd_title);
			this.versionLabel.Text = string.Format(Resources2.StringTable.GetString(36900), this.Product.pd_version);
			this.productNameLabel.Text = this.Product.pd_title;
			this.copyrightLabel.Text = this.GetAssemblyCopyright();
			this.companyLabel.Text = this.GetAssemblyCompany();
			this.licenseeLabel.Text = string.Format(Resources2.StringTable.GetString(36928), this.LicenseeName);
			this.supportLabel.Text = this.Product.pd_support;
			this.buyUrlLabel.Text = this.Product.pd_buyurl;
		}

		/// <summary>
		/// Under ShowDialog, both this button and closeButton end with DialogResult.Cancel.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void titleBarPanel_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				AboutForm.ReleaseCapture();
				// 161 is WM_NCLBUTTONDOWN and 2 is HTCAPTION. Releasing capture first lets Windows
				// treat the press as a title-bar click and run its own move loop.
				AboutForm.SendMessage(base.Handle, 161, 2, 0);
			}
		}

		private void AboutForm_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				AboutForm.ReleaseCapture();
				AboutForm.SendMessage(base.Handle, 161, 2, 0);
			}
		}

		private void bannerPictureBox_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				AboutForm.ReleaseCapture();
				AboutForm.SendMessage(base.Handle, 161, 2, 0);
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

		/// <summary>
		/// Lays out a 466x469 client area: a black 32-pixel title bar, a white banner, one-pixel
		/// side borders, and caption/value label pairs at x 13 and 128. AcceptButton maps Enter to
		/// okButton.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(AboutForm));
			this.productNameCaptionLabel = new Label();
			this.versionCaptionLabel = new Label();
			this.copyrightCaptionLabel = new Label();
			this.companyCaptionLabel = new Label();
			this.descriptionTextBox = new TextBox();
			this.okButton = new Button();
			this.licensedToCaptionLabel = new Label();
			this.productNameLabel = new Label();
			this.versionLabel = new Label();
			this.copyrightLabel = new Label();
			this.companyLabel = new Label();
			this.licenseeLabel = new Label();
			this.supportCaptionLabel = new Label();
			this.supportLabel = new Label();
			this.buyUrlLabel = new Label();
			this.buyCaptionLabel = new Label();
			this.rightBorderPanel = new Panel();
			this.titleBarPanel = new Panel();
			this.titleIconPictureBox = new PictureBox();
			this.titleLabel = new Label();
			this.closeButton = new Button();
			this.bannerPanel = new Panel();
			this.bannerPictureBox = new PictureBox();
			this.leftBorderPanel = new Panel();
			this.titleBarPanel.SuspendLayout();
			((ISupportInitialize)this.titleIconPictureBox).BeginInit();
			this.bannerPanel.SuspendLayout();
			((ISupportInitialize)this.bannerPictureBox).BeginInit();
			base.SuspendLayout();
			this.productNameCaptionLabel.AutoSize = true;
			this.productNameCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.productNameCaptionLabel.Location = new Point(13, 138);
			this.productNameCaptionLabel.Margin = new Padding(6, 0, 3, 0);
			this.productNameCaptionLabel.MaximumSize = new Size(0, 17);
			this.productNameCaptionLabel.Name = Resources2.StringTable.GetString(36134);
			this.productNameCaptionLabel.Size = new Size(103, 16);
			this.productNameCaptionLabel.TabIndex = 19;
			this.productNameCaptionLabel.Text = Resources2.StringTable.GetString(36170);
			this.productNameCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.versionCaptionLabel.AutoSize = true;
			this.versionCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.versionCaptionLabel.Location = new Point(13, 164);
			this.versionCaptionLabel.Margin = new Padding(6, 0, 3, 0);
			this.versionCaptionLabel.MaximumSize = new Size(0, 17);
			this.versionCaptionLabel.Name = Resources2.StringTable.GetString(36204);
			this.versionCaptionLabel.Size = new Size(63, 16);
			this.versionCaptionLabel.TabIndex = 0;
			this.versionCaptionLabel.Text = Resources2.StringTable.GetString(36232);
			this.versionCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.copyrightCaptionLabel.AutoSize = true;
			this.copyrightCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.copyrightCaptionLabel.Location = new Point(13, 190);
			this.copyrightCaptionLabel.Margin = new Padding(6, 0, 3, 0);
			this.copyrightCaptionLabel.MaximumSize = new Size(0, 17);
			this.copyrightCaptionLabel.Name = Resources2.StringTable.GetString(36256);
			this.copyrightCaptionLabel.Size = new Size(74, 16);
			this.copyrightCaptionLabel.TabIndex = 21;
			this.copyrightCaptionLabel.Text = Resources2.StringTable.GetString(36288);
			this.copyrightCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.companyCaptionLabel.AutoSize = true;
			this.companyCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.companyCaptionLabel.Location = new Point(13, 218);
			this.companyCaptionLabel.Margin = new Padding(6, 0, 3, 0);
			this.companyCaptionLabel.MaximumSize = new Size(0, 17);
			this.companyCaptionLabel.Name = Resources2.StringTable.GetString(36316);
			this.companyCaptionLabel.Size = new Size(115, 16);
			this.companyCaptionLabel.TabIndex = 22;
			this.companyCaptionLabel.Text = Resources2.StringTable.GetString(36352);
			this.companyCaptionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.descriptionTextBox.Font = new Font(Resources2.StringTable.GetString(36386), 14.25f, FontStyle.Regular, GraphicsUnit.Pixel, 0);
			this.descriptionTextBox.Location = new Point(8, 349);
			this.descriptionTextBox.Margin = new Padding(6, 3, 3, 3);
			this.descriptionTextBox.Multiline = true;
			this.descriptionTextBox.Name = Resources2.StringTable.GetString(36422);
			this.descriptionTextBox.ReadOnly = true;
			this.descriptionTextBox.ScrollBars = ScrollBars.Both;
			this.descriptionTextBox.Size = new Size(449, 84);
			this.descriptionTextBox.TabIndex = 23;
			this.descriptionTextBox.TabStop = false;
			this.descriptionTextBox.Text = componentResourceManager.GetString(Resources2.StringTable.GetString(36462));
			this.okButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.okButton.DialogResult = DialogResult.Cancel;
			this.okButton.Location = new Point(382, 436);
			this.okButton.Name = Resources2.StringTable.GetString(35940);
			this.okButton.Size = new Size(75, 29);
			this.okButton.TabIndex = 24;
			this.okButton.Text = Resources2.StringTable.GetString(35960);
			this.okButton.Click += this.okButton_Click;
			this.licensedToCaptionLabel.AutoSize = true;
			this.licensedToCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.licensedToCaptionLabel.ForeColor = Color.White;
			this.licensedToCaptionLabel.Location = new Point(15, 317);
			this.licensedToCaptionLabel.Name = Resources2.StringTable.GetString(106);
			this.licensedToCaptionLabel.Size = new Size(136, 16);
			this.licensedToCaptionLabel.TabIndex = 25;
			this.licensedToCaptionLabel.Text = Resources2.StringTable.GetString(36512);
			this.productNameLabel.AutoSize = true;
			this.productNameLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.productNameLabel.Location = new Point(128, 140);
			this.productNameLabel.Name = Resources2.StringTable.GetString(992);
			this.productNameLabel.Size = new Size(20, 16);
			this.productNameLabel.TabIndex = 27;
			this.productNameLabel.Text = Resources2.StringTable.GetString(36560);
			this.productNameLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.versionLabel.AutoSize = true;
			this.versionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.versionLabel.Location = new Point(128, 165);
			this.versionLabel.Name = Resources2.StringTable.GetString(5800);
			this.versionLabel.Size = new Size(28, 16);
			this.versionLabel.TabIndex = 28;
			this.versionLabel.Text = Resources2.StringTable.GetString(36034);
			this.versionLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.copyrightLabel.Location = new Point(128, 194);
			this.copyrightLabel.Name = Resources2.StringTable.GetString(722);
			this.copyrightLabel.Size = new Size(24, 16);
			this.copyrightLabel.TabIndex = 29;
			this.copyrightLabel.Text = Resources2.StringTable.GetString(36570);
			this.copyrightLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.companyLabel.AutoSize = true;
			this.companyLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.companyLabel.Location = new Point(128, 220);
			this.companyLabel.Name = Resources2.StringTable.GetString(5524);
			this.companyLabel.Size = new Size(24, 16);
			this.companyLabel.TabIndex = 30;
			this.companyLabel.Text = Resources2.StringTable.GetString(36570);
			this.companyLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.licenseeLabel.AutoSize = true;
			this.licenseeLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.licenseeLabel.ForeColor = Color.White;
			this.licenseeLabel.Location = new Point(175, 319);
			this.licenseeLabel.Name = Resources2.StringTable.GetString(310);
			this.licenseeLabel.Size = new Size(24, 16);
			this.licenseeLabel.TabIndex = 31;
			this.licenseeLabel.Text = Resources2.StringTable.GetString(36570);
			this.supportCaptionLabel.AutoSize = true;
			this.supportCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.supportCaptionLabel.Location = new Point(13, 248);
			this.supportCaptionLabel.Name = Resources2.StringTable.GetString(36582);
			this.supportCaptionLabel.Size = new Size(68, 16);
			this.supportCaptionLabel.TabIndex = 32;
			this.supportCaptionLabel.Text = Resources2.StringTable.GetString(25270);
			this.supportLabel.AutoSize = true;
			this.supportLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.supportLabel.Location = new Point(128, 248);
			this.supportLabel.Name = Resources2.StringTable.GetString(36600);
			this.supportLabel.Size = new Size(162, 16);
			this.supportLabel.TabIndex = 33;
			this.supportLabel.Text = Resources2.StringTable.GetString(36618);
			this.supportLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.buyUrlLabel.AutoSize = true;
			this.buyUrlLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.buyUrlLabel.Location = new Point(128, 283);
			this.buyUrlLabel.Name = Resources2.StringTable.GetString(36666);
			this.buyUrlLabel.Size = new Size(169, 16);
			this.buyUrlLabel.TabIndex = 35;
			this.buyUrlLabel.Text = Resources2.StringTable.GetString(36684);
			this.buyUrlLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.buyCaptionLabel.AutoSize = true;
			this.buyCaptionLabel.Font = new Font(Resources2.StringTable.GetString(21822), 9.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
			this.buyCaptionLabel.Location = new Point(13, 284);
			this.buyCaptionLabel.Name = Resources2.StringTable.GetString(36740);
			this.buyCaptionLabel.Size = new Size(64, 16);
			this.buyCaptionLabel.TabIndex = 34;
			this.buyCaptionLabel.Text = Resources2.StringTable.GetString(36758);
			this.rightBorderPanel.BackColor = Color.DeepSkyBlue;
			this.rightBorderPanel.Location = new Point(464, -1);
			this.rightBorderPanel.Name = Resources2.StringTable.GetString(1096);
			this.rightBorderPanel.Size = new Size(1, 468);
			this.rightBorderPanel.TabIndex = 75;
			this.titleBarPanel.BackColor = Color.Black;
			this.titleBarPanel.Controls.Add(this.titleIconPictureBox);
			this.titleBarPanel.Controls.Add(this.titleLabel);
			this.titleBarPanel.Controls.Add(this.closeButton);
			this.titleBarPanel.Location = new Point(1, 0);
			this.titleBarPanel.Name = Resources2.StringTable.GetString(896);
			this.titleBarPanel.Size = new Size(462, 32);
			this.titleBarPanel.TabIndex = 74;
			this.titleBarPanel.MouseDown += this.titleBarPanel_MouseDown;
			this.titleIconPictureBox.BackColor = Color.Black;
			this.titleIconPictureBox.Image = (Image)componentResourceManager.GetObject(Resources2.StringTable.GetString(928));
			this.titleIconPictureBox.Location = new Point(7, 7);
			this.titleIconPictureBox.Name = Resources2.StringTable.GetString(966);
			this.titleIconPictureBox.Size = new Size(18, 17);
			this.titleIconPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
			this.titleIconPictureBox.TabIndex = 9;
			this.titleIconPictureBox.TabStop = false;
			this.titleLabel.AutoSize = true;
			this.titleLabel.BackColor = Color.Transparent;
			this.titleLabel.Font = new Font(Resources2.StringTable.GetString(48), 9.75f);
			this.titleLabel.Location = new Point(25, 7);
			this.titleLabel.Name = Resources2.StringTable.GetString(168);
			this.titleLabel.Size = new Size(224, 17);
			this.titleLabel.TabIndex = 8;
			this.titleLabel.Text = Resources2.StringTable.GetString(36780);
			this.closeButton.BackColor = Color.FromArgb(0, 122, 185);
			this.closeButton.FlatStyle = FlatStyle.Flat;
			this.closeButton.ForeColor = Color.White;
			this.closeButton.Location = new Point(433, 4);
			this.closeButton.Name = Resources2.StringTable.GetString(1072);
			this.closeButton.Size = new Size(28, 23);
			this.closeButton.TabIndex = 7;
			this.closeButton.Text = Resources2.StringTable.GetString(1090);
			this.closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
			this.closeButton.UseVisualStyleBackColor = false;
			this.closeButton.Click += this.closeButton_Click;
			this.bannerPanel.BackColor = Color.White;
			this.bannerPanel.Controls.Add(this.bannerPictureBox);
			this.bannerPanel.Location = new Point(1, 31);
			this.bannerPanel.Name = Resources2.StringTable.GetString(5618);
			this.bannerPanel.Size = new Size(462, 97);
			this.bannerPanel.TabIndex = 73;
			this.bannerPictureBox.Dock = DockStyle.Fill;
			this.bannerPictureBox.Image = (Image)componentResourceManager.GetObject(Resources2.StringTable.GetString(832));
			this.bannerPictureBox.Location = new Point(0, 0);
			this.bannerPictureBox.Name = Resources2.StringTable.GetString(870);
			this.bannerPictureBox.Size = new Size(462, 97);
			this.bannerPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			this.bannerPictureBox.TabIndex = 44;
			this.bannerPictureBox.TabStop = false;
			this.bannerPictureBox.MouseDown += this.bannerPictureBox_MouseDown;
			this.leftBorderPanel.BackColor = Color.DeepSkyBlue;
			this.leftBorderPanel.Location = new Point(0, -2);
			this.leftBorderPanel.Name = Resources2.StringTable.GetString(1112);
			this.leftBorderPanel.Size = new Size(1, 470);
			this.leftBorderPanel.TabIndex = 76;
			base.AcceptButton = this.okButton;
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(0, 122, 185);
			base.ClientSize = new Size(466, 469);
			base.Controls.Add(this.rightBorderPanel);
			base.Controls.Add(this.titleBarPanel);
			base.Controls.Add(this.bannerPanel);
			base.Controls.Add(this.leftBorderPanel);
			base.Controls.Add(this.buyUrlLabel);
			base.Controls.Add(this.buyCaptionLabel);
			base.Controls.Add(this.supportLabel);
			base.Controls.Add(this.supportCaptionLabel);
			base.Controls.Add(this.licenseeLabel);
			base.Controls.Add(this.companyLabel);
			base.Controls.Add(this.copyrightLabel);
			base.Controls.Add(this.versionLabel);
			base.Controls.Add(this.productNameLabel);
			base.Controls.Add(this.licensedToCaptionLabel);
			base.Controls.Add(this.okButton);
			base.Controls.Add(this.descriptionTextBox);
			base.Controls.Add(this.companyCaptionLabel);
			base.Controls.Add(this.copyrightCaptionLabel);
			base.Controls.Add(this.versionCaptionLabel);
			base.Controls.Add(this.productNameCaptionLabel);
			this.ForeColor = Color.White;
			base.FormBorderStyle = FormBorderStyle.None;
			base.Icon = (Icon)componentResourceManager.GetObject(Resources2.StringTable.GetString(1128));
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = Resources2.StringTable.GetString(36856);
			base.Padding = new Padding(9);
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = Resources2.StringTable.GetString(36856);
			base.Load += this.AboutForm_Load;
			this.MouseDown += this.AboutForm_MouseDown;
			this.titleBarPanel.ResumeLayout(false);
			this.titleBarPanel.PerformLayout();
			((ISupportInitialize)this.titleIconPictureBox).EndInit();
			this.bannerPanel.ResumeLayout(false);
			this.bannerPanel.PerformLayout();
			((ISupportInitialize)this.bannerPictureBox).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private IContainer components;

		private Label productNameCaptionLabel;

		private Label versionCaptionLabel;

		private Label copyrightCaptionLabel;

		private Label companyCaptionLabel;

		private TextBox descriptionTextBox;

		private Button okButton;

		private Label licensedToCaptionLabel;

		private Label productNameLabel;

		private Label versionLabel;

		private Label copyrightLabel;

		private Label companyLabel;

		private Label licenseeLabel;

		private Label supportCaptionLabel;

		private Label supportLabel;

		private Label buyUrlLabel;

		private Label buyCaptionLabel;

		private string licenseeName;

		private Product product;

		private Lisense license;

		private Panel rightBorderPanel;

		private Panel titleBarPanel;

		private PictureBox titleIconPictureBox;

		private Label titleLabel;

		private Button closeButton;

		private Panel bannerPanel;

		private PictureBox bannerPictureBox;

		private Panel leftBorderPanel;
	}
}
