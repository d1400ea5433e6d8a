/*
 * Checks the help actions: activating with no key entered, the About box, and the support and buy
 * pages. The pages are caught by pointing the BROWSER variable at a script that appends each
 * address to a file. Modal windows are answered by Ui.WhileModal steps in the order they open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace RensaNix.Tests
{
    public class HelpTests
    {
        [Fact]
        public void ActivateWithAnEmptyKeyShowsItsMessage()
        {
            RensaNix main = Ui.StartMainWindow();
            List<string> messages = new List<string>();
            Ui.WhileModal(() => Ui.Field<ToolStripButton>(main, "toolStripButton5").PerformClick(),
                Ui.Form<ActivateSoftware>(activate =>
                {
                    // The click is queued with BeginInvoke so that the message box it opens is
                    // handled by the next step, not inside this tick.
                    activate.BeginInvoke(new MethodInvoker(() => Ui.Click(activate, "activateButton")));
                    return true;
                }),
                Ui.MessageBox(messages),
                Ui.Form<ActivateSoftware>(activate =>
                {
                    // This step comes after the message-box step, so it closes the form only once
                    // the box is gone.
                    activate.Close();
                    return true;
                }));
            // The expected text is whatever the string table returns for that id.
            Assert.Equal(new[] { Resources2.StringTable.GetString(25920) }, messages);
            main.Close();
        }

        [Fact]
        public void AboutShowsTheProductItWasGiven()
        {
            RensaNix main = Ui.StartMainWindow();
            Product product = Program.LoadProduct();
            Ui.WhileModal(() => Ui.Field<ToolStripMenuItem>(main, "helpMenuItem4").PerformClick(),
                Ui.Form<Form>(about =>
                {
                    // The window is matched by its type name, so the test needs no reference to
                    // its class.
                    Assert.Equal("AboutForm", about.GetType().Name);
                    Assert.Equal("RensaNix", Ui.Field<Label>(about, "productNameLabel").Text);
                    Assert.Equal(product.pd_support, Ui.Field<Label>(about, "supportLabel").Text);
                    Assert.Equal(product.pd_buyurl, Ui.Field<Label>(about, "buyUrlLabel").Text);
                    Assert.StartsWith("https://", product.pd_buyurl);
                    about.Close();
                    return true;
                }));
            main.Close();
        }

        [Fact]
        public void HelpAndBuyOpenTheirPages()
        {
            // xdg-open hands the address to the command that BROWSER names: here one that records it.
            string record = Path.Combine(Ui.TempFolder(), "pages.txt");
            File.WriteAllText(record + ".sh", "echo \"$1\" >> " + record + "\n");
            Environment.SetEnvironmentVariable("BROWSER", "sh " + record + ".sh");
            RensaNix main = Ui.StartMainWindow();
            Action[] clicks =
            {
                () => Ui.Field<ToolStripMenuItem>(main, "helpMenuItem1").PerformClick(),
                () => Ui.Field<ToolStripMenuItem>(main, "helpMenuItem2").PerformClick(),
                () => Ui.Click(main, "actionButton"),
            };
            for (int i = 0; i < clicks.Length; i++)
            {
                clicks[i]();
                // Each page opens asynchronously, so the loop waits up to 30 s until the file has
                // i + 1 lines; this keeps the addresses recorded in click order.
                DateTime deadline = DateTime.Now.AddSeconds(30);
                while ((File.Exists(record) ? File.ReadAllLines(record).Length : 0) <= i && DateTime.Now < deadline)
                {
                    Thread.Sleep(100);
                }
            }
            string support = ConfigurationManager.AppSettings["SupportPage"];
            string buy = ConfigurationManager.AppSettings["BuyPage"];
            // The first Help item opens the support page; the second Help item and the action
            // button both open the buy page.
            Assert.Equal(new[] { support, buy, buy }, File.ReadAllLines(record));
            main.Close();
        }
    }
}
