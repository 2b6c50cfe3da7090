/*
 * Classes that XmlSerializer fills from a feed response in XML. One class holds a single message,
 * with its identifiers, Unix time, position, altitude, type, content, battery state and flags. Two
 * others hold an error block with code, text and description. Each public property only wraps its
 * private field. The property names are the XML element names, so they are case-sensitive and
 * renaming one stops that element from being read.
 */
using System.Xml.Serialization;

namespace LanraVia.Live.Spot.Xml
{
    /// <summary>
    /// AnonymousType means the serializer treats this as an inline type of its parent element, not
    /// a named schema type.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class responseFeedMessageResponseMessage
    {
        private uint idField;
        private string messengerIdField;
        private string messengerNameField;
        private uint unixTimeField;
        private string messageTypeField;
        private decimal altitudeField;
        private decimal latitudeField;
        private decimal longitudeField;
        private string modelIdField;
        private string showCustomMsgField;
        private string messageContentField;
        private string dateTimeField;
        private string batteryStateField;
        private byte hiddenField;
        private byte clientUnixTimeField;

        public uint id
        {
            get { return idField; }
            set { idField = value; }
        }

        public string messengerId
        {
            get { return messengerIdField; }
            set { messengerIdField = value; }
        }

        public string messengerName
        {
            get { return messengerNameField; }
            set { messengerNameField = value; }
        }

        public string messageContent
        {
            get { return messageContentField; }
            set { messageContentField = value; }
        }

        /// <summary>
        /// uint, so a negative or non-numeric value makes deserialization fail.
        /// </summary>
        public uint unixTime
        {
            get { return unixTimeField; }
            set { unixTimeField = value; }
        }

        public string messageType
        {
            get { return messageTypeField; }
            set { messageTypeField = value; }
        }

        public decimal altitude
        {
            get { return altitudeField; }
            set { altitudeField = value; }
        }

        /// <summary>
        /// decimal keeps the coordinate text exactly as written, with no binary rounding.
        /// </summary>
        public decimal latitude
        {
            get { return latitudeField; }
            set { latitudeField = value; }
        }

        public decimal longitude
        {
            get { return longitudeField; }
            set { longitudeField = value; }
        }

        public string modelId
        {
            get { return modelIdField; }
            set { modelIdField = value; }
        }

        public string showCustomMsg
        {
            get { return showCustomMsgField; }
            set { showCustomMsgField = value; }
        }

        /// <summary>
        /// Kept as the raw string; nothing here parses it into a DateTime.
        /// </summary>
        public string dateTime
        {
            get { return dateTimeField; }
            set { dateTimeField = value; }
        }

        public string batteryState
        {
            get { return batteryStateField; }
            set { batteryStateField = value; }
        }

        /// <summary>
        /// byte limits the value to 0–255; anything larger or negative fails deserialization.
        /// </summary>
        public byte hidden
        {
            get { return hiddenField; }
            set { hiddenField = value; }
        }

        /// <summary>
        /// Read from an attribute on the message element rather than from a child element. As a
        /// byte, it must fit 0–255.
        /// </summary>
        [XmlAttribute]
        public byte clientUnixTime
        {
            get { return clientUnixTimeField; }
            set { clientUnixTimeField = value; }
        }
    }

    /// <summary>
    /// Wraps a single error element; a response carrying several error elements would not be kept
    /// as a list.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class responseErrors
    {
        private responseErrorsError errorField;

        public responseErrorsError error
        {
            get { return errorField; }
            set { errorField = value; }
        }
    }

    /// <summary>
    /// All three values are plain strings, so error codes are not checked or converted.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class responseErrorsError
    {
        private string codeField;
        private string textField;
        private string descriptionField;

        public string code
        {
            get { return codeField; }
            set { codeField = value; }
        }

        public string text
        {
            get { return textField; }
            set { textField = value; }
        }

        public string description
        {
            get { return descriptionField; }
            set { descriptionField = value; }
        }
    }
}
