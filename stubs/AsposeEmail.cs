// Stand-in for Aspose.Email (not to be used here: it needs a paid licence). A reader of real
// PST/OST files would outgrow all its callers, so PersonalStorage.FromFile reads a plain
// stand-in mailbox format: one XML file whose root <folder name="Root - Mailbox"> holds nested
// <folder name class id> elements and <item class> elements. An item's child elements name the
// properties they set (Subject, SenderName, NameInfo.Surname, StartDate, ...); <Attachment
// name> holds base64 data. MapiMessage.Save writes a real MIME message through MimeKit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using Aspose.Email.Mapi;
using MimeKit;

namespace Aspose.Email
{
    public class SaveOptions
    {
        /// <summary>
        /// Carries no settings, and Save ignores it. Aspose.Email, by contrast, chooses the output
        /// format from the save options passed.
        /// </summary>
        public static readonly SaveOptions DefaultEml = new SaveOptions();
    }
}

namespace Aspose.Email.Storage.Pst
{
    public class PersonalStorage : IDisposable
    {
        private readonly Dictionary<string, FolderInfo> folders = new Dictionary<string, FolderInfo>();

        private PersonalStorage(XElement root)
        {
            this.RootFolder = new FolderInfo(this, null, root);
        }

        public FolderInfo RootFolder { get; private set; }

        public static PersonalStorage FromFile(string path)
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "folder")
            {
                throw new InvalidDataException("The file is not a mailbox: " + path);
            }
            return new PersonalStorage(root);
        }

        internal void Register(FolderInfo folder)
        {
            this.folders[folder.EntryId] = folder;
        }

        public FolderInfo GetFolderById(string entryId)
        {
            FolderInfo folder;
            if (!this.folders.TryGetValue(entryId, out folder))
            {
                throw new ArgumentException("No folder has the entry id " + entryId);
            }
            return folder;
        }

        public MapiMessage ExtractMessage(MessageInfo messageInfo)
        {
            return MapiMessage.FromElement(messageInfo.Element);
        }

        /// <summary>
        /// Does nothing in this stub, because XDocument.Load has already read the whole file.
        /// Aspose.Email's Dispose releases the opened storage file.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class FolderInfo
    {
        private readonly FolderInfo parent;
        private readonly XElement element;
        private readonly List<FolderInfo> subFolders = new List<FolderInfo>();

        internal FolderInfo(PersonalStorage store, FolderInfo parent, XElement element)
        {
            this.parent = parent;
            this.element = element;
            this.DisplayName = (string)element.Attribute("name") ?? "";
            this.ContainerClass = (string)element.Attribute("class") ?? "";
            this.EntryId = (string)element.Attribute("id") ?? this.RetrieveFullPath();
            store.Register(this);
            foreach (XElement child in element.Elements("folder"))
            {
                this.subFolders.Add(new FolderInfo(store, this, child));
            }
        }

        public string DisplayName { get; private set; }
        public string ContainerClass { get; private set; }
        public string EntryId { get; private set; }

        public List<FolderInfo> GetSubFolders()
        {
            return this.subFolders;
        }

        public List<MessageInfo> GetContents()
        {
            List<MessageInfo> contents = new List<MessageInfo>();
            foreach (XElement item in this.element.Elements("item"))
            {
                contents.Add(new MessageInfo(item));
            }
            return contents;
        }

        public string RetrieveFullPath()
        {
            return this.parent == null ? this.DisplayName : this.parent.RetrieveFullPath() + @"\" + this.DisplayName;
        }
    }

    public class MessageInfo
    {
        internal MessageInfo(XElement element)
        {
            this.Element = element;
        }

        internal XElement Element { get; private set; }
    }
}

namespace Aspose.Email.Mapi
{
    public interface IMapiMessageItem
    {
    }

    public class MapiAttachment
    {
        public string FileName { get; set; }
        public byte[] BinaryData { get; set; }
    }

    public abstract class MapiItem : IMapiMessageItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public List<MapiAttachment> Attachments { get; internal set; } = new List<MapiAttachment>();

