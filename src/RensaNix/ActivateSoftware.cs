/*
 * Runs a licence activation dialog. It builds a request address from the product code, the typed
 * email, a machine identifier read through WMI, and the typed key, then downloads the reply and
 * parses it as XML into a Lisense. The licence is accepted only when its STATUS equals an expected
 * string and its signature equals an MD5 digest recomputed by ReadLicense. An accepted reply is
 * gzip-compressed with a length prefix, AES-encrypted and written under the current user's
 * registry, and LoadOfflineKey reverses those steps in mirror order. The window has no border and
 * is dragged through WM_NCLBUTTONDOWN messages.
 */
namespace RensaNix
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.IO.Compression;
    using System.Management;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Microsoft.Win32;

    public class ActivateSoftware : Form
    {
        /// <summary>
        /// Sending WM_NCLBUTTONDOWN with HT_CAPTION makes Windows treat a click as a press on the
        /// caption. This lets the three MouseDown handlers drag the borderless form.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xa1;
        public const int HT_CAPTION = 2;
        /// <summary>
        /// Both EncryptString and DecryptString derive their key and IV from this salt. Changing it
        /// makes keys already stored in the registry undecryptable, so LoadOfflineKey would then
        /// return null through its catch.
        /// </summary>
        private static readonly byte[] EncryptionSalt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");
        private IContainer components;
        private Label productLabel;
        private Panel separatorPanel;
        private TextBox emailTextBox;
        private TextBox licenseKeyTextBox;
        private Label emailLabel;
        private Label licenseKeyLabel;
        private Button activateButton;
        private Button cancelButton;
        private Panel leftBorderPanel;
        private Panel rightBorderPanel;
        private Panel titleBarPanel;
        private PictureBox titleIconPictureBox;
        private Label titleLabel;
        private Button closeButton;
        private Panel bannerPanel;
        private PictureBox bannerPictureBox;
        /// <summary>
        /// ActivateButton_Click fills these three fields before it builds the request address.
        /// </summary>
        private string machineId;
        private string licenseKey;
        private string email;
        private string productCode;
        /// <summary>
        /// SaveOfflineKey and LoadOfflineKey both use this subkey path, so they always read and
        /// write the same location.
        /// </summary>
        private string registryPath;

        [DllImport("user32.dll")]
        public static extern int SendMessage(nint hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, then suspends layout while properties are set. Controls are added
        /// to their parents before layout resumes. The client area is 0x1d0 by 0x12a (464 by 298),
        /// and the one-pixel border panels sit at x 0 and x 0x1ce (462).
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ActivateSoftware));
            this.productLabel = new Label();
            this.separatorPanel = new Panel();
            this.emailTextBox = new TextBox();
            this.licenseKeyTextBox = new TextBox();
            this.emailLabel = new Label();
            this.licenseKeyLabel = new Label();
            this.activateButton = new Button();
            this.cancelButton = new Button();
            this.leftBorderPanel = new Panel();
            this.rightBorderPanel = new Panel();
            this.titleBarPanel = new Panel();
            this.titleIconPictureBox = new PictureBox();
            this.titleLabel = new Label();
            this.closeButton = new Button();
            this.bannerPanel = new Panel();
            this.bannerPictureBox = new PictureBox();
            this.titleBarPanel.SuspendLayout();
            ((ISupportInitialize) this.titleIconPictureBox).BeginInit();
            this.bannerPanel.SuspendLayout();
            ((ISupportInitialize) this.bannerPictureBox).BeginInit();
            base.SuspendLayout();
            this.productLabel.AutoSize = true;
            this.productLabel.BackColor = Color.Transparent;
            this.productLabel.Font = new Font(Resources2.StringTable.GetString(48), 9.75f);
            this.productLabel.Location = new Point(5, 0x88);
            this.productLabel.Name = Resources2.StringTable.GetString(168);
            this.productLabel.Size = new Size(0x63, 0x11);
            this.productLabel.TabIndex = 11;
            this.productLabel.Text = Resources2.StringTable.GetString(25170);
            this.separatorPanel.BackColor = SystemColors.ActiveCaption;
            this.separatorPanel.Location = new Point(5, 160);
            this.separatorPanel.Name = Resources2.StringTable.GetString(912);
            this.separatorPanel.Size = new Size(0x1a9, 1);
            this.separatorPanel.TabIndex = 12;
            this.emailTextBox.Location = new Point(0x6b, 0xd7);
            this.emailTextBox.Name = Resources2.StringTable.GetString(25214);
            this.emailTextBox.Size = new Size(0x133, 20);
            this.emailTextBox.TabIndex = 20;
            this.licenseKeyTextBox.Location = new Point(0x6f, 0xaf);
            this.licenseKeyTextBox.Name = Resources2.StringTable.GetString(21962);
            this.licenseKeyTextBox.Size = new Size(0x12f, 20);
            this.licenseKeyTextBox.TabIndex = 0x13;
            this.emailLabel.AutoSize = true;
            this.emailLabel.BackColor = Color.Transparent;
            this.emailLabel.Font = new Font(Resources2.StringTable.GetString(48), 9.75f);
            this.emailLabel.Location = new Point(5, 0xd7);
            this.emailLabel.Name = Resources2.StringTable.GetString(722);
            this.emailLabel.Size = new Size(0x51, 0x11);
            this.emailLabel.TabIndex = 0x12;
            this.emailLabel.Text = Resources2.StringTable.GetString(25234);
            this.licenseKeyLabel.AutoSize = true;
            this.licenseKeyLabel.BackColor = Color.Transparent;
            this.licenseKeyLabel.Font = new Font(Resources2.StringTable.GetString(48), 9.75f);
            this.licenseKeyLabel.Location = new Point(5, 0xb0);
            this.licenseKeyLabel.Name = Resources2.StringTable.GetString(220);
            this.licenseKeyLabel.Size = new Size(0x38, 0x11);
            this.licenseKeyLabel.TabIndex = 0x11;
            this.licenseKeyLabel.Text = Resources2.StringTable.GetString(25270);
            this.activateButton.FlatStyle = FlatStyle.Flat;
            this.activateButton.Image = (Image) resources.GetObject(Resources2.StringTable.GetString(25296));
            this.activateButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.activateButton.Location = new Point(0x6f, 250);
            this.activateButton.Name = Resources2.StringTable.GetString(786);
            this.activateButton.Size = new Size(0x7d, 0x21);
            this.activateButton.TabIndex = 0x10;
            this.activateButton.Text = Resources2.StringTable.GetString(804);
            this.activateButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.activateButton.UseVisualStyleBackColor = true;
            this.activateButton.Click += new EventHandler(this.ActivateButton_Click);
            this.cancelButton.FlatStyle = FlatStyle.Flat;
            this.cancelButton.ImageAlign = ContentAlignment.MiddleLeft;
            this.cancelButton.Location = new Point(0xf2, 250);
            this.cancelButton.Name = Resources2.StringTable.GetString(680);
            this.cancelButton.Size = new Size(110, 0x21);
            this.cancelButton.TabIndex = 0x15;
            this.cancelButton.Text = Resources2.StringTable.GetString(22174);
            this.cancelButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.leftBorderPanel.BackColor = Color.FromArgb(0xff, 0xc0, 0xc0);
            this.leftBorderPanel.Location = new Point(0, -3);
            this.leftBorderPanel.Name = Resources2.StringTable.GetString(1112);
            this.leftBorderPanel.Size = new Size(1, 300);
            this.leftBorderPanel.TabIndex = 0x40;
            this.rightBorderPanel.BackColor = Color.FromArgb(0xff, 0xc0, 0xc0);
            this.rightBorderPanel.Location = new Point(0x1ce, -2);
            this.rightBorderPanel.Name = Resources2.StringTable.GetString(1096);
            this.rightBorderPanel.Size = new Size(1, 300);
            this.rightBorderPanel.TabIndex = 0x3f;
            this.titleBarPanel.BackColor = Color.Black;
            this.titleBarPanel.Controls.Add(this.titleIconPictureBox);
            this.titleBarPanel.Controls.Add(this.titleLabel);
            this.titleBarPanel.Controls.Add(this.closeButton);
            this.titleBarPanel.Location = new Point(-1, -1);
            this.titleBarPanel.Name = Resources2.StringTable.GetString(0x380);
            this.titleBarPanel.Size = new Size(0x1ce, 0x20);
            this.titleBarPanel.TabIndex = 0x3e;
            this.titleBarPanel.MouseDown += new MouseEventHandler(this.TitleBarPanel_MouseDown);
            this.titleIconPictureBox.BackColor = Color.Black;
            this.titleIconPictureBox.Image = (Image) resources.GetObject(Resources2.StringTable.GetString(0x3a0));
            this.titleIconPictureBox.Location = new Point(4, 8);
            this.titleIconPictureBox.Name = Resources2.StringTable.GetString(0x3c6);
            this.titleIconPictureBox.Size = new Size(0x12, 0x11);
            this.titleIconPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.titleIconPictureBox.TabIndex = 9;
            this.titleIconPictureBox.TabStop = false;
            this.titleLabel.AutoSize = true;
            this.titleLabel.BackColor = Color.Transparent;
            this.titleLabel.Font = new Font(Resources2.StringTable.GetString(48), 9.75f);
            this.titleLabel.Location = new Point(0x16, 8);
            this.titleLabel.Name = Resources2.StringTable.GetString(992);
            this.titleLabel.Size = new Size(0xc2, 0x11);
            this.titleLabel.TabIndex = 8;
            this.titleLabel.Text = Resources2.StringTable.GetString(1008);
            this.closeButton.BackColor = Color.FromArgb(0, 0x7a, 0xb9);
            this.closeButton.FlatStyle = FlatStyle.Flat;
            this.closeButton.ForeColor = Color.White;
            this.closeButton.Location = new Point(430, 5);
            this.closeButton.Name = Resources2.StringTable.GetString(0x430);
            this.closeButton.Size = new Size(0x1c, 0x17);
            this.closeButton.TabIndex = 7;
            this.closeButton.Text = Resources2.StringTable.GetString(1090);
            this.closeButton.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new EventHandler(this.CloseButton_Click);
            this.bannerPanel.BackColor = Color.White;
            this.bannerPanel.Controls.Add(this.bannerPictureBox);
            this.bannerPanel.Location = new Point(-1, 30);
            this.bannerPanel.Name = Resources2.StringTable.GetString(5618);
            this.bannerPanel.Size = new Size(0x1ce, 0x61);
            this.bannerPanel.TabIndex = 0x3d;
            this.bannerPictureBox.Dock = DockStyle.Fill;
            this.bannerPictureBox.Image = (Image) resources.GetObject(Resources2.StringTable.GetString(0x340));
            this.bannerPictureBox.Location = new Point(0, 0);
            this.bannerPictureBox.Name = Resources2.StringTable.GetString(870);
            this.bannerPictureBox.Size = new Size(0x1ce, 0x61);
            this.bannerPictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
            this.bannerPictureBox.TabIndex = 0x2c;
            this.bannerPictureBox.TabStop = false;
            this.bannerPictureBox.MouseDown += new MouseEventHandler(this.BannerPictureBox_MouseDown);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 0x7a, 0xb9);
            base.ClientSize = new Size(0x1d0, 0x12a);
            base.Controls.Add(this.leftBorderPanel);
            base.Controls.Add(this.rightBorderPanel);
            base.Controls.Add(this.titleBarPanel);
            base.Controls.Add(this.bannerPanel);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.emailTextBox);
            base.Controls.Add(this.licenseKeyTextBox);
            base.Controls.Add(this.emailLabel);
            base.Controls.Add(this.licenseKeyLabel);
            base.Controls.Add(this.activateButton);
            base.Controls.Add(this.separatorPanel);
            base.Controls.Add(this.productLabel);
            this.ForeColor = Color.White;
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject(Resources2.StringTable.GetString(1128));
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.Name = Resources2.StringTable.GetString(25326);
            this.Text = Resources2.StringTable.GetString(0x888);
            base.Load += new EventHandler(this.ActivateSoftware_Load);
            base.MouseDown += new MouseEventHandler(this.ActivateSoftware_MouseDown);
            this.titleBarPanel.ResumeLayout(false);
            this.titleBarPanel.PerformLayout();
            ((ISupportInitialize) this.titleIconPictureBox).EndInit();
            this.bannerPanel.ResumeLayout(false);
            this.bannerPanel.PerformLayout();
            ((ISupportInitialize) this.bannerPictureBox).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public Lisense CurrentLicense { get; set; }
        /// <summary>
        /// Must be assigned before the form loads, because ActivateSoftware_Load and every
        /// MessageBox call read pd_title from it without a null check.
        /// </summary>
        public Product ProductInfo { get; set; }

        public ActivateSoftware()
        {
            this.machineId = "";
            this.licenseKey = "";
            this.email = "";
            this.productCode = Resources2.StringTable.GetString(0x1800);
            this.registryPath = Resources2.StringTable.GetString(0x182c);
            // The fields are set before InitializeComponent runs, so they are ready before any
            // event can fire.
            this.InitializeComponent();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Output format is base64 of a 4-byte uncompressed length (in BitConverter byte order)
        /// followed by the gzip data. For "abc" the prefix holds 3, which DecompressString later
        /// uses as its buffer size.
        /// </summary>
        public string CompressString(string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            MemoryStream inputStream = new MemoryStream();
            // leaveOpen keeps the MemoryStream usable after the gzip stream is disposed, and
            // disposing it is what writes the gzip trailer.
            using (GZipStream gZipStream = new GZipStream(inputStream, CompressionMode.Compress, leaveOpen: true))
            {
                gZipStream.Write(bytes, 0, bytes.Length);
            }
            // Rewinds the stream so the whole compressed output is copied out.
            inputStream.Position = 0L;
            byte[] array = new byte[inputStream.Length];
            inputStream.Read(array, 0, array.Length);
            byte[] array2 = new byte[array.Length + 4];
            Buffer.BlockCopy(array, 0, array2, 4, array.Length);
            Buffer.BlockCopy(BitConverter.GetBytes(bytes.Length), 0, array2, 0, 4);
            return Convert.ToBase64String(array2);
        }

        private void SaveOfflineKey(string data)
        {
            string name = registryPath;
            // CreateSubKey opens the key or creates it, so each successful activation overwrites
            // the stored value.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(name);
            key.SetValue(Resources2.StringTable.GetString(9090), data, RegistryValueKind.String);
        }

        /// <summary>
        /// Reads the 4-byte length prefix, copies the remaining gzip bytes into a stream, and
        /// decompresses into a buffer of exactly that length. A prefix of 3, for example, yields a
        /// 3-byte buffer decoded as UTF-8.
        /// </summary>
        public string DecompressString(string compressedText)
        {
            byte[] buffer = Convert.FromBase64String(compressedText);
            using (MemoryStream stream = new MemoryStream())
            {
                int num = BitConverter.ToInt32(buffer, 0);
                stream.Write(buffer, 4, buffer.Length - 4);
                byte[] buffer2 = new byte[num];
                stream.Position = 0L;
                using (GZipStream stream2 = new GZipStream(stream, CompressionMode.Decompress))
                {
                    stream2.Read(buffer2, 0, buffer2.Length);
                }
                return Encoding.UTF8.GetString(buffer2);
            }
        }

        /// <summary>
        /// Returns the MD5 digest with each byte formatted by a string-table format string.
        /// Encoding.Default is the system code page, so non-ASCII input can hash differently across
        /// machines.
        /// </summary>
        public string getMd5Hash(string input)
        {
            MD5 md = MD5.Create();
            byte[] bytes = md.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                builder.Append(bytes[i].ToString(Resources2.StringTable.GetString(0x248c)));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Key (0x20 bytes) and IV (0x10 bytes) are drawn one after the other from the same PBKDF2
        /// stream built from a fixed passphrase and the salt. Equal inputs therefore always give
        /// equal ciphertext, and DecryptString must derive them in the same order.
        /// </summary>
        private static string EncryptString(string plainText)
        {
            string otpRRV = Resources2.StringTable.GetString(6714);
            byte[] bytes = Encoding.Unicode.GetBytes(plainText);
            using (Aes algorithm = Aes.Create())
            {
                Rfc2898DeriveBytes bytes2 = new Rfc2898DeriveBytes(otpRRV, EncryptionSalt);
                algorithm.Key = bytes2.GetBytes(0x20);
                algorithm.IV = bytes2.GetBytes(0x10);
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream stream2 = new CryptoStream(stream, algorithm.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        stream2.Write(bytes, 0, bytes.Length);
                        // Closing flushes the final padded block before ToArray reads the stream.
                        stream2.Close();
                    }
                    plainText = Convert.ToBase64String(stream.ToArray());
                }
            }
            return plainText;
        }

        private void ActivateButton_Click(object e, EventArgs i)
        {
            // If WMI returns several objects, the last one wins. If it returns none, machineId
            // keeps its previous value, which starts empty.
            foreach (ManagementObject obj2 in new ManagementObjectSearcher(Resources2.StringTable.GetString(0x1a78)).Get())
            {
                this.machineId = obj2[Resources2.StringTable.GetString(6838)].ToString();
            }
            // Only the key is required here; an empty email is still sent.
            if (this.licenseKeyTextBox.Text != "")
            {
                this.licenseKey = this.licenseKeyTextBox.Text;
                this.email = this.emailTextBox.Text;
                Lisense license = new Lisense();
                string compressed = "";
                // The address is plain concatenation of string-table pieces and field values, with
                // no escaping applied to the inputs.
                string str2 = Resources2.StringTable.GetString(25362) + this.productCode + Resources2.StringTable.GetString(25482) + this.email + Resources2.StringTable.GetString(25502) + this.machineId + Resources2.StringTable.GetString(25524) + this.licenseKey;
                byte[] buffer2 = null;
                // A failed download leaves buffer2 null, so the method ends without any message.
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        buffer2 = client.DownloadData(str2);
                    }
                }
                catch
                {
                }
                if (buffer2 != null)
                {
                    string str3 = Encoding.GetEncoding(Resources2.StringTable.GetString(0x1b4c)).GetString(buffer2);
                    if ((str3 != "") || (str3 != null))
                    {
                        try
                        {
                            // An empty reply shows the same message as a reply that fails to
                            // parse.
                            if (str3 == "")
                            {
                                MessageBox.Show(Resources2.StringTable.GetString(25542), this.ProductInfo.pd_title);
                                return;
                            }
                            // The reply is compressed and encrypted before validation but stored
                            // only if validation passes. The order compress-then-encrypt is what
                            // LoadOfflineKey undoes.
                            compressed = EncryptString(this.CompressString(str3));
                            // ReadLicense runs outside the inner try. A missing XML element makes
                            // Element return null, and the resulting exception lands in the outer
                            // catch at 396.
                            string data = this.ReadLicense(str3, license, compressed);
                            try
                            {
                                // The comparison is exact and case-sensitive. It works because
                                // ReadLicense returns uppercase hex, so the signature must be sent
                                // in uppercase.
                                if ((license.STATUS == Resources2.StringTable.GetString(9340)) && (license.signature == data))
                                {
                                    this.SaveOfflineKey(compressed);
                                    MessageBox.Show(Resources2.StringTable.GetString(25622), this.ProductInfo.pd_title);
                                    // On success, this starts a hidden process whose arguments
                                    // embed Application.ExecutablePath, then exits this
                                    // application.
                                    ProcessStartInfo info = new ProcessStartInfo
                                    {
                                        Arguments = Resources2.StringTable.GetString(25700) + Application.ExecutablePath + Resources2.StringTable.GetString(25758),
                                        WindowStyle = ProcessWindowStyle.Hidden,
                                        CreateNoWindow = true,
                                        FileName = Resources2.StringTable.GetString(25764)
                                    };
                                    Process.Start(info);
                                    Application.Exit();
                                }
                                else
                                {
                                    MessageBox.Show(Resources2.StringTable.GetString(25782), this.ProductInfo.pd_title);
                                }
                            }
                            catch (Exception exception)
                            {
                                // Exceptions raised while saving or starting the process show
                                // their own message text.
                                MessageBox.Show(exception.Message, this.ProductInfo.pd_title);
                            }
                        }
                        catch
                        {
                            MessageBox.Show(Resources2.StringTable.GetString(25542), this.ProductInfo.pd_title);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources2.StringTable.GetString(25920), this.ProductInfo.pd_title);
            }
        }

        /// <summary>
        /// Fills the licence from the licence XML and returns the signature that it must carry.
        /// </summary>
        private string ReadLicense(string str3, Lisense license, string compressed)
        {
            string data = "";
            foreach (XElement element in XDocument.Parse(str3).Root.Elements(Resources2.StringTable.GetString(9132)))
            {
                license.Product = element.Element(Resources2.StringTable.GetString(9150)).Value.ToString();
                license.Plan = element.Element(Resources2.StringTable.GetString(9168)).Value.ToString();
                license.email_id = element.Element(Resources2.StringTable.GetString(9180)).Value.ToString();
                license.machine_id = element.Element(Resources2.StringTable.GetString(9200)).Value.ToString();
                license.serial_no = element.Element(Resources2.StringTable.GetString(9224)).Value.ToString();
                license.start_date = element.Element(Resources2.StringTable.GetString(9246)).Value.ToString();
                license.expire_date = element.Element(Resources2.StringTable.GetString(9270)).Value.ToString();
                license.signature = element.Element(Resources2.StringTable.GetString(9312)).Value.ToString();
                data = Resources2.StringTable.GetString(9334) + license.Product + license.serial_no + license.start_date + license.expire_date + Resources2.StringTable.GetString(9334);
                data = data.ToLower();
                data = this.getMd5Hash(data);
                data = data.ToUpper();
                license.STATUS = element.Element(Resources2.StringTable.GetString(9296)).Value.ToString();
                license.OffLineKey = compressed;
            }
            return data;
        }

        /// <summary>
        /// Reads back the key that SaveOfflineKey stored and checks it as ActivateButton_Click
        /// does; null when there is none or it is not a valid licence.
        /// </summary>
        public Lisense LoadOfflineKey()
        {
            // Any failure, such as bad base64, a padding error from the wrong key, or corrupt gzip
            // or XML, ends in the catch and returns null.
            try
            {
                RegistryKey key = Registry.CurrentUser.OpenSubKey(registryPath);
                // A missing subkey, missing value or non-string value all count as no stored key.
                string compressed = key == null ? null : key.GetValue(Resources2.StringTable.GetString(9090)) as string;
                if (string.IsNullOrEmpty(compressed))
                {
                    return null;
                }
                Lisense license = new Lisense();
                string data = this.ReadLicense(this.DecompressString(DecryptString(compressed)), license, compressed);
                if ((license.STATUS == Resources2.StringTable.GetString(9340)) && (license.signature == data))
                {
                    return license;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Mirrors EncryptString: same passphrase, same salt and the same key-then-IV derivation
        /// order, with decoding as UTF-16 to match Encoding.Unicode.
        /// </summary>
        private static string DecryptString(string cipherText)
        {
            string otpRRV = Resources2.StringTable.GetString(6714);
            byte[] bytes = Convert.FromBase64String(cipherText);
            using (Aes algorithm = Aes.Create())
            {
                Rfc2898DeriveBytes bytes2 = new Rfc2898DeriveBytes(otpRRV, EncryptionSalt);
                algorithm.Key = bytes2.GetBytes(0x20);
                algorithm.IV = bytes2.GetBytes(0x10);
                using (MemoryStream stream = new MemoryStream())
                {
                    using (CryptoStream stream2 = new CryptoStream(stream, algorithm.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        // Disposing the CryptoStream at the end of this block flushes and strips
                        // the padding. ToArray is read after that, so the last block is included.
                        stream2.Write(bytes, 0, bytes.Length);
                    }
                    return Encoding.Unicode.GetString(stream.ToArray());
                }
            }
        }

        private void ActivateSoftware_Load(object sender, EventArgs e)
        {
            // Appends the product title to the designer text, so ProductInfo must already be set
            // when the form loads.
            this.productLabel.Text = this.productLabel.Text + Resources2.StringTable.GetString(0x2a) + this.ProductInfo.pd_title;
        }

        /// <summary>
        /// This handler and the next two are identical. The banner picture fills its panel, so a
        /// click there never reaches the form's own handler, and each surface needs its own copy.
        /// </summary>
        private void ActivateSoftware_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void BannerPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void TitleBarPanel_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
