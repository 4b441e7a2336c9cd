using Aspose.Email.Storage.Pst;
using System.Collections.Generic;
using System.Windows.Forms;

namespace vsoftware_comman_api
{
    /// <summary>
    /// A source PST file, the mailbox it is mapped to, its import status and its folders.
    /// </summary>
    public class sourceFileList
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
        public string Mailbox { get; set; }
        public string Status { get; set; }
        public List<clsFolderList> FolderList { get; set; }
    }

    /// <summary>
    /// A folder of a source file with its tree node.
    /// </summary>
    public class clsFolderList
    {
        public TreeNode TreeNode { get; set; }
        public FolderInfo folderInfo { get; set; }
        public string FullPath { get; set; }
        public string RetriveFullPath { get; set; }
    }

    /// <summary>
    /// A row of the import log: one folder and how many of its messages are saved.
    /// </summary>
    public class savingLogProgress
    {
        public string mailbox_name { get; set; }
        public string folder_path { get; set; }
        public int loaded_message_count { get; set; }
        public int saved_message_count { get; set; }
    }

    /// <summary>
    /// A folder name and the name that replaces it in the destination path.
    /// </summary>
    public class MappingFolderReplace
    {
        public string source_folder { get; set; }
        public string destination_folder { get; set; }
    }

    public class Product
    {
    }
}
