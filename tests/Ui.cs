/*
 * Gives the tests their ways of driving the program. WhileModal runs an action while a queue of
 * steps answers the modal windows it opens. Field, Call and Click reach private controls and
 * handlers by name through reflection. StartMainWindow, Open and Node start the window, load a
 * mailbox and find tree nodes, while TempFolder and LargeMailbox make fresh folders and files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RensaNix.Tests
{
    /// <summary>
    /// Drives the program's modal windows from the test: while an action runs its modal loops, a
    /// timer hands the newest open window to each step in turn until the step is done with it.
    /// </summary>
    internal static class Ui
    {
        /// <summary>
        /// The sample mailbox is found four directories above the test output folder.
        /// </summary>
        public static readonly string Sample = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/sample.ost"));

        public static void WhileModal(Action action, params Func<Form, bool>[] steps)
        {
            Queue<Func<Form, bool>> queue = new Queue<Func<Form, bool>>(steps);
            // The whole action has a 60 s limit; any tick after that fails the test.
            DateTime deadline = DateTime.Now.AddSeconds(60);
            // A Windows Forms timer ticks on the UI thread, so its ticks keep running while the
            // action sits inside a modal loop.
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Assert.True(DateTime.Now < deadline, "a modal window was not handled in time");
                // The last form in OpenForms is taken to be the newest window, on top.
                Form top = Application.OpenForms.Count == 0 ? null : Application.OpenForms[Application.OpenForms.Count - 1];
                // Only the head step is offered the window; if it returns false, it stays queued
                // for the next tick 50 ms later.
                if (queue.Count > 0 && top != null && top.Visible && queue.Peek()(top))
                {
                    queue.Dequeue();
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            // Every step must have run, so a window that never showed up fails the test.
            Assert.Empty(queue);
        }

        /// <summary>A step that closes a message box once it shows, keeping its text.</summary>
        public static Func<Form, bool> MessageBox(List<string> texts)
        {
            HashSet<Form> seen = new HashSet<Form>();
            return form =>
            {
                // Message boxes are recognised by their private msgbox_text field; for any other
                // form the step returns false.
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                // The seen set keeps a box from being recorded twice when another tick reaches it
                // before Close has run.
                if (text == null || !seen.Add(form))
                {
                    return false;
                }
                texts.Add((string)text.GetValue(form));
                // The close is queued with BeginInvoke so that it happens after this tick returns.
                form.BeginInvoke(new MethodInvoker(form.Close));
                return true;
            };
        }

        public static Func<Form, bool> Form<T>(Func<T, bool> step) where T : Form
        {
            return form => form is T && step((T)form);
        }

        public static T Field<T>(object owner, string name)
        {
            // GetField returns null for a missing name, so a misspelt field fails here with a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static void Call(object owner, string name, params object[] arguments)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, arguments);
        }

        public static void Click(Control owner, string name)
        {
            Field<Button>(owner, name).PerformClick();
        }

        public static RensaNix StartMainWindow()
        {
            RensaNix main = new RensaNix(Program.LoadProduct());
            main.Show();
            // DoEvents lets the messages left pending by Show be handled before the test touches
            // the window.
            Application.DoEvents();
            return main;
        }

        /// <summary>Opens a mailbox file through File item 1 and the load dialog.</summary>
        public static void Open(RensaNix main, string file, string tempFolder, params Func<Form, bool>[] after)
        {
            List<Func<Form, bool>> steps = new List<Func<Form, bool>>();
            steps.Add(Form<BrowseLoadDialog>(dialog =>
            {
                dialog.OSTFilePath = file;
                dialog.EDBTempPath = tempFolder;
                // Any steps passed in after run after this one, within the same File menu click.
                Click(dialog, "advanceRecoveryButton");
                return true;
            }));
            steps.AddRange(after);
            WhileModal(() => Field<ToolStripMenuItem>(main, "fileMenuItem1").PerformClick(), steps.ToArray());
        }

        public static TreeNode Node(RensaNix main, string tree, string path)
        {
            TreeNodeCollection nodes = Field<TreeView>(main, tree).Nodes;
            TreeNode node = null;
            // Each part is matched by exact text at its level; if two siblings match, the last one
            // wins.
            foreach (string name in path.Split('/'))
            {
                node = null;
                foreach (TreeNode candidate in nodes)
                {
                    if (candidate.Text == name)
                    {
                        node = candidate;
                    }
                }
                Assert.NotNull(node);
                nodes = node.Nodes;
            }
            return node;
        }

        public static string TempFolder()
        {
            // A new GUID on each call makes every folder unique.
            string folder = Path.Combine(Path.GetTempPath(), "RensaNix.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>A mailbox with one mail folder of the given number of items.</summary>
        public static string LargeMailbox(string folder, int items)
        {
            // The file is written as XML: a root folder holding one Bulk folder of IPM.Note items,
            // with subjects Item 0 to Item items-1.
            System.Text.StringBuilder xml = new System.Text.StringBuilder("<folder name=\"Root - Mailbox\" id=\"1\"><folder name=\"Bulk\" class=\"IPF.Note\" id=\"2\">");
            for (int i = 0; i < items; i++)
            {
                xml.Append("<item class=\"IPM.Note\"><SenderEmailAddress>a@example.com</SenderEmailAddress><Subject>Item " + i + "</Subject><Body>Text</Body></item>");
            }
            string file = Path.Combine(folder, "large.ost");
            File.WriteAllText(file, xml.Append("</folder></folder>").ToString());
            return file;
        }
    }
}
