// Stand-in for the part of Aspose.Email (a paid library, not used here) that the project calls:
// it reads real PST files through Debian's libpff (libpff.so.1).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Aspose.Email.Mapi;

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        IntPtr file = IntPtr.Zero;
        readonly List<IntPtr> items = new List<IntPtr>();

        public static PersonalStorage FromFile(string path)
        {
            var storage = new PersonalStorage();
            Libpff.libpff_file_initialize(ref storage.file, IntPtr.Zero);
            if (Libpff.libpff_file_open(storage.file, path, 1, IntPtr.Zero) != 1)
            {
                storage.Dispose();
                throw new Exception("Unable to open the PST file: " + path);
            }
            return storage;
        }

        FolderInfo rootFolder;

        // The top folder that a user sees: the IPM subtree that the message store names. It and its
        // sub folders are read once, however often the folders are looked up.
        public FolderInfo RootFolder
        {
            get
            {
                if (rootFolder != null)
                    return rootFolder;
                IntPtr store = Keep(file, Libpff.libpff_file_get_message_store);
                byte[] entryId = Libpff.Bytes((out UIntPtr n) => Libpff.libpff_item_get_entry_value_binary_data_size(store, 0, 0x35E0, out n, IntPtr.Zero),
                    (b, n) => Libpff.libpff_item_get_entry_value_binary_data(store, 0, 0x35E0, b, n, IntPtr.Zero));
                uint id = BitConverter.ToUInt32(entryId, entryId.Length - 4);
                return rootFolder = new FolderInfo(this, Keep(file, (IntPtr f, ref IntPtr item, IntPtr e) => Libpff.libpff_file_get_item_by_identifier(f, id, ref item, e)), null);
            }
        }

        public FolderInfo GetFolderById(uint entryId) => Find(RootFolder, entryId);

        static FolderInfo Find(FolderInfo folder, uint entryId)
        {
            if (folder.EntryId == entryId)
                return folder;
            foreach (FolderInfo subFolder in folder.GetSubFolders())
            {
                FolderInfo found = Find(subFolder, entryId);
                if (found != null)
                    return found;
            }
            return null;
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            IntPtr item = IntPtr.Zero;
            if (Libpff.libpff_file_get_item_by_identifier(file, messageInfo.EntryId, ref item, IntPtr.Zero) != 1)
                throw new Exception("Unable to read the message.");
            try
            {
                // A stored subject may start with 0x01 and a character that gives its prefix's length.
                string subject = Libpff.Text(item, 0x0037);
                // This stub reads only the plain text body, and fills no recipients or
                // attachments.
                return new MapiMessage
                {
                    MessageClass = Libpff.Text(item, 0x001a),
                    Subject = subject.StartsWith("\x01") && subject.Length > 1 ? subject.Substring(2) : subject,
                    SenderName = Libpff.Text(item, 0x0c1a),
                    SenderEmailAddress = Libpff.Text(item, 0x0c1f),
                    Body = Libpff.Utf8((out UIntPtr n) => Libpff.libpff_message_get_plain_text_body_size(item, out n, IntPtr.Zero),
                        (b, n) => Libpff.libpff_message_get_plain_text_body(item, b, n, IntPtr.Zero)),
                };
            }
            finally
            {
                Libpff.libpff_item_free(ref item, IntPtr.Zero);
            }
        }

        internal delegate int OpenCall(IntPtr parent, ref IntPtr item, IntPtr error);

        // Opens a folder of the file and keeps it until the file is closed.
        internal IntPtr Keep(IntPtr parent, OpenCall call)
        {
            IntPtr item = IntPtr.Zero;
            if (call(parent, ref item, IntPtr.Zero) != 1)
                throw new Exception("Unable to read the PST file.");
            items.Add(item);
            return item;
        }

        public void Dispose()
        {
            for (int i = 0; i < items.Count; i++)
            {
                IntPtr item = items[i];
                Libpff.libpff_item_free(ref item, IntPtr.Zero);
            }
            items.Clear();
            if (file != IntPtr.Zero)
            {
                Libpff.libpff_file_close(file, IntPtr.Zero);
                Libpff.libpff_file_free(ref file, IntPtr.Zero);
            }
        }
    }

    public class FolderInfo
    {
        readonly PersonalStorage storage;
        readonly IntPtr folder;
        readonly string fullPath;
        List<FolderInfo> subFolders;

        internal FolderInfo(PersonalStorage storage, IntPtr folder, string parentPath)
        {
            this.storage = storage;
            this.folder = folder;
            Libpff.libpff_item_get_identifier(folder, out uint entryId, IntPtr.Zero);
            EntryId = entryId;
            DisplayName = Libpff.Utf8((out UIntPtr n) => Libpff.libpff_folder_get_utf8_name_size(folder, out n, IntPtr.Zero),
                (b, n) => Libpff.libpff_folder_get_utf8_name(folder, b, n, IntPtr.Zero));
            ContainerClass = Libpff.Text(folder, 0x3613);
            Libpff.libpff_folder_get_number_of_sub_messages(folder, out int count, IntPtr.Zero);
            ContentCount = count;
            fullPath = parentPath == null ? DisplayName : parentPath + "\\" + DisplayName;
        }

        public uint EntryId { get; }
        public string DisplayName { get; }
        public int ContentCount { get; }
        public string ContainerClass { get; }

        public string RetrieveFullPath() => fullPath;

        public List<FolderInfo> GetSubFolders()
        {
            if (subFolders != null)
                return subFolders;
            subFolders = new List<FolderInfo>();
            Libpff.libpff_folder_get_number_of_sub_folders(folder, out int count, IntPtr.Zero);
            for (int i = 0; i < count; i++)
                subFolders.Add(new FolderInfo(storage, storage.Keep(folder, (IntPtr f, ref IntPtr item, IntPtr e) => Libpff.libpff_folder_get_sub_folder(f, i, ref item, e)), fullPath));
            return subFolders;
        }

        // The messages in the folder, in order. The flag has no use in this stand-in.
        public List<MessageInfo> GetContents(bool flag)
        {
            var messages = new List<MessageInfo>();
            for (int i = 0; i < ContentCount; i++)
            {
                IntPtr message = IntPtr.Zero;
                if (Libpff.libpff_folder_get_sub_message(folder, i, ref message, IntPtr.Zero) != 1)
                    continue;
                Libpff.libpff_item_get_identifier(message, out uint entryId, IntPtr.Zero);
                Libpff.libpff_item_free(ref message, IntPtr.Zero);
                messages.Add(new MessageInfo { EntryId = entryId });
            }
            return messages;
        }
    }

    public class MessageInfo
    {
        internal uint EntryId { get; set; }
    }

    static class Libpff
    {
        const string Lib = "libpff.so.1";
        [DllImport(Lib)] public static extern int libpff_file_initialize(ref IntPtr file, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_file_open(IntPtr file, string filename, int accessFlags, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_file_close(IntPtr file, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_file_free(ref IntPtr file, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_file_get_message_store(IntPtr file, ref IntPtr item, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_file_get_item_by_identifier(IntPtr file, uint identifier, ref IntPtr item, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_free(ref IntPtr item, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_get_identifier(IntPtr item, out uint identifier, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_get_entry_value_utf8_string_size(IntPtr item, int set, uint type, out UIntPtr size, byte flags, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_get_entry_value_utf8_string(IntPtr item, int set, uint type, byte[] text, UIntPtr size, byte flags, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_get_entry_value_binary_data_size(IntPtr item, int set, uint type, out UIntPtr size, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_item_get_entry_value_binary_data(IntPtr item, int set, uint type, byte[] data, UIntPtr size, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_utf8_name_size(IntPtr folder, out UIntPtr size, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_utf8_name(IntPtr folder, byte[] name, UIntPtr size, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_number_of_sub_folders(IntPtr folder, out int count, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_sub_folder(IntPtr folder, int index, ref IntPtr subFolder, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_number_of_sub_messages(IntPtr folder, out int count, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_folder_get_sub_message(IntPtr folder, int index, ref IntPtr message, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_message_get_plain_text_body_size(IntPtr message, out UIntPtr size, IntPtr error);
        [DllImport(Lib)] public static extern int libpff_message_get_plain_text_body(IntPtr message, byte[] body, UIntPtr size, IntPtr error);

        public delegate int SizeCall(out UIntPtr size);

        // Reads a value through its size call and its read call; empty where there is none.
        public static byte[] Bytes(SizeCall size, Func<byte[], UIntPtr, int> read)
        {
            if (size(out UIntPtr n) != 1)
                return new byte[0];
            var data = new byte[(int)n];
            return read(data, n) == 1 ? data : new byte[0];
        }

        // The same for a UTF-8 string, whose size includes its end of string character.
        public static string Utf8(SizeCall size, Func<byte[], UIntPtr, int> read) => Encoding.UTF8.GetString(Bytes(size, read)).TrimEnd('\0');

        public static string Text(IntPtr item, uint type) => Utf8(
            (out UIntPtr n) => libpff_item_get_entry_value_utf8_string_size(item, 0, type, out n, 0, IntPtr.Zero),
            (b, n) => libpff_item_get_entry_value_utf8_string(item, 0, type, b, n, 0, IntPtr.Zero));
    }
}

namespace Aspose.Email.Mapi
{
    /// <summary>
    /// This stub holds only these five properties, while the Aspose.Email MapiMessage also carries
    /// recipients, attachments and many other message properties.
    /// </summary>
    public class MapiMessage
    {
        public string MessageClass { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
    }
}
