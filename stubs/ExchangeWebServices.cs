// Stand-in for the EWS Managed API and Exchange Online (neither can be had here). The "server" keeps
// each mailbox on local disk under the folder that EWS_STORE names (default: ews-store under the temp
// folder): a folder per mailbox, a sub folder per EWS folder (its class in a ".class" file), and a
// text file per item. A call without an OAuth token fails as the server would; the service's Url is
// never called.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum WellKnownFolderName { MsgFolderRoot }

    public class OAuthCredentials
    {
        public OAuthCredentials(string token) { Token = token; }
        internal string Token { get; }
    }

    public class Mailbox
    {
        public Mailbox(string address) { Address = address; }
        public string Address { get; }
    }

    public class FolderView
    {
        public FolderView(int pageSize) { PageSize = pageSize; }
        public int PageSize { get; }
    }

    public class FolderId
    {
        // The message folder root of the mailbox: its folder under the store.
        public FolderId(WellKnownFolderName folderName, Mailbox mailbox) { UniqueId = mailbox.Address; }
        internal FolderId(string uniqueId) { UniqueId = uniqueId; }
        // The folder's path under the store.
        public string UniqueId { get; }
    }

    public class FindFoldersResults : List<Folder> { }

    public class ExchangeService
    {
        public Uri Url { get; set; }
        public OAuthCredentials Credentials { get; set; }
        public Dictionary<string, string> HttpHeaders { get; } = new Dictionary<string, string>();
        public int Timeout { get; set; }

        // With no mailbox, the root is that of the mailbox that X-AnchorMailbox names.
        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            HttpHeaders.TryGetValue("X-AnchorMailbox", out string anchor);
            return FindFolders(new FolderId(parentFolderName, new Mailbox(anchor)), view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            var results = new FindFoldersResults();
            foreach (string path in Directory.GetDirectories(Open(parentFolderId)).Take(view.PageSize))
            {
                string classFile = Path.Combine(path, ".class");
                results.Add(new Folder(this)
                {
                    DisplayName = Path.GetFileName(path),
                    FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : null,
                    Id = new FolderId(Path.Combine(parentFolderId.UniqueId, Path.GetFileName(path))),
                });
            }
            return results;
        }

        // Checks the token and returns the folder's directory; a mailbox's root is made on first use.
        internal string Open(FolderId folderId)
        {
            if (string.IsNullOrEmpty(Credentials?.Token))
                throw new Exception("The request failed. The remote server returned an error: (401) Unauthorized.");
            if (string.IsNullOrEmpty(folderId?.UniqueId))
                throw new Exception("The specified object was not found in the store.");
            string store = Environment.GetEnvironmentVariable("EWS_STORE");
            string path = Path.Combine(string.IsNullOrEmpty(store) ? Path.Combine(Path.GetTempPath(), "ews-store") : store, folderId.UniqueId);
            if (!folderId.UniqueId.Contains(Path.DirectorySeparatorChar))
                Directory.CreateDirectory(path);
            if (!Directory.Exists(path))
                throw new Exception("The specified folder could not be found in the store.");
            return path;
        }
    }

    public class Folder
    {
        readonly ExchangeService service;
        public Folder(ExchangeService service) { this.service = service; }
        public FolderId Id { get; internal set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }

        public void Save(FolderId parentFolderId)
        {
            string path = Path.Combine(service.Open(parentFolderId), DisplayName);
            Directory.CreateDirectory(path);
            if (!string.IsNullOrEmpty(FolderClass))
                File.WriteAllText(Path.Combine(path, ".class"), FolderClass);
            Id = new FolderId(Path.Combine(parentFolderId.UniqueId, DisplayName));
        }
    }

    public class EmailAddress
    {
        public EmailAddress(string name, string address) { Name = name; Address = address; }
        public string Name { get; }
        public string Address { get; }
    }

    public class EmailMessage
    {
        readonly ExchangeService service;
        public EmailMessage(ExchangeService service) { this.service = service; }
        public string ItemClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public EmailAddress Sender { get; set; }

        public void Save(FolderId parentFolderId)
        {
            string folder = service.Open(parentFolderId);
            string file = Path.Combine(folder, (Directory.GetFiles(folder, "*.txt").Length + 1).ToString("D4") + ".txt");
            File.WriteAllText(file, "Class: " + ItemClass + "\nSubject: " + Subject + "\nFrom: " + Sender?.Name + " <" + Sender?.Address + ">\n\n" + Body);
        }
    }
}
