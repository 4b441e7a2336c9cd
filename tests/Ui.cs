using IxreNo.projects.PSTConverter;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PSTConverter.Tests
{
    /// <summary>
    /// Starts the form as the program does and drives it as a user would.
    /// </summary>
    static class Ui
    {
        public static readonly string TestData = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../shared/testdata"));
        public static readonly string Alice = Path.Combine(TestData, "alice.pst");
        public static readonly string Bob = Path.Combine(TestData, "bob@contoso.com.pst");

        // A fresh mailbox store and settings folder for each test.
        public static string NewStore()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pstconverter-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("EWS_STORE", folder);
            Environment.SetEnvironmentVariable("LOCALAPPDATA", folder);
            return folder;
        }

        public static MigrateToOffice365 Start(string password, string mailboxes, params string[] files)
        {
            var form = Program.CreateForm(new[] { "alice@contoso.com", password, mailboxes }.Concat(files).ToArray());
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        public static void WaitFor(Func<bool> condition, int seconds = 60)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Import(MigrateToOffice365 form)
        {
            Get<Button>(form, "buttonMigration").PerformClick();
            WaitFor(() => Get<Button>(form, "buttonMigration").Text == "Completed" && Get<Button>(form, "buttonCancel").Text == "Exit");
        }

        // Acts on the dialog of type T once it is shown (dialogs are modal, so this is set up first).
        public static void WhenShown<T>(Action<T> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !(f is IxreNo.projects.PSTConverter.MigrateToOffice365));
                if (dialog == null)
                    return;
                timer.Dispose();
                act(dialog);
            };
            timer.Start();
        }

        public static int Items(string folder) => Directory.Exists(folder) ? Directory.GetFiles(folder, "*.txt").Length : -1;
    }
}
