// Stand-in for Microsoft.Exchange.WebServices (not served by any registry here): the EWS client
// and the Exchange / Office 365 server it talks to, in-process, with no network call. A mailbox is
// the folder <root>/<host of service.Url>/<user>/, root taken from RENSANIX_EWS_ROOT (default
// <temp>/RensaNix-EWS); it exists when it holds a "password" file. An unknown mailbox or a wrong
// password makes every call throw as a 401 would. Folders are directories that keep their folder
// class in ".folderclass"; a saved mail is its MIME content (.eml), any other item a text file of
// the properties set on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;

namespace Microsoft.Exchange.WebServices.Data
{
    /// <summary>
    /// Mailbox data lives on disk rather than on a server, so ids, errors and counts differ from
    /// the real client. A FolderId's UniqueId is the folder's directory path. Every call first
    /// proves the credentials through MailboxPath. Folder.Save and Item.Save then write under a
    /// directory that FolderPath has checked lies inside that mailbox.
    /// </summary>
    public enum ExchangeVersion
    {
        Exchange2007_SP1,
        Exchange2010,
        Exchange2010_SP1,
        Exchange2010_SP2,
        Exchange2013,
        Exchange2013_SP1
    }

    public enum WellKnownFolderName
    {
        MsgFolderRoot,
        Inbox
    }

    public enum MapiPropertyType
    {
        Integer
    }

    public enum BodyType
    {
        Text
    }

    public enum FileAsMapping
    {
        LastCommaFirst
    }

    public enum PhysicalAddressKey
    {
        Home,
        Business,
        Other
    }

    public enum EmailAddressKey
    {
        EmailAddress1,
        EmailAddress2,
        EmailAddress3
    }

    public enum PhoneNumberKey
    {
        AssistantPhone, BusinessFax, BusinessPhone, BusinessPhone2, Callback, CarPhone, CompanyMainPhone, HomeFax,
        HomePhone, HomePhone2, Isdn, MobilePhone, OtherTelephone, Pager, PrimaryPhone, RadioPhone, Telex, TtyTddPhone
    }

    public class ServiceRequestException : Exception
    {
        public ServiceRequestException(string message) : base(message)
        {
        }
    }

    public class WebCredentials
    {
        public WebCredentials(string username, string password)
        {
            this.Credentials = new NetworkCredential(username, password);
        }

        internal NetworkCredential Credentials { get; private set; }
    }

    public class FolderView
    {
        public FolderView(int pageSize)
        {
            this.PageSize = pageSize;
        }

        public int PageSize { get; private set; }
    }

    public class ExchangeService
    {
        public ExchangeService() : this(ExchangeVersion.Exchange2013_SP1)
        {
        }

        public ExchangeService(ExchangeVersion requestedServerVersion)
        {
            this.RequestedServerVersion = requestedServerVersion;
        }

        public ExchangeVersion RequestedServerVersion { get; private set; }
        public WebCredentials Credentials { get; set; }
        /// <summary>
        /// Never read here. The real client then sends the current Windows user's credentials, but
        /// in this stub only Credentials count, so a null Credentials always gives the 401.
        /// </summary>
        public bool UseDefaultCredentials { get; set; }
        public Uri Url { get; set; }

        /// <summary>The mailbox folder, once the credentials are proved; else a 401.</summary>
        internal string MailboxPath()
        {
            NetworkCredential credentials = this.Credentials == null ? null : this.Credentials.Credentials;
            string root = Environment.GetEnvironmentVariable("RENSANIX_EWS_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Path.GetTempPath(), "RensaNix-EWS");
            }
            if (credentials != null && this.Url != null && credentials.UserName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0)
            {
                string mailbox = Path.Combine(root, this.Url.Host, credentials.UserName);
                string passwordFile = Path.Combine(mailbox, "password");
                if (File.Exists(passwordFile) && File.ReadAllText(passwordFile).Trim() == credentials.Password)
                {
                    return mailbox;
                }
            }
            throw new ServiceRequestException("The request failed. The remote server returned an error: (401) Unauthorized.");
        }

        internal string FolderPath(FolderId folderId)
        {
            string mailbox = this.MailboxPath();
            string path = folderId.UniqueId;
            // The prefix check keeps a path from another mailbox out. Real EWS reports a missing
            // folder as a ServiceResponseException with an error code, while this stub throws
            // ServiceRequestException; the same holds for the duplicate name in Folder.Save.
            if (!path.StartsWith(mailbox, StringComparison.Ordinal) || !Directory.Exists(path))
            {
                throw new ServiceRequestException("The specified folder could not be found in the store.");
            }
            return path;
        }

        internal string WellKnownPath(WellKnownFolderName name)
        {
            string mailbox = this.MailboxPath();
            // MsgFolderRoot maps to the mailbox directory itself, so Folder.Load gives it the user
            // name as DisplayName.
            return name == WellKnownFolderName.Inbox ? Directory.CreateDirectory(Path.Combine(mailbox, "Inbox")).FullName : mailbox;
        }

