using BrightIdeasSoftware;
using IxreNo.projects.PSTConverter;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using vsoftware_comman_api;
using Xunit;

namespace PSTConverter.Tests
{
    public class FormTests
    {
        static string[] Rows(MigrateToOffice365 form, string list) =>
            Ui.Get<ObjectListView>(form, list).Items.Cast<ListViewItem>().Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();

        [Fact]
        public void StartListsEachFileWithItsFoldersMappedToItsMailbox()
        {
            Ui.NewStore();
            var form = Ui.Start("secret", "alice@contoso.com,bob@contoso.com", Ui.Alice, Ui.Bob);
            Assert.Equal(new[] { Ui.Alice + " | alice@contoso.com | Pending", Ui.Bob + " | bob@contoso.com | Pending" }, Rows(form, "objectListView1"));
            Assert.Equal(new[] { "alice.pst", "bob@contoso.com.pst" }, form.treeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(@"alice.pst\Inbox\Projects", form.sourceFileListData[0].FolderList.Single(f => f.folderInfo.DisplayName == "Projects").FullPath);
            Assert.Contains(@"Top of Personal Folders\Archive {2019}$", form.sourceFileListData[1].FolderList.Select(f => f.RetriveFullPath));
            form.Close();
        }

        [Fact]
        public void StartFallsBackToTheSignInUserAndLeavesOutAFileThatCannotBeOpened()
        {
            Ui.NewStore();
            bool shown = false;
            Ui.WhenShown<Form>(box => { shown = true; box.Close(); });
            var form = Ui.Start("secret", "carol@contoso.com", Ui.Bob, typeof(Ui).Assembly.Location);
            Assert.True(shown);
            Assert.Equal(new[] { Ui.Bob + " | alice@contoso.com | Pending" }, Rows(form, "objectListView1"));
            form.Close();
        }

        [Fact]
        public void ImportSignsInAndSavesEachCheckedFolderToTheMappedMailbox()
        {
            string store = Ui.NewStore();
            var form = Ui.Start("secret", "alice@contoso.com,bob@contoso.com", Ui.Alice, Ui.Bob);
            form.treeView.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "Contacts").Checked = false;
            Ui.Import(form);

            string alice = Path.Combine(store, "alice@contoso.com", "alice");
            Assert.Equal(new[] { 3, 2, 1, 1, 2 }, new[] { "Inbox", "Inbox/Projects", "Sent Items", "Calendar", "Contacts" }.Select(f => Ui.Items(Path.Combine(alice, f))));
            Assert.Equal(new[] { "Calendar", "Contacts", "Inbox", "Sent Items" }, Directory.GetDirectories(alice).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("IPF.Appointment", File.ReadAllText(Path.Combine(alice, "Calendar", ".class")));
            Assert.Contains("Class: IPM.Note\nSubject: Quarterly report\nFrom: Carol Jones <carol@example.com>\n\nPlease find the Q1 numbers summarised below.",
                Directory.GetFiles(Path.Combine(alice, "Inbox")).Select(File.ReadAllText));
            // Demo mode: at most 31 messages a folder.
            string bob = Path.Combine(store, "bob@contoso.com", "bob@contoso.com");
            Assert.Equal(new[] { 31, 2, -1 }, new[] { "Inbox", "Archive {2019}$", "Contacts" }.Select(f => Ui.Items(Path.Combine(bob, f))));

            Assert.Contains(@"Top of Personal Folders\Inbox\Projects | 2 | 2", Rows(form, "fastObjectListView1"));
            Assert.Contains(@"Top of Personal Folders\Inbox | 35 | 31", Rows(form, "fastObjectListView1"));
            Assert.All(Rows(form, "objectListView1"), r => Assert.EndsWith("| Completed", r));
            Assert.StartsWith("alice@contoso.com Tokan Expire Time : ", Ui.Get<Label>(form, "labelTokan").Text);
            Assert.InRange((form._access_paramiter.session_expire_time - DateTimeOffset.Now).TotalMinutes, 55, 61);
            form.Close();
        }

        [Fact]
        public void ImportRenewsATokenThatExpiresWithinTenMinutes()
        {
            string store = Ui.NewStore();
            var form = Ui.Start("secret", "alice@contoso.com", Ui.Alice);
            var access = form._access_paramiter;
            string firstToken = access.GetAccessToken(access).Result.AccessToken;
            access.exservices = form.exservices = new ExchangeService { Credentials = new OAuthCredentials(firstToken) };
            access.exservices.HttpHeaders.Add("X-AnchorMailbox", "alice@contoso.com");
            access.session_expire_time = DateTimeOffset.Now.AddMinutes(5);
            Ui.Import(form);
            Ui.WaitFor(() => access.authResult != null);
            Assert.NotEqual(firstToken, access.authResult.AccessToken);
            Assert.InRange((access.session_expire_time - DateTimeOffset.Now).TotalMinutes, 55, 61);
            Assert.Equal(3, Ui.Items(Path.Combine(store, "alice@contoso.com", "alice", "Inbox")));
            form.Close();
        }

        [Fact]
        public void ImportWithAFailedSignInShowsTheErrorAndEnds()
        {
            string store = Ui.NewStore();
            var form = Ui.Start("", "alice@contoso.com", Ui.Alice);
            bool shown = false;
            Ui.WhenShown<Form>(box => { shown = true; box.Invoke((Action)box.Close); });
            Ui.Import(form);
            Assert.True(shown);
            Assert.False(Directory.Exists(Path.Combine(store, "alice@contoso.com")));
            Assert.Equal(new[] { Ui.Alice + " | alice@contoso.com | Error" }, Rows(form, "objectListView1"));
            form.Close();
        }

        [Fact]
        public void UploadWithoutATokenGivesNoFolderAndAnErrorText()
        {
            Ui.NewStore();
            var lib = new O365_Lib(new ExchangeService(), null, "alice@contoso.com");
            Assert.Null(lib.InitFolderPathID(@"alice\Inbox", ""));
            string result = lib.ImportOffice365Server("IPM.Note", new Aspose.Email.Mapi.MapiMessage { Subject = "Hello" });
            Assert.Contains("Error", result);
            Assert.Contains("(401) Unauthorized", result);
        }

        [Fact]
        public void MappingDialogChangesTheFilesMailboxAndCancelKeepsIt()
        {
            string store = Ui.NewStore();
            var form = Ui.Start("secret", "alice@contoso.com,bob@contoso.com", Ui.Alice);
            Ui.WhenShown<EWS_Mapping>(dialog =>
            {
                Assert.Equal("alice@contoso.com", Ui.Get<ComboBox>(dialog, "comboBoxMailbox").Text);
                Ui.Get<ComboBox>(dialog, "comboBoxMailbox").SelectedItem = "bob@contoso.com";
                Ui.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Ui.Get<Button>(form, "button1").PerformClick();
            Ui.WhenShown<EWS_Mapping>(dialog =>
            {
                Ui.Get<ComboBox>(dialog, "comboBoxMailbox").SelectedItem = "alice@contoso.com";
                Ui.Get<Button>(dialog, "buttonCancel").PerformClick();
            });
            Ui.Get<Button>(form, "button1").PerformClick();
            Assert.Equal(new[] { Ui.Alice + " | bob@contoso.com | Pending" }, Rows(form, "objectListView1"));

            Ui.Import(form);
            Assert.Equal(3, Ui.Items(Path.Combine(store, "bob@contoso.com", "alice", "Inbox")));
            Assert.False(Directory.Exists(Path.Combine(store, "alice@contoso.com", "alice")));
            form.Close();
        }

        [Fact]
        public void FolderReplacementNamesTheNewFolderAndIsKeptForTheNextStart()
        {
            string store = Ui.NewStore();
            var form = Ui.Start("secret", "bob@contoso.com", Ui.Bob);
            Ui.WhenShown<FolderMappingReplace>(dialog =>
            {
                var row = Ui.Get<DataGridView>(dialog, "dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Archive {2019}$");
                Assert.Equal("Archive 2019", row.Cells[1].Value);
                row.Cells[1].Value = "Old Archive";
                Ui.Get<Button>(dialog, "buttonOK").PerformClick();
            });
            Ui.Get<CheckBox>(form, "checkBoxMappingFolder").Checked = true;
            Ui.Import(form);
            string bob = Path.Combine(store, "bob@contoso.com", "bob@contoso.com");
            Assert.Equal(2, Ui.Items(Path.Combine(bob, "Old Archive")));
            Assert.False(Directory.Exists(Path.Combine(bob, "Archive {2019}$")));
            form.Close();

            form = Ui.Start("secret", "bob@contoso.com", Ui.Bob);
            string kept = null;
            Ui.WhenShown<FolderMappingReplace>(dialog =>
            {
                kept = (string)Ui.Get<DataGridView>(dialog, "dataGridView1").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Archive {2019}$").Cells[1].Value;
                dialog.Close();
            });
            Ui.Get<CheckBox>(form, "checkBoxMappingFolder").Checked = true;
            Assert.Equal("Old Archive", kept);
            form.Close();
        }
    }
}
