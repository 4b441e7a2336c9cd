/*
 * Imports folders from PST/OST files into Exchange mailboxes through EWS, with one source file per
 * row. On load, each file without a mailbox gets one whose local part matches its file name, or
 * the default user, and the user can change this in a mapping dialog. "Import Now" starts a
 * BackgroundWorker running LoadData, which opens each file, keeps only folders whose tree node is
 * checked, resolves the destination folder through O365_Lib and uploads every message, retrying
 * while the server reports it is busy. Progress flows through ReportingMessage, which also calls
 * RefreshTokan before each update. The worker and UI share cancel_process, ews_refresh,
 * exservices, tempLog and o365_Lib.
 */
using Aspose.Email.Mapi;
using Aspose.Email.Storage.Pst;
using BrightIdeasSoftware;
using Microsoft.Exchange.WebServices.Data;
using Microsoft.Identity.Client;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using vsoftware_comman_api;

namespace IxreNo.projects.PSTConverter
{
    public partial class MigrateToOffice365 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Login settings and token state shared with RefreshTokan. It reads the login type, expiry
        /// time, client and tenant ids and the existing ExchangeService, and stores the new
        /// AuthenticationResult and service back here.
        /// </summary>
        public AccessParameters _access_paramiter { get; set; }
        /// <summary>
        /// Set only by the Cancel button while a run is active. LoadData clears it at the start of
        /// each run and checks it between files, between folders and before each message, so the
        /// message being uploaded always finishes first.
        /// </summary>
        bool cancel_process = false;
        /// <summary>
        /// When this is "Demo", LoadData stops each folder once 31 messages have been counted,
        /// because the check runs before each message and breaks when the count is above 30.
        /// </summary>
        public string SoftwareAs { get; set; }
        public Product pd { get; set; }
        /// <summary>
        /// Folder list of the source file being imported, reassigned from each sourceFileList in
        /// turn by LoadData.
        /// </summary>
        public List<clsFolderList> FolderList { get; set; }
        /// <summary>
        /// Mailbox given to any source file whose name matches no entry in MailBoxList during load.
        /// </summary>
        public string defaultusername { get; set; }
        public string usertype { get; set; }
        public string tempPath { get; set; }
        /// <summary>
        /// Source folder tree. Its nodes are flattened into ListTreeNode at load, and their Checked
        /// state decides which folders are imported.
        /// </summary>
        public TreeView treeView { get; set; }
        public List<sourceFileList> sourceFileListData { get; set; }
        /// <summary>
        /// Target mailbox of the file being imported; passed to each new O365_Lib.
        /// </summary>
        string currentmailbox = "";
        /// <summary>
        /// Every node below the tree's root nodes, in depth-first order. Root nodes themselves are
        /// not added, so CheckFolderForSave returns false for a root's path.
        /// </summary>
        List<TreeNode> ListTreeNode = new List<TreeNode>();
        /// <summary>
        /// Mailbox addresses used for automatic matching at load and offered in the mapping dialog.
        /// When it is empty, ColumnMapping and ChangeMappingField do nothing.
        /// </summary>
        public List<string> MailBoxList { get; set; }
        /// <summary>
        /// The open mapping dialog, or null. ColumnMapping opens a dialog only while this is null,
        /// so a second click or Enter cannot open another one; the FormClosed handler sets it back
        /// to null.
        /// </summary>
        EWS_Mapping szFrmMapping = null;
        /// <summary>
        /// File name of the current source without extension. It becomes the top folder of every
        /// destination path, so "backup.pst" imports under "backup".
        /// </summary>
        string DestinationStoreName = "";
        string SourceOSTPath = "";
        public bool connecting_thread { get; set; }
        /// <summary>
        /// Storage opened for the current file inside a using block. It is disposed once all of
        /// that file's folders have been processed.
        /// </summary>
        PersonalStorage personalStorage = null;

        PersonalStorage pst = null;

        /// <summary>
        /// EWS connection used for the import. LoadData may take it from _access_paramiter, and
        /// RefreshTokan replaces it after acquiring a token.
        /// </summary>
        public ExchangeService exservices { get; set; }

        Folder CurrentFolder = null;
        FolderInfo currentFolder = null;
        Folder ContactCurrentFolder = null;
        Folder CalendarCurrentFolder = null;

