/*
 * Checks the main window's state at start: its navigation bands and image lists, and the free
 * edition with no licence, including when a stored key is not a valid licence. It also checks the
 * title buttons and the third File item, which close the window.
 */
using System.Windows.Forms;
using Guifreaks.NavigationBar;
using Microsoft.Win32;
using Xunit;

namespace RensaNix.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void StartsLoadedAsTheFreeEdition()
        {
            RensaNix main = Ui.StartMainWindow();
            Assert.Equal(7, Ui.Field<NaviBar>(main, "naviBar").Controls.Count);
            Assert.Equal(15, Ui.Field<ImageList>(main, "folderImageList").Images.Count);
            Assert.Equal(8, Ui.Field<ImageList>(main, "messageImageList").Images.Count);
            // treeView7 shares the folder image list rather than having its own.
            Assert.Same(Ui.Field<ImageList>(main, "folderImageList"), Ui.Field<TreeView>(main, "treeView7").ImageList);
            Assert.Equal("FREE", main.SoftwareAs);
            Assert.Null(main.CurrentLicense);
            main.Close();
        }

        [Fact]
        public void TitleButtonsMinimizeMaximizeAndClose()
        {
            // With no window manager here the X server keeps a shown window's state, so the state
            // buttons are tried before the window is shown.
            RensaNix hidden = new RensaNix(Program.LoadProduct());
            Ui.Call(hidden, "titleButton1_Click", hidden, System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Minimized, hidden.WindowState);
            // titleButton2 toggles the window: Maximized on the first call, Normal on the second.
            Ui.Call(hidden, "titleButton2_Click", hidden, System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Maximized, hidden.WindowState);
            Ui.Call(hidden, "titleButton2_Click", hidden, System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Normal, hidden.WindowState);
            hidden.Dispose();

            RensaNix main = Ui.StartMainWindow();
            // A left press on the title panel runs its drag handler before the close button
            // disposes the window.
            Ui.Call(main, "titlePanel_MouseDown", main, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Ui.Click(main, "titleButton3");
            Assert.True(main.IsDisposed);

            RensaNix second = Ui.StartMainWindow();
            Ui.Field<ToolStripMenuItem>(second, "fileMenuItem3").PerformClick();
            Assert.True(second.IsDisposed);
        }

        [Fact]
        public void StoredKeyThatIsNoValidLicenceStartsTheFreeEdition()
        {
            // The key path and value name come from the string table, and the stored value is not
            // one the program accepts as a licence.
            string path = Resources2.StringTable.GetString(0x182c);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(path))
            {
                key.SetValue(Resources2.StringTable.GetString(9090), "bm90IGEgbGljZW5jZQ==");
            }
            try
            {
                RensaNix main = Ui.StartMainWindow();
                Assert.Equal("FREE", main.SoftwareAs);
                Assert.Null(main.CurrentLicense);
                main.Close();
            }
            finally
            {
                // The key is removed even when an assert fails, so later runs start with no stored
                // key.
                Registry.CurrentUser.DeleteSubKeyTree(path);
            }
        }
    }
}