        public FindFoldersResults FindFolders(WellKnownFolderName parentFolderName, FolderView view)
        {
            return this.FindFolders(new FolderId(this.WellKnownPath(parentFolderName)), view);
        }

        public FindFoldersResults FindFolders(FolderId parentFolderId, FolderView view)
        {
            List<Folder> folders = new List<Folder>();
            foreach (string directory in Directory.GetDirectories(this.FolderPath(parentFolderId)).OrderBy(d => d, StringComparer.Ordinal).Take(view.PageSize))
            {
                folders.Add(Folder.Load(this, directory));
            }
            return new FindFoldersResults(folders);
        }
    }

    public class FindFoldersResults : IEnumerable<Folder>
    {
        private readonly List<Folder> folders;

        internal FindFoldersResults(List<Folder> folders)
        {
            this.folders = folders;
        }

        /// <summary>
        /// Counts only the folders left after Take(PageSize), while the real TotalCount gives every
        /// matching folder in the parent: with 12 subfolders and a page size of 10 it is 10 here.
        /// </summary>
        public int TotalCount
        {
            get { return this.folders.Count; }
        }

        public IEnumerator<Folder> GetEnumerator()
        {
            return this.folders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }

    public class FolderId
    {
        internal FolderId(string uniqueId)
        {
            this.UniqueId = uniqueId;
        }

        public string UniqueId { get; private set; }
    }

    public class Folder
    {
        private const string ClassFile = ".folderclass";
        private readonly ExchangeService service;

        public Folder(ExchangeService service)
        {
            this.service = service;
        }

        public FolderId Id { get; private set; }
        public string DisplayName { get; set; }
        public string FolderClass { get; set; }

        public static Folder Bind(ExchangeService service, WellKnownFolderName name)
        {
            return Load(service, service.WellKnownPath(name));
        }

        internal static Folder Load(ExchangeService service, string path)
        {
            string classFile = Path.Combine(path, ClassFile);
            return new Folder(service)
            {
                Id = new FolderId(path),
                DisplayName = Path.GetFileName(path),
                FolderClass = File.Exists(classFile) ? File.ReadAllText(classFile) : "IPF.Note"
            };
        }

        public void Save(FolderId parentFolderId)
        {
            string parent = this.service.FolderPath(parentFolderId);
            // A folder is one directory, so a name that a path would split is refused.
            if (string.IsNullOrEmpty(this.DisplayName) || this.DisplayName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || this.DisplayName.IndexOf('\\') >= 0)
            {
                throw new ServiceRequestException("The folder name is not valid.");
            }
            string path = Path.Combine(parent, this.DisplayName);
            if (Directory.Exists(path))
            {
                throw new ServiceRequestException("A folder with the specified name already exists.");
            }
            Directory.CreateDirectory(path);
            File.WriteAllText(Path.Combine(path, ClassFile), this.FolderClass ?? "IPF.Note");
            this.Id = new FolderId(path);
        }
    }

    public class MessageBody
    {
        public MessageBody(BodyType bodyType, string text)
        {
            this.BodyType = bodyType;
            this.Text = text;
        }

        public BodyType BodyType { get; private set; }
        public string Text { get; private set; }

        public static implicit operator MessageBody(string textBody)
        {
            return new MessageBody(BodyType.Text, textBody);
        }

        public override string ToString()
        {
            return this.Text;
        }
    }

    public class MimeContent
    {
        public MimeContent(string characterSet, byte[] content)
        {
            this.CharacterSet = characterSet;
            this.Content = content;
        }

        public string CharacterSet { get; private set; }
        public byte[] Content { get; private set; }
    }

    public class ExtendedPropertyDefinition
    {
        public ExtendedPropertyDefinition(int tag, MapiPropertyType mapiType)
        {
            this.Tag = tag;
            this.MapiType = mapiType;
        }

        public int Tag { get; private set; }
        public MapiPropertyType MapiType { get; private set; }

        public override string ToString()
        {
            return "0x" + this.Tag.ToString("X4");
        }
    }

    public class AttachmentCollection
    {
        private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();

        public void AddFileAttachment(string name, byte[] content)
        {
            this.files.Add(new KeyValuePair<string, byte[]>(name, content));
        }

        public override string ToString()
        {
            return string.Join("; ", this.files.Select(f => f.Key + " (" + f.Value.Length + " bytes)"));
        }
    }

    /// <summary>A keyed set of entries, such as a contact's addresses or phone numbers.</summary>
    public class EntryDictionary<TKey, TValue>
    {
        private readonly SortedDictionary<TKey, TValue> entries = new SortedDictionary<TKey, TValue>();

        public TValue this[TKey key]
        {
            get { return this.entries[key]; }
            set { this.entries[key] = value; }
        }

        public override string ToString()
        {
            return string.Join("; ", this.entries.Select(e => e.Key + "=" + e.Value));
        }
    }

    public class PhysicalAddressEntry
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string PostalCode { get; set; }
        public string CountryOrRegion { get; set; }

