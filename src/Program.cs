/*
 * Checks that there are at least four arguments: the sign-in user, the password, a comma-separated
 * mailbox list and one or more PST paths. It then opens each PST and mirrors its folders into one
 * shared TreeView and a flat folder list per file. These, together with an AccessParameters built
 * from the arguments and app settings, are handed to MigrateToOffice365, which is then run. A file
 * that fails to open is reported and left out, so the form may get fewer files than were named, or
 * none.
 */
using Aspose.Email.Storage.Pst;
using Stubs;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using vsoftware_comman_api;

namespace IxreNo.projects.PSTConverter
{
    public static class Program
    {
        /// <summary>
        /// PSTConverter.exe &lt;sign-in user&gt; &lt;password&gt; &lt;mailbox&gt;[,&lt;mailbox&gt;...] &lt;file.pst&gt; [&lt;file.pst&gt; ...]
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // With fewer than four arguments the usage text is shown and no window opens.
            if (args.Length < 4)
            {
                MessageBox.Show("PSTConverter.exe <sign-in user> <password> <mailbox>[,<mailbox>...] <file.pst> [<file.pst> ...]", "PSTConverter");
                return;
            }
            Application.Run(CreateForm(args));
        }

        /// <summary>
        /// Reads the folders of each file into the tree and builds the form on them.
        /// </summary>
        public static MigrateToOffice365 CreateForm(string[] args)
        {
            TreeView tree = new TreeView();
            List<sourceFileList> files = new List<sourceFileList>();
            // Arguments from the fourth on are PST paths. For example, "u p m1,m2 one.pst two.pst"
            // gives two files.
            foreach (string path in args.Skip(3))
            {
                try
                {
                    // Each file's top node is named with its extension, while FileName drops it.
                    using (PersonalStorage pst = PersonalStorage.FromFile(path))
                    {
                        sourceFileList file = new sourceFileList();
                        file.FilePath = path;
                        file.FileName = Path.GetFileNameWithoutExtension(path);
                        // No file is mapped to a mailbox at first.
                        file.Mailbox = "";
                        file.FolderList = new List<clsFolderList>();
                        AddFolders(pst.RootFolder, tree.Nodes.Add(Path.GetFileName(path)), file.FolderList);
                        files.Add(file);
                    }
                }
                catch (Exception ex)
                {
                    // The error is shown and the next path is tried. The failed file is not added
                    // to files.
                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            MigrateToOffice365 form = new MigrateToOffice365();
            form.sourceFileListData = files;
            // Splitting on ',' keeps entries as given, so "m1, m2" gives "m1" and " m2", and an
            // empty entry stays in the list.
            form.MailBoxList = args[2].Split(',').ToList();
            form.defaultusername = args[0];
            form.SoftwareAs = "Demo";
            form._access_paramiter = new AccessParameters();
            form._access_paramiter._login_type = "MFA";
            form._access_paramiter.user_name = args[0];
            form._access_paramiter.password = args[1];
            // A missing appSettings key gives null here.
            form._access_paramiter.enterprise_client_id = ConfigurationManager.AppSettings["enterprise_client_id"];
            form._access_paramiter.enterprise_tenant_id = ConfigurationManager.AppSettings["enterprise_tenant_id"];
            // The Client property passes this factory to the MSAL builder, so the sign-in HTTP
            // traffic goes through it.
            form._access_paramiter.http_client_factory = new SignInService();
            form.treeView = tree;
            return form;
        }

        /// <summary>
        /// Depth first: each folder enters folderList just before its sub folders, so the list is
        /// in tree pre-order, for example Inbox, Inbox\A, Sent. Every node starts checked.
        /// </summary>
        static void AddFolders(FolderInfo parent, TreeNode parentNode, List<clsFolderList> folderList)
        {
            foreach (FolderInfo folder in parent.GetSubFolders())
            {
                TreeNode node = parentNode.Nodes.Add(folder.DisplayName);
                node.Checked = true;
                clsFolderList item = new clsFolderList();
                item.TreeNode = node;
                item.folderInfo = folder;
                // Taken after the node is in the tree, so it starts with the file's top node and
                // uses the TreeView path separator, for example one.pst\Inbox\A. RetriveFullPath
                // comes from the storage instead.
                item.FullPath = node.FullPath;
                item.RetriveFullPath = folder.RetrieveFullPath();
                folderList.Add(item);
                AddFolders(folder, node, folderList);
            }
        }
    }
}
