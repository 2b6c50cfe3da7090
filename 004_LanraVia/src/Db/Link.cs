/*
 * A named link address stored with a mark, with helpers that classify the address by its text.
 */
using System;
using System.Xml.Serialization;
using LanraVia;  

namespace LanraVia.Db
{
    public class Link
    {
        public string Name { get; set; }
        public string Address { get; set; }
        public enum LinkType
        {
            Unknown,
            Image,
            Url,
            Mail,
            File
        }

        /// <summary>
        /// Derived from Address on every read, so it is left out of XML serialisation.
        /// </summary>
        [XmlIgnore]
        public LinkType Linktype
        {
            get
            {
                // Web files are checked first and give Url, and a mailto: prefix, matched ignoring
                // case, gives Mail. This getter only ever returns Url, Mail or Unknown.
                if (HelperX.IsWebFile(Address)) return LinkType.Url;
                if (Address.StartsWithCaseInvariant("mailto:")) return LinkType.Mail;
                return LinkType.Unknown;
            }
        }

        public static Link Create(string name, string address)
        {
            // Without a name, the file-name part of the address is used, so C:\pics\a.jpg gives
            // a.jpg. If that is empty too, for example when the address ends in a slash, the
            // address is passed through Ellipse with 20 instead.
            if (String.IsNullOrEmpty(name)) name = System.IO.Path.GetFileName(address);
            if (String.IsNullOrEmpty(name)) name = address.Ellipse(20, false, true);
            return new Link { Name = name, Address = address };
        }
        public bool IsJpg => Address.EndsWithCaseInvariant(".jpg") || Address.EndsWithCaseInvariant(".jpeg");

        /// <summary>
        /// Any address that does not start with http, a test that https also passes, counts as
        /// local.
        /// </summary>
        public bool IsLocal => !Address.StartsWith("http");
    }
}
