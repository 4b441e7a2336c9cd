using Aspose.Email.Mapi;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Linq;

namespace vsoftware_comman_api
{
    /// <summary>
    /// Uploads the messages of one source file to its mapped mailbox over EWS.
    /// </summary>
    public class O365_Lib
    {
        public ExchangeService exservices { get; set; }
        public FolderId EWS_CurrentFolder { get; set; }
        string mailbox;

        public O365_Lib(ExchangeService exservices, AccessParameters access_paramiter, string mailbox)
        {
            this.exservices = exservices;
            this.mailbox = mailbox;
        }

        /// <summary>
        /// Finds or creates each segment of folderPath ('\' or '/' between them) from the mailbox's
        /// message folder root, the last with containerClass where there is one. Returns the last
        /// folder, or null when the service fails.
        /// </summary>
        public FolderId InitFolderPathID(string folderPath, string containerClass)
        {
            try
            {
                FolderId parent = new FolderId(WellKnownFolderName.MsgFolderRoot, new Mailbox(mailbox));
                string[] segments = folderPath.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < segments.Length; i++)
                {
                    Folder folder = exservices.FindFolders(parent, new FolderView(int.MaxValue)).FirstOrDefault(f => f.DisplayName == segments[i]);
                    if (folder == null)
                    {
                        folder = new Folder(exservices);
                        folder.DisplayName = segments[i];
                        if (i == segments.Length - 1 && !string.IsNullOrEmpty(containerClass))
                            folder.FolderClass = containerClass;
                        folder.Save(parent);
                    }
                    parent = folder.Id;
                }
                return parent;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves the message as an item of class itemClass in EWS_CurrentFolder.
        /// </summary>
        public string ImportOffice365Server(string itemClass, MapiMessage msg)
        {
            try
            {
                EmailMessage item = new EmailMessage(exservices);
                item.ItemClass = itemClass;
                item.Subject = msg.Subject;
                item.Body = msg.Body;
                item.Sender = new EmailAddress(msg.SenderName, msg.SenderEmailAddress);
                item.Save(EWS_CurrentFolder);
                return "Saved";
            }
            catch (Exception ex)
            {
                return "Error -- " + ex.Message;
            }
        }
    }
}