        public override string ToString()
        {
            return string.Join(", ", new[] { this.Street, this.City, this.State, this.PostalCode, this.CountryOrRegion }.Where(s => !string.IsNullOrEmpty(s)));
        }
    }

    public class EmailAddress
    {
        public string Name { get; set; }
        public string Address { get; set; }

        public override string ToString()
        {
            return this.Name + " <" + this.Address + ">";
        }
    }

    /// <summary>An item keeps each property set on it, in order, and is saved as those lines.</summary>
    public abstract class Item
    {
        private readonly ExchangeService service;
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private readonly List<string> order = new List<string>();

        protected Item(ExchangeService service)
        {
            this.service = service;
        }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            object value;
            return this.properties.TryGetValue(name, out value) ? (T)value : default(T);
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            if (!this.properties.ContainsKey(name))
            {
                this.order.Add(name);
            }
            this.properties[name] = value;
        }

        protected T Keep<T>(T collection, [CallerMemberName] string name = null)
        {
            if (!this.properties.ContainsKey(name))
            {
                this.Set(collection, name);
            }
            return this.Get<T>(name);
        }

        public string Subject { get { return this.Get<string>(); } set { this.Set(value); } }
        public MessageBody Body { get { return this.Get<MessageBody>(); } set { this.Set(value); } }
        public string ItemClass { get { return this.Get<string>(); } set { this.Set(value); } }
        public AttachmentCollection Attachments { get { return this.Keep(new AttachmentCollection()); } }

        public void SetExtendedProperty(ExtendedPropertyDefinition definition, object value)
        {
            this.Set(value, "ExtendedProperty[" + definition + "]");
        }

        public void Save(FolderId parentFolderId)
        {
            string folder = this.service.FolderPath(parentFolderId);
            string name = Path.Combine(folder, this.GetType().Name + "-" + Guid.NewGuid().ToString("N"));
            MimeContent mime = this.Get<MimeContent>("MimeContent");
            if (mime != null)
            {
                File.WriteAllBytes(name + ".eml", mime.Content);
                return;
            }
            StringBuilder text = new StringBuilder();
            foreach (string property in this.order)
            {
                text.Append(property).Append(": ").Append(this.properties[property]).Append('\n');
            }
            File.WriteAllText(name + ".txt", text.ToString());
        }
    }

    public class EmailMessage : Item
    {
        public EmailMessage(ExchangeService service) : base(service)
        {
        }

        public MimeContent MimeContent { get { return this.Get<MimeContent>(); } set { this.Set(value); } }
    }

    public class Appointment : Item
    {
        public Appointment(ExchangeService service) : base(service)
        {
        }

        public DateTime Start { get { return this.Get<DateTime>(); } set { this.Set(value); } }
        public DateTime End { get { return this.Get<DateTime>(); } set { this.Set(value); } }
        public string Location { get { return this.Get<string>(); } set { this.Set(value); } }
    }

    public class Task : Item
    {
        public Task(ExchangeService service) : base(service)
        {
        }

        public DateTime? StartDate { get { return this.Get<DateTime?>(); } set { this.Set(value); } }
        public DateTime? DueDate { get { return this.Get<DateTime?>(); } set { this.Set(value); } }
    }

    public class Contact : Item
    {
        public Contact(ExchangeService service) : base(service)
        {
        }

        public string DisplayName { get { return this.Get<string>(); } set { this.Set(value); } }
        public string GivenName { get { return this.Get<string>(); } set { this.Set(value); } }
        public string MiddleName { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Surname { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Initials { get { return this.Get<string>(); } set { this.Set(value); } }
        public string NickName { get { return this.Get<string>(); } set { this.Set(value); } }
        public FileAsMapping FileAsMapping { get { return this.Get<FileAsMapping>(); } set { this.Set(value); } }
        public string CompanyName { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Department { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Manager { get { return this.Get<string>(); } set { this.Set(value); } }
        public string OfficeLocation { get { return this.Get<string>(); } set { this.Set(value); } }
        public string Profession { get { return this.Get<string>(); } set { this.Set(value); } }
        public string JobTitle { get { return this.Get<string>(); } set { this.Set(value); } }
        public string AssistantName { get { return this.Get<string>(); } set { this.Set(value); } }
        public string BusinessHomePage { get { return this.Get<string>(); } set { this.Set(value); } }
        public string SpouseName { get { return this.Get<string>(); } set { this.Set(value); } }
        public EntryDictionary<PhysicalAddressKey, PhysicalAddressEntry> PhysicalAddresses { get { return this.Keep(new EntryDictionary<PhysicalAddressKey, PhysicalAddressEntry>()); } }
        public EntryDictionary<EmailAddressKey, EmailAddress> EmailAddresses { get { return this.Keep(new EntryDictionary<EmailAddressKey, EmailAddress>()); } }
        public EntryDictionary<PhoneNumberKey, string> PhoneNumbers { get { return this.Keep(new EntryDictionary<PhoneNumberKey, string>()); } }
    }
}