        /// <summary>Sets the property named by a dotted path, such as "NameInfo.Surname".</summary>
        internal bool SetPath(string path, string value)
        {
            object target = this;
            string[] names = path.Split('.');
            for (int i = 0; i < names.Length; i++)
            {
                PropertyInfo property = target.GetType().GetProperty(names[i]);
                if (property == null)
                {
                    return false;
                }
                if (i < names.Length - 1)
                {
                    target = property.GetValue(target);
                }
                else if (property.PropertyType == typeof(DateTime))
                {
                    property.SetValue(target, DateTime.Parse(value, CultureInfo.InvariantCulture));
                }
                else
                {
                    property.SetValue(target, value);
                }
            }
            return true;
        }
    }

    public class MapiMessage : MapiItem
    {
        private IMapiMessageItem item;

        public string MessageClass { get; set; }
        public string BodyHtml { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public string DisplayTo { get; set; }
        public string DisplayCc { get; set; }
        public DateTime DeliveryTime { get; set; }

        internal static MapiMessage FromElement(XElement element)
        {
            MapiMessage message = new MapiMessage();
            message.MessageClass = (string)element.Attribute("class") ?? "IPM.Note";
            MapiItem item = message.MessageClass.StartsWith("IPM.Contact") ? new MapiContact()
                : message.MessageClass.StartsWith("IPM.Appointment") ? new MapiCalendar()
                : message.MessageClass.StartsWith("IPM.Task") ? (MapiItem)new MapiTask() : null;
            foreach (XElement field in element.Elements())
            {
                string name = field.Name.LocalName;
                if (name == "Attachment")
                {
                    message.Attachments.Add(new MapiAttachment { FileName = (string)field.Attribute("name"), BinaryData = Convert.FromBase64String(field.Value) });
                }
                else if (!message.SetPath(name, field.Value) && (item == null || !item.SetPath(name, field.Value)))
                {
                    throw new InvalidDataException("Unknown item field " + name);
                }
            }
            if (item != null)
            {
                item.Subject = message.Subject;
                item.Body = message.Body;
                item.Attachments = message.Attachments;
            }
            message.item = item ?? message;
            return message;
        }

        public IMapiMessageItem ToMapiMessageItem()
        {
            return this.item;
        }

        /// <summary>
        /// Always writes MIME whatever options holds, unlike Aspose.Email, where the options decide
        /// between formats such as EML and MSG.
        /// </summary>
        public void Save(string fileName, SaveOptions options)
        {
            MimeMessage mime = new MimeMessage();
            mime.From.Add(new MailboxAddress(this.SenderName ?? "", this.SenderEmailAddress ?? ""));
            InternetAddressList to;
            if (InternetAddressList.TryParse(this.DisplayTo ?? "", out to))
            {
                mime.To.AddRange(to);
            }
            InternetAddressList cc;
            if (InternetAddressList.TryParse(this.DisplayCc ?? "", out cc))
            {
                mime.Cc.AddRange(cc);
            }
            mime.Subject = this.Subject ?? "";
            mime.Date = this.DeliveryTime;
            mime.Headers.Add("X-Message-Class", this.MessageClass);
            BodyBuilder body = new BodyBuilder { TextBody = this.Body, HtmlBody = this.BodyHtml };
            foreach (MapiAttachment attachment in this.Attachments)
            {
                body.Attachments.Add(attachment.FileName, attachment.BinaryData);
            }
            mime.Body = body.ToMessageBody();
            mime.WriteTo(fileName);
        }
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Initials { get; set; }
        public string Nickname { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string Title { get; set; }
        public string Assistant { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string StateOrProvince { get; set; }
        public string Street { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        public MapiContactPhysicalAddress HomeAddress { get; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress WorkAddress { get; } = new MapiContactPhysicalAddress();
        public MapiContactPhysicalAddress OtherAddress { get; } = new MapiContactPhysicalAddress();
    }

    public class MapiContactElectronicAddress
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        public MapiContactElectronicAddress Email1 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email2 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress Email3 { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress HomeFax { get; } = new MapiContactElectronicAddress();
        public MapiContactElectronicAddress BusinessFax { get; } = new MapiContactElectronicAddress();
    }

    public class MapiContactTelephonePropertySet
    {
        public string AssistantTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string IsdnNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TtyTddPhoneNumber { get; set; }
    }

    public class MapiContact : MapiItem
    {
        public MapiContactNamePropertySet NameInfo { get; } = new MapiContactNamePropertySet();
        public MapiContactProfessionalPropertySet ProfessionalInfo { get; } = new MapiContactProfessionalPropertySet();
        public MapiContactPersonalInfoPropertySet PersonalInfo { get; } = new MapiContactPersonalInfoPropertySet();
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get; } = new MapiContactPhysicalAddressPropertySet();
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get; } = new MapiContactElectronicAddressPropertySet();
        public MapiContactTelephonePropertySet Telephones { get; } = new MapiContactTelephonePropertySet();
    }

    public class MapiCalendar : MapiItem
    {
        public string Location { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class MapiTask : MapiItem
    {
        public DateTime StartDate { get; set; }
        public DateTime DueDate { get; set; }
    }
}