        List<savingLogProgress> MessageLog;
        /// <summary>
        /// Progress row for the folder being imported. It is created on the UI thread, updated by
        /// the worker with the saved count, and redrawn through ReportingMessage.
        /// </summary>
        savingLogProgress tempLog = null;
        /// <summary>
        /// Import helper for the current file. A new one is created per file and bound to that
        /// file's mailbox, and RefreshTokan hands it a newly built service.
        /// </summary>
        O365_Lib o365_Lib;
        /// <summary>
        /// Location of the folder-mapping file handed to the FolderMappingReplace dialog.
        /// </summary>
        string MappingPath = "";
        /// <summary>
        /// Folder-name replacements applied by getFolderPath while the mapping checkbox is checked.
        /// Entries are unique by source_folder because _addMappingFolder skips repeats.
        /// </summary>
        private List<MappingFolderReplace> _mappingFolders = new List<MappingFolderReplace>();
        /// <summary>
        /// The designer code must run first, because the region below reads panelDesktop's size.
        /// </summary>
        public MigrateToOffice365()
        {
            InitializeComponent();

            // Clips the panel to a rounded rectangle with a 4-pixel corner ellipse. The region is
            // built from the panel's size at construction time.
            panelDesktop.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, panelDesktop.Width, panelDesktop.Height, 4, 4));
        }

        /// <summary>
        /// GDI function that returns a handle to a rounded-rectangle region, which Region.FromHrgn
        /// wraps.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,     // x-coordinate of upper-left corner
            int nTopRect,      // y-coordinate of upper-left corner
            int nRightRect,    // x-coordinate of lower-right corner
            int nBottomRect,   // y-coordinate of lower-right corner
            int nWidthEllipse, // width of ellipse
            int nHeightEllipse // height of ellipse
        );

        /// <summary>
        /// Expects sourceFileListData, MailBoxList, defaultusername and treeView to have been set
        /// before the form is shown. It fills in missing mailbox mappings, shows the files in the
        /// list view and flattens the folder tree for CheckFolderForSave.
        /// </summary>
        private void MigrateToOffice365_Load(object sender, EventArgs e)
        {
            try
            {
                foreach (sourceFileList tempSourceFile in sourceFileListData)
                {
                    // Files that already have a mailbox keep it; only empty ones are matched here.
                    if (string.IsNullOrEmpty(tempSourceFile.Mailbox))
                    {
                        try
                        {
                            // Every file matched here starts as "Pending" until LoadData sets
                            // "Running".
                            tempSourceFile.Status = "Pending";
                            bool mailboxFound = false;
                            string fileMailbox = tempSourceFile.FileName;
                            string[] fileNameParts = fileMailbox.Split('@');
                            if (fileNameParts.Count() > 1)
                            {
                                fileMailbox = fileNameParts[0];
                            }
                            foreach (string m in MailBoxList)
                            {
                                try
                                {
                                    string m1 = "";
                                    // A mailbox entry without '@' leaves m1 empty, so it can only
                                    // match an empty file prefix.
                                    string[] mailboxParts = m.Split('@');
                                    if (mailboxParts.Count() > 1)
                                    {
                                        m1 = mailboxParts[0];
                                    }
                                    if (fileMailbox.ToLower() == m1.ToLower())
                                    {
                                        mailboxFound = true;
                                        // The first matching entry in MailBoxList wins, and the
                                        // search stops there.
                                        tempSourceFile.Mailbox = m;
                                        break;
                                    }
                                }
                                catch { }
                            }
                            if (!mailboxFound)
                            {
                                // Any file with no match goes to the default user's mailbox.
                                tempSourceFile.Mailbox = defaultusername;
                            }
                        }
                        catch { }
                    }
                }
            }
            catch { }
            // Added after the matching loop so the list shows the filled-in mailboxes and
            // statuses.
            objectListView1.AddObjects(sourceFileListData);
            this.metroTabControl1.SelectedTab = this.metroTabPage1;
            // Only descendants of each root node are collected; see BuildTreeNodeList.
            foreach (TreeNode node in treeView.Nodes)
            {
                BuildTreeNodeList(ListTreeNode, node);
            }
        }
        /// <summary>
        /// Recursively appends every descendant of Node in depth-first pre-order. Node itself is
        /// not added, and a leaf adds nothing.
        /// </summary>
        public void BuildTreeNodeList(List<TreeNode> Nodes, TreeNode Node)
        {
            foreach (TreeNode item in Node.Nodes)
            {
                Nodes.Add(item);
                BuildTreeNodeList(Nodes, item);
            }
        }
        /// <summary>
        /// The same button reads "Exit" when idle and "Cancel" while LoadData runs, because
        /// LoadData switches its text at the start and end of a run.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.buttonCancel.Text == "Cancel")
            {
                // Only raises the flag. The worker stops at its next check, and the remaining
                // files are marked "Cancel".
                cancel_process = true;
            }
            else
            {
                this.Close();
            }
        }
        /// <summary>
        /// Linear search by exact FilePath that returns the first match. When nothing matches it
        /// returns a new, empty sourceFileList, so callers never get null.
        /// </summary>
        public sourceFileList getSourceFileNode(string filepath)
        {
            sourceFileList tempnode = new sourceFileList();
            foreach (sourceFileList file in sourceFileListData)
            {
                try
                {
                    if (file.FilePath == filepath)
                    {
                        tempnode = file;
                        break;
                    }
                }
                catch { }
            }
            return tempnode;
        }

        /// <summary>
        /// Change Mapping
        /// </summary>
        /// <param name="source"></param>
        /// <param name="destination"></param>
        public void ChangeMappingField(string source, string destination)
        {
            if (MailBoxList.Count > 0)
            {
                foreach (sourceFileList file in sourceFileListData)
                {
                    if (file.FilePath == source)
                    {
                        file.Mailbox = destination;
                        objectListView1.RefreshObject(file);
                    }
                }
            }
        }
        /// <summary>
        /// Column Mapping Data
        /// </summary>
        public void ColumnMapping()
        {
            if (this.objectListView1.Items.Count > 0)
            {
                if (objectListView1.SelectedItem == null)
                {
                    objectListView1.Items[0].Selected = true;
                    objectListView1.Select();
                }
                if (objectListView1.SelectedItem != null)
                {
                    // Relies on the designer's column order: the main text is the file path, and
                    // sub-item 1 is the "User Mailbox" column.
                    string outlookFilepath = objectListView1.SelectedItem.Text;
                    string outlookMailboxMapping = objectListView1.SelectedItem.SubItems[1].Text;
                    // Needs a path and at least one mailbox, and opens nothing if a dialog is
                    // already open.
                    if (outlookFilepath != "" && MailBoxList.Count > 0 && szFrmMapping == null)
                    {
                        var fileExist = getSourceFileNode(outlookFilepath);
                        szFrmMapping = new EWS_Mapping();
                        szFrmMapping.Owner = this;
                        szFrmMapping.CurrentPSTFile = outlookFilepath;
                        szFrmMapping.OutlookMappingText = outlookMailboxMapping;
                        szFrmMapping.MailBoxList = MailBoxList;
                        szFrmMapping.exservices = exservices;
                        szFrmMapping.StartPosition = FormStartPosition.CenterParent;
                        // Reads the dialog's path and chosen mailbox back after it closes, then
                        // clears szFrmMapping so the next click can open a new dialog.
                        szFrmMapping.FormClosed += delegate
                        {
                            if (szFrmMapping != null)
                            {
                                if (szFrmMapping.changeAction)
                                {
                                    string sourcefile = szFrmMapping.CurrentPSTFile;
                                    string destination_folder = szFrmMapping.OutlookMappingText;
                                    this.ChangeMappingField(sourcefile, destination_folder);
                                }
                            }
                            szFrmMapping = null;
                            this.Enabled = true;
                        };
                        // Modal, so the list cannot be changed while the dialog is open.
                        szFrmMapping.ShowDialog();
                    }
                }
            }
        }
        private void objectListView1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter opens the mapping dialog for the selected row, just as a click does.
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                ColumnMapping();
            }
        }
        private void objectListView1_Click(object sender, EventArgs e)
        {
            ColumnMapping();
        }
        /// <summary>
        /// Strict on both ends: a value equal to start or end returns false.
        /// </summary>
        private bool IsBetween(DateTime toTest, DateTime start, DateTime end)
        {
            return (start < toTest) && (toTest < end);
        }
        /// <summary>
        /// The first node whose FullPath equals the given path decides the result. A path with no
        /// matching node, such as a root node's path, returns false and is not imported.
        /// </summary>
        private bool CheckFolderForSave(string fullpath)
        {
            bool isChecked = false;
            foreach (TreeNode node in ListTreeNode)
            {
                if (node.FullPath == fullpath)
                {
                    if (node.Checked)
                    {
                        isChecked = true;
                        break;
                    }
                    else
                    {
                        isChecked = false;
                        break;
                    }
                }
            }
            return isChecked;
        }

        private bool ews_refresh = false;
        /// <summary>
        /// Only acts when the login type is "MFA". With an existing service it refreshes the token
        /// once fewer than 10 minutes remain; without one it obtains a token and builds a new
        /// ExchangeService. Because the method is async void, callers cannot wait on it and watch
        /// ews_refresh instead. Labels are updated through Invoke when called off the UI thread.
        /// </summary>
        private async void RefreshTokan()
        {
            string TokanStatus = "Please wait ....";
            double remainingMinutes = 0;
            // The subtraction below uses LocalDateTime, so both sides are local.
            DateTime timeNow = System.DateTime.Now;
            if (this._access_paramiter != null)
            {
                if (this._access_paramiter._login_type == "MFA")
                {
                    if (this._access_paramiter.exservices != null)
                    {
                        try
                        {
                            // For example, an expiry of 14:30 local time checked at 14:22 gives 8
                            // minutes, which is below 10 and starts a refresh. TotalMinutes is a
                            // double, so the label can show fractions.
                            TokanStatus = _access_paramiter.currentmailbox + " Tokan Expire Time : " + _access_paramiter.session_expire_time.LocalDateTime.ToString();
                            remainingMinutes = _access_paramiter.session_expire_time.LocalDateTime.Subtract(timeNow).TotalMinutes;
                            TokanStatus += " (Minute :" + remainingMinutes.ToString() + ")";
                        }
                        catch { }
                        try
                        {
                            // If the expiry could not be read, remainingMinutes stays 0, and a
                            // refresh is attempted.
                            if (remainingMinutes < 10)
                            {
                                // ews_refresh tells LoadData to keep waiting and ReportingMessage
                                // not to start another refresh. It is cleared when the refresh
                                // attempt ends, whichever way it ends.
                                this.ews_refresh = true;
                                if (this.labelTokan.InvokeRequired)
                                {
                                    this.labelTokan.Invoke((MethodInvoker)delegate
                                    {
                                        labelTokan.Text = "Please wait -- refresh access token";
                                    });
                                }
                                else
                                {
                                    this.labelTokan.Text = "Please wait -- refresh access token";
                                }
                                if (_access_paramiter != null)
                                {
                                    try
                                    {
                                        AuthenticationResult authResult = null;
                                        try
                                        {
                                            // Starts from a null result; the new token is stored
                                            // in _access_paramiter.authResult as well as the local
                                            // variable.
                                            _access_paramiter.authResult = authResult = await _access_paramiter.RefreshAccessToken(authResult, _access_paramiter);
                                            if (authResult != null)
                                            {
                                                // Swaps the credentials on the existing service
                                                // object, so any code holding that same
                                                // ExchangeService instance uses the new token on its
                                                // next call.
                                                _access_paramiter.exservices.Credentials = new OAuthCredentials(authResult.AccessToken);
                                                exservices = _access_paramiter.exservices;
                                            }
                                            if (this.labelTokan.InvokeRequired)
                                            {
                                                this.labelTokan.Invoke((MethodInvoker)delegate
                                                {
                                                    labelTokan.Text = "Refresh tokan Successfully: " + _access_paramiter.authResult.Account.Username;
                                                });
                                            }
                                            else
                                            {
                                                this.labelTokan.Text = "Refresh tokan Successfully: " + _access_paramiter.authResult.Account.Username;
                                            }
                                        }
                                        catch (MsalException msalException)
                                        {
                                            this.labelTokan.Invoke((MethodInvoker)delegate
                                            {
                                                labelTokan.Text = $"Error acquiring access token: {msalException.Message}";
                                            });
                                        }
                                        finally
                                        {
                                            // Cleared whether or not the refresh succeeded, so
                                            // LoadData's wait loop and ReportingMessage can
                                            // continue.
                                            this.ews_refresh = false;
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        this.labelTokan.Invoke((MethodInvoker)delegate
                                        {
                                            labelTokan.Text = ex.Message;
                                        });
                                    }
                                }
                            }

                        }
                        catch (Exception exc) { 
                            this.labelTokan.Invoke((MethodInvoker)delegate
                            {
                                labelTokan.Text = exc.Message;
                            });
                        }
                    }
                    else
                    {
                        try
                        {
                            if (this.labelTokan.InvokeRequired)
                            {
                                this.labelTokan.Invoke((MethodInvoker)delegate
                                {
                                    labelTokan.Text = "Please wait -- refresh access token";
                                });
                            }
                            else
                            {
                                this.labelTokan.Text = "Please wait -- refresh access token";
                            }
                            // Creates empty parameters if none exist, so the code below can read
                            // and write fields.
                            if (this._access_paramiter == null)
                                this._access_paramiter = new AccessParameters();
                            try
                            {
                                AuthenticationResult authResult = null;
                                try
                                {
                                    // Raised before any token work so that LoadData keeps waiting
                                    // until this attempt ends.
                                    this.ews_refresh = true;
                                    PublicClientApplicationOptions options = new PublicClientApplicationOptions
                                    {
                                        ClientId = _access_paramiter.enterprise_client_id,
                                        TenantId = _access_paramiter.enterprise_tenant_id,
                                    };
                                    // The authority is the multi-tenant "common" endpoint, and the
                                    // same value is recorded in Tenant_type.
                                    string _tenant_id = "common";
                                    _access_paramiter.Tenant_type = _tenant_id;
                                    IPublicClientApplication client = PublicClientApplicationBuilder
                                       .CreateWithApplicationOptions(options)
                                       .WithAuthority(AzureCloudInstance.AzurePublic, _tenant_id, true)
                                       .Build();
                                    // When _delete_action is set a new token is obtained through
                                    // GetAccessToken; otherwise the existing one is refreshed.
                                    // Both block on .Result.
                                    if (_access_paramiter._delete_action)
                                    {
                                        _access_paramiter.authResult = authResult = _access_paramiter.GetAccessToken(_access_paramiter).Result;
                                    }
                                    else
                                    {
                                        _access_paramiter.authResult = authResult = _access_paramiter.RefreshAccessToken(authResult, _access_paramiter).Result;
                                    }
                                    var accounts = client.GetAccountsAsync().Result;
                                }
                                catch (MsalException msalException)
                                {
                                    MessageBox.Show($"Error acquiring access token: {msalException.Message}", "Error",
                                                    MessageBoxButtons.OK,
                                                    MessageBoxIcon.Error);
                                }
                                finally
                                {
                                    this.ews_refresh = false;
                                }
                                try
                                {
                                    if (authResult != null)
                                    {
                                        // Builds a new service for the Office 365 EWS endpoint
                                        // using the bearer token.
                                        _access_paramiter.exservices = new ExchangeService();
                                        _access_paramiter.exservices.Url = new System.Uri("https://outlook.office365.com/EWS/Exchange.asmx");
                                        _access_paramiter.exservices.Credentials = new OAuthCredentials(authResult.AccessToken);

                                        // X-AnchorMailbox routes the EWS requests to the signed-in
                                        // user's mailbox.
                                        _access_paramiter.exservices.HttpHeaders.Add("X-AnchorMailbox", authResult.Account.Username);
                                        try
                                        {
                                            // Listing the root folders serves as a connection
                                            // check. The 15-minute (900000 ms) timeout is set only
                                            // after that call succeeds.
                                            FolderView view = new FolderView(Int32.MaxValue);
                                            _access_paramiter.exservices.FindFolders(WellKnownFolderName.MsgFolderRoot, view);
                                            _access_paramiter.exservices.Timeout = 900000;
                                        }
                                        catch (Exception exp)
                                        {
                                            MessageBox.Show(exp.Message, "Error",
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                                        }
                                    }
                                }
                                catch (MsalException ex)
                                {
                                    MessageBox.Show($"Error acquiring access token: {ex.Message}", "Error",
                                                     MessageBoxButtons.OK,
                                                     MessageBoxIcon.Error);
                                }
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }

                            // Passes the new service to the form and to the current import helper,
                            // when one exists.
                            if (_access_paramiter.exservices != null)
                            {
                                exservices = _access_paramiter.exservices;
                                if (o365_Lib != null)
                                    this.o365_Lib.exservices = exservices;
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        try
                        {
                            // Reports the expiry of the token just obtained, using the same minute
                            // calculation as the first branch.
                            TokanStatus = _access_paramiter.currentmailbox + " Tokan Expire Time : " + _access_paramiter.session_expire_time.LocalDateTime.ToString();
                            remainingMinutes = _access_paramiter.session_expire_time.LocalDateTime.Subtract(timeNow).TotalMinutes;
                            TokanStatus += " (Minute :" + remainingMinutes.ToString() + ")";
                        }
                        catch { }
                    }
                    // Ends by showing TokanStatus, which is still "Please wait ...." when the
                    // expiry could not be read.
                    if (this.labelTokan.InvokeRequired)
                    {
                        this.labelTokan.Invoke((MethodInvoker)delegate
                        {
                            labelTokan.Text = TokanStatus;
                        });
                    }
                    else
                    {
                        this.labelTokan.Text = TokanStatus;
                    }
                }
            }
        }

        /// <summary>
        /// Called by the worker thread to update the status text, the progress bar and a log row,
        /// using Invoke when needed. It also triggers a token check unless a refresh is already
        /// running. A null message leaves the text unchanged, index 0 leaves the bar unchanged, and
        /// a null tempLog skips the row redraw. All exceptions are swallowed.
        /// </summary>
        private void ReportingMessage(string message, int index, savingLogProgress tempLog)
        {
            try
            {
                // The token is checked before every status update, so a long import refreshes the
                // token whenever fewer than 10 minutes remain, unless a refresh is already running.
                if (!ews_refresh)
                    RefreshTokan();
                if (this.toolStripStatusL1.InvokeRequired)
                {
                    this.toolStripStatusL1.Invoke((MethodInvoker)delegate
                    {
                        if (message != null)
                        {
                            this.toolStripStatusL1.Text = message;
                            this.toolStripStatusL1.Refresh();
                        }
                        // The value is set only when index is below Maximum. LoadData sets Maximum
                        // to counter + 1, so for a folder of 50 messages, indexes 1 through 50 are
                        // shown.
                        if (index > 0 && this.progressBar1.Maximum > index)
                        {
                            this.progressBar1.Value = index;
                        }
                        if (tempLog != null)
                            this.fastObjectListView1.RefreshObject(tempLog);
                    });
                }
                else
                {
                    if (message != null)
                    {
                        this.toolStripStatusL1.Text = message;
                        this.toolStripStatusL1.Refresh();
                    }
                    if (index > 0 && this.progressBar1.Maximum > index)
                    {
                        this.progressBar1.Value = index;
                    }
                    if (tempLog != null)
                        this.fastObjectListView1.RefreshObject(tempLog);
                }
            }
            catch { }
        }
        /// <summary>
        /// Builds the destination folder path. When the mapping checkbox is checked, each
        /// replacement in _mappingFolders is applied in list order as a plain substring replace on
        /// the previous result. Then the store-root names are removed and the segments are joined
        /// again.
        /// </summary>
        private string getFolderPath(string folderPath)
        {
            try
            {
                try
                {
                    if (checkBoxMappingFolder.Checked)
                    {
                        if (_mappingFolders != null)
                        {
                            if (_mappingFolders.Count > 0)
                            {
                                foreach (MappingFolderReplace items in _mappingFolders)
                                {
                                    if (!string.IsNullOrEmpty(items.source_folder))
                                    {
                                        folderPath = folderPath.Replace(items.source_folder, items.destination_folder); //replace Mailfolder
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
                // Removes the PST and mailbox root names. The double separators this leaves are
                // dropped by the split below.
                folderPath = folderPath.Replace("Top of Personal Folders", "");
                folderPath = folderPath.Replace("Top of Information Store", "");
                // For example, "backup\\Top of Personal Folders\\Inbox\\2020" becomes
                // "backup\\\\Inbox\\2020", which splits into three parts and rejoins as
                // "backup\\Inbox\\2020".
                string[] folderPaths = folderPath.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
                string newPaths = "";
                foreach (string fpath in folderPaths)
                {
                    // PathCombine also splits on '/', so a folder name such as "A/B" becomes two
                    // levels, A and B.
                    newPaths = PathCombine(newPaths, fpath);
                }
                return newPaths;
            }
            catch { }
            // On an exception, returns the path as far as it had been changed.
            return folderPath;
        }
        /// <summary>
        /// BackgroundWorker DoWork handler that imports every source file in list order. Controls
        /// are touched through Invoke when needed, and each file's status ends as "Cancel", "Error"
        /// or "Completed". The Exit text and the mapping panel are always restored at the end, even
        /// when the list is empty.
        /// </summary>
        private async void LoadData(object sender, DoWorkEventArgs doWorkEventArgs)
        {
            // Without a service it takes the one in _access_paramiter or asks RefreshTokan to
            // build one, then polls ews_refresh once a second until that attempt ends.
            if (exservices == null)
            {
                if (_access_paramiter.exservices != null)
                    exservices = _access_paramiter.exservices;
                else
                {
                    RefreshTokan();
                    // This wait ends when RefreshTokan resets ews_refresh, which it does when its
                    // attempt ends, whether or not it succeeded.
                    while (ews_refresh)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            }
            if (buttonMigration.InvokeRequired)
            {
                this.buttonMigration.Invoke((MethodInvoker)delegate
                {
                    // Turns Exit into Cancel and locks the mapping panel so mappings cannot change
                    // during the run.
                    buttonCancel.Text = "Cancel";
                    this.panel1.Enabled = false;
                });
            }
            else
            {
                this.panel1.Enabled = false;
                buttonCancel.Text = "Cancel";
            }
            // Clears any cancel from a previous run before the first file.
            cancel_process = false;
            if (this.sourceFileListData.Count > 0)
            {
                try
                {
                    foreach (sourceFileList sofList in sourceFileListData)
                    {
                        // Set when opening or importing the file fails, or a message is not saved.
                        bool importFailed = false;
                        // Once cancelled, later files are not opened, but the status block below
                        // still marks each of them "Cancel".
                        if (!cancel_process)
                        {
                            currentmailbox = sofList.Mailbox;
                            SourceOSTPath = sofList.FilePath;
                            FolderList = sofList.FolderList;
                            currentmailbox = sofList.Mailbox;
                            // A new helper for each file, so folder lookups and uploads go to that
                            // file's mailbox.
                            o365_Lib = new O365_Lib(exservices, this._access_paramiter, currentmailbox);
                            DestinationStoreName = Path.GetFileNameWithoutExtension(SourceOSTPath);
                            // A file whose FolderList is null is not imported, and the status
                            // block below marks it "Completed", or "Cancel" if cancelled, because
                            // importFailed stays false.
                            if (FolderList != null)
                            {
                                if (buttonMigration.InvokeRequired)
                                {
                                    this.buttonMigration.Invoke((MethodInvoker)delegate
                                    {
                                        // The import button stays disabled until the run finishes,
                                        // when it is re-enabled with the text "Completed".
                                        this.buttonMigration.Enabled = false;
                                        sofList.Status = "Running";
                                        objectListView1.RefreshObject(sofList);
                                    });
                                }
                                else
                                {
                                    this.buttonMigration.Enabled = false;
                                    sofList.Status = "Running";
                                    objectListView1.RefreshObject(sofList);
                                }
                                try
                                {
                                    // Opening or reading the file can throw; the outer catch then
                                    // marks the file "Error".
                                    using (personalStorage = PersonalStorage.FromFile(SourceOSTPath))
                                    {
                                        foreach (clsFolderList fList in FolderList)
                                        {
                                            // Only folders whose tree node is checked are
                                            // imported, and cancel stops the folder loop.
                                            if (CheckFolderForSave(fList.TreeNode.FullPath) && !cancel_process)
                                            {
                                                // Looks the folder up again by EntryId in the newly
                                                // opened storage, rather than using the FolderInfo
                                                // kept in the list.
                                                FolderInfo folderInfo = personalStorage.GetFolderById(fList.folderInfo.EntryId);
                                                // Prefixes the store name. For example, "backup.pst"
                                                // with "Top of Personal Folders\\Inbox" gives
                                                // "backup\\Inbox".
                                                string folderpath = DestinationStoreName + "\\" + folderInfo.RetrieveFullPath().ToString();
                                                folderpath = folderpath.Replace("Top of Personal Folders\\", "");
                                                folderpath = folderpath.Replace("Top of Personal Folders\\", "");
                                                int counter = folderInfo.ContentCount;
                                                // Empty folders are skipped, so no destination
                                                // folder is created for them.
                                                if (counter > 0)
                                                {
                                                    folderpath = getFolderPath(folderpath);
                                                    // Up to six lookups (i from 0 to 5). After each null
                                                    // result with i below 5, the EWS timeout is set to
                                                    // 800000 ms and the loop sleeps about 10 seconds. At
                                                    // i = 5 the loop exits even if the folder is still
                                                    // null.
                                                    for (int i = 0; i <= 5; i++)
                                                    {
                                                        if(exservices != null)
                                                        {
                                                            o365_Lib.EWS_CurrentFolder = o365_Lib.InitFolderPathID(folderpath, folderInfo.ContainerClass);
                                                        }
                                                        if (o365_Lib.EWS_CurrentFolder != null || i >= 5)
                                                            break;
                                                        else
                                                        {
                                                            exservices.Timeout = 800000;
                                                            ReportingMessage("Please wait - Creating Folders", 0, null);
                                                            System.Threading.Thread.Sleep(9999);
                                                        }
                                                    }
                                                    try
                                                    {
                                                        if (buttonMigration.InvokeRequired)
                                                        {
                                                            this.buttonMigration.Invoke((MethodInvoker)delegate
                                                            {
                                                                // Created on the UI thread; folder_path shows the
                                                                // source path, not the mapped destination.
                                                                tempLog = new savingLogProgress();
                                                                tempLog.mailbox_name = DestinationStoreName;
                                                                tempLog.folder_path = folderInfo.RetrieveFullPath().ToString();
                                                                tempLog.loaded_message_count = counter;
                                                                tempLog.saved_message_count = 0;
                                                                toolStripStatusL1.Text = "Please wait... loading folder";
                                                            });
                                                        }
                                                        else
                                                        {
                                                            tempLog = new savingLogProgress();
                                                            tempLog.mailbox_name = DestinationStoreName;
                                                            tempLog.folder_path = folderInfo.RetrieveFullPath().ToString();
                                                            tempLog.loaded_message_count = counter;
                                                            tempLog.saved_message_count = 0;
                                                            toolStripStatusL1.Text = "Please wait... loading folder";
                                                        }

                                                        IEnumerable<MessageInfo> messageInfoCollection = null;
                                                        if (counter < 2000)
                                                            messageInfoCollection = folderInfo.GetContents(true);
                                                        else
                                                            messageInfoCollection = folderInfo.GetContents(true);

                                                        if (buttonMigration.InvokeRequired)
                                                        {
                                                            this.buttonMigration.Invoke((MethodInvoker)delegate
                                                            {
                                                                // Maximum is counter + 1 so that the last index,
                                                                // which equals counter, still passes
                                                                // ReportingMessage's "below Maximum" test.
                                                                progressBar1.Maximum = counter + 1;
                                                                if (tempLog != null)
                                                                {
                                                                    // Appends this folder's progress row and scrolls it
                                                                    // into view.
                                                                    this.fastObjectListView1.AddObject(tempLog);
                                                                    this.fastObjectListView1.RefreshObject(tempLog);
                                                                    this.fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                                }
                                                            });
                                                        }
                                                        else
                                                        {
                                                            progressBar1.Maximum = counter + 1;
                                                            if (tempLog != null)
                                                            {
                                                                this.fastObjectListView1.AddObject(tempLog);
                                                                this.fastObjectListView1.RefreshObject(tempLog);
                                                                this.fastObjectListView1.EnsureVisible(fastObjectListView1.GetItemCount() - 1);
                                                            }
                                                        }
                                                        if (counter > 0)
                                                        {
                                                            int currentIndex = 0;
                                                            foreach (MessageInfo messageInfo in messageInfoCollection)
                                                            {
                                                                if (SoftwareAs == "Demo" && currentIndex > 30)
                                                                {
                                                                    break;
                                                                }
                                                                // Checked before each message, so cancelling stops a
                                                                // folder between messages.
                                                                if (cancel_process) break;
                                                                try
                                                                {
                                                                    string resultMessage = "";
                                                                    int j = 0;
                                                                    MapiMessage msg;
                                                                    // Extracts and uploads the message. While the result
                                                                    // contains both "error" and the server-busy text, it
                                                                    // reports the attempt number, waits 10 seconds and
                                                                    // tries again; any other result ends the loop.
                                                                    do
                                                                    {
                                                                        msg = personalStorage.ExtractMessage(messageInfo);
                                                                        // Messages whose class contains "activity" are not
                                                                        // uploaded. resultMessage stays empty, so they count
                                                                        // as saved without error.
                                                                        if (!msg.MessageClass.ToLower().Contains("activity"))
                                                                            resultMessage = o365_Lib.ImportOffice365Server(msg.MessageClass, msg);
                                                                        if (resultMessage.ToLower().Contains("error") && resultMessage.ToLower().Contains("the server cannot service this request right now"))
                                                                        {
                                                                            j++;
                                                                            string tempResultMesage = "Please wait - uploading again - Attept - " + j.ToString() + Environment.NewLine;
                                                                            // Shows each "--"-separated part of the server reply
                                                                            // on its own line.
                                                                            tempResultMesage += resultMessage.Replace("--", Environment.NewLine);
                                                                            ReportingMessage(tempResultMesage, currentIndex, null);
                                                                            System.Threading.Thread.Sleep(10000);
                                                                        }
                                                                        else
                                                                            break;
                                                                    }
                                                                    while (true);
                                                                    // Any other error marks the whole file "Error", but
                                                                    // the loop continues with the next message.
                                                                    if (resultMessage.ToLower().Contains("error"))
                                                                        importFailed = true;
                                                                    // Counts every processed message, including those
                                                                    // whose result reported an error. A thrown exception
                                                                    // skips the count.
                                                                    currentIndex++;
                                                                    tempLog.saved_message_count = currentIndex;

                                                                    // For example: "<result> - Saving Message 3/50: (
                                                                    // Subject )".
                                                                    string resultMessageFirst = resultMessage + " - Saving Message " + currentIndex.ToString() + "/" + counter.ToString() + ": ( " + msg.Subject + " )";
                                                                    ReportingMessage(resultMessageFirst, currentIndex, tempLog);
                                                                }
                                                                catch { importFailed = true; }
                                                            }
                                                        }
                                                    }
                                                    catch { importFailed = true; }
                                                }
                                            }
                                        }
                                    }
                                }
                                catch { importFailed = true; }
                            }
                        }
                        // Each file is marked "Cancel" when cancel was requested, else "Error" when its
                        // import failed, else "Completed".
                        if (buttonMigration.InvokeRequired)
                        {
                            this.buttonMigration.Invoke((MethodInvoker)delegate
                            {
                                if (cancel_process)
                                {
                                    sofList.Status = "Cancel";
                                }
                                else
                                {
                                    sofList.Status = importFailed ? "Error" : "Completed";
                                }
                                objectListView1.RefreshObject(sofList);
                            });
                        }
                        else
                        {
                            if (cancel_process)
                            {
                                sofList.Status = "Cancel";
                            }
                            else
                            {
                                sofList.Status = importFailed ? "Error" : "Completed";
                            }
                            objectListView1.RefreshObject(sofList);
                        }
                    }
                    // After all files, the button reads "Completed" so the next click closes the
                    // form. The summary says "with errors" if any file ended as "Error".
                    if (buttonMigration.InvokeRequired)
                    {
                        this.buttonMigration.Invoke((MethodInvoker)delegate
                        {
                            buttonMigration.Enabled = true;
                            progressBar1.Value = 0;
                            buttonMigration.Text = "Completed";
                            toolStripStatusL1.Text = sourceFileListData.Any(f => f.Status == "Error") ? "Saving process has been completed with errors" : "Saving process has been completed successfully";
                        });
                    }
                    else
                    {
                        buttonMigration.Enabled = true;
                        progressBar1.Value = 0;
                        buttonMigration.Text = "Completed";
                        toolStripStatusL1.Text = sourceFileListData.Any(f => f.Status == "Error") ? "Saving process has been completed with errors" : "Saving process has been completed successfully";
                    }
                }
                catch { }

            }
            // Runs even when there were no files, so the form always returns to its idle state.
            if (buttonMigration.InvokeRequired)
            {
                this.buttonMigration.Invoke((MethodInvoker)delegate
                {
                    buttonCancel.Text = "Exit";
                    this.panel1.Enabled = true;
                });
            }
            else
            {
                buttonCancel.Text = "Exit";
                this.panel1.Enabled = true;
            }
        }

        /// <summary>
        /// The button text decides what happens: "Import Now" starts a new worker running LoadData,
        /// and any other text, such as "Completed" after a run, closes the form.
        /// </summary>
        private void buttonMigration_Click(object sender, EventArgs e)
        {
            try
            {
                if (buttonMigration.Text == "Import Now")
                {
                    var worker = new BackgroundWorker();
                    worker.DoWork += LoadData;
                    worker.RunWorkerAsync();
                }
                else
                {
                    this.Close();
                }
            }
            catch (Exception)
            {

            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {
            ColumnMapping();
        }

        private void panelDesktop_Paint(object sender, PaintEventArgs e)
        {

        }

        private void button2_Click(object sender, EventArgs e)
        {
            // Opens the throttling help page named in the import notes, using the shell's default
            // handler.
            Process.Start("https://www.converter-help.example/setting/disable-ews-throttling-in-exchange-online.html");
        }



        /// <summary>
        /// Adds the mapping unless an entry with the same source_folder already exists, using an
        /// exact, case-sensitive comparison. The first entry for each name is kept.
        /// </summary>
        private void _addMappingFolder(MappingFolderReplace items)
        {
            if (_mappingFolders == null)
                _mappingFolders = new List<MappingFolderReplace>();

            bool itemFound = false;
            foreach (MappingFolderReplace item in _mappingFolders)
            {
                if (item.source_folder == items.source_folder)
                {
                    itemFound = true;
                    break;
                }
            }
            if (!itemFound)
            {
                _mappingFolders.Add(items);
            }
        }
        /// <summary>
        /// Splits append on both '\\' and '/', drops empty parts and adds each part with
        /// Path.Combine. For example, ("", "a/b\\c") gives "a\\b\\c". A null or empty append
        /// returns sourcePath unchanged.
        /// </summary>
        string PathCombine(string sourcePath, string append)
        {
            if (!string.IsNullOrEmpty(append))
            {
                foreach (string subPath in append.Split(new string[] { "\\", "/" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!string.IsNullOrEmpty(subPath))
                    {
                        sourcePath = Path.Combine(sourcePath, subPath);
                    }
                }
            }
            return sourcePath;
        }
        /// <summary>
        /// Only checking the box does anything here. Unchecking keeps the list, but getFolderPath
        /// ignores it while the box is unchecked.
        /// </summary>
        private void checkBoxMappingFolder_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxMappingFolder.Checked)
            {
                if (_mappingFolders == null)
                    _mappingFolders = new List<MappingFolderReplace>();
                // The mapping file is stored as FolderMapping.ini in the user's local
                // application-data folder.
                MappingPath = PathCombine(Environment.ExpandEnvironmentVariables("%LOCALAPPDATA%"), "FolderMapping.ini");
                if (_mappingFolders == null)
                    _mappingFolders = new List<MappingFolderReplace>();
                try
                {
                    if (sourceFileListData != null)
                    {
                        foreach (sourceFileList srcFileList in sourceFileListData)
                        {
                            if (srcFileList.FolderList != null)
                            {
                                foreach (clsFolderList folderItem in srcFileList.FolderList)
                                {
                                    try
                                    {
                                        if (folderItem.TreeNode != null && folderItem.FullPath != null)
                                        {
                                            // Every segment of every folder path becomes a default
                                            // mapping to the same name with '$', '{' and '}'
                                            // removed. For example, "{Inbox}$" maps to "Inbox",
                                            // and a segment with none of these characters maps to
                                            // itself.
                                            string path = folderItem.RetriveFullPath;
                                            if (!string.IsNullOrEmpty(path))
                                            {
                                                foreach (var find_items in path.Split('\\'))
                                                {
                                                    if (!string.IsNullOrEmpty(find_items))
                                                    {
                                                        string destnation = find_items;
                                                        destnation = destnation.Replace("$", "");
                                                        destnation = destnation.Replace("{", "");
                                                        destnation = destnation.Replace("}", "");

                                                        var item = new MappingFolderReplace();
                                                        item.source_folder = find_items;
                                                        item.destination_folder = destnation;
                                                        _addMappingFolder(item);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }

                // The dialog gets the list and file path, and the list it holds is read back when
                // it closes, so getFolderPath uses whatever the user left there.
                var form1 = new FolderMappingReplace();
                form1._mappingFolders = _mappingFolders;
                form1.MappingPath = MappingPath;
                form1.StartPosition = FormStartPosition.CenterParent;
                form1.FormClosed += delegate
                {
                    try
                    {
                        _mappingFolders = form1._mappingFolders;
                    }
                    catch { }
                };
                form1.ShowDialog();
            }
        }
    }
}
