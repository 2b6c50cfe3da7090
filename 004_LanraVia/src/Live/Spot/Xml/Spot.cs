/*
 * XmlSerializer classes mirroring the SPOT feed XML, with a root "response" element holding either
 * feedMessageResponse or errors. GlobalstarSpot.GetMessages deserializes into these classes and
 * then sets lasterror and answertime itself. The feed elements map onto byte, int, string and bool
 * properties, so values outside a property's type fail deserialization.
 */
using LanraVia;
using LanraVia.Geo;
using System;
using System.Xml;
using System.Xml.Serialization;


// Globalstar SPOT API documentation:
//
// feed xml types: https://api.findmespot.com/spot-main-web/consumer/rest-api/2.0/docs/resource/model-accessor-primer.xsd
// For details see:     https://www.globalstar.com/en-ca/partners/developers/nal/spot-message-service

namespace LanraVia.Live.Spot.Xml
{
    /// <summary>
    /// Maps the root element named "response" in the empty namespace.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class response
    {
        private responseFeedMessageResponse feedMessageResponseField;

        private responseErrors errorsField;

        public responseFeedMessageResponse feedMessageResponse
        {
            get
            {
                return this.feedMessageResponseField;
            }
            set
            {
                this.feedMessageResponseField = value;
            }
        }

        public responseErrors errors
        {
            get
            {
                return this.errorsField;
            }
            set
            {
                this.errorsField = value;
            }
        }
        /// <summary>
        /// Set by GlobalstarSpot.GetMessages; null or empty means the fetch succeeded. As a public
        /// read/write property it is also mapped to an element by XmlSerializer.
        /// </summary>
        public string lasterror { get; set; }
        /// <summary>
        /// Local time at which the response was received; UpdateWaypoint measures its 180-second
        /// wait from it.
        /// </summary>
        public DateTime answertime { get; set; }
    }

    /// <summary>
    /// Content of the feedMessageResponse element: counts, feed metadata and the message list.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class responseFeedMessageResponse
    {
        /// <summary>
        /// Stored as a byte, so the element must hold a value from 0 to 255 or XmlSerializer
        /// rejects the document. HasFeed tests this count rather than totalCount.
        /// </summary>
        private byte countField;

        private responseFeedMessageResponseFeed feedField;

        private int totalCountField;

        private byte activityCountField;

        private responseFeedMessageResponseMessage[] messagesField;

        /// <summary>
        /// GlobalstarSpot.HasFeed requires this to be above zero before the messages are used, and
        /// TestConnection reports it as the number found.
        /// </summary>
        public byte count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }

        public responseFeedMessageResponseFeed feed
        {
            get
            {
                return this.feedField;
            }
            set
            {
                this.feedField = value;
            }
        }

        public int totalCount
        {
            get
            {
                return this.totalCountField;
            }
            set
            {
                this.totalCountField = value;
            }
        }

        public byte activityCount
        {
            get
            {
                return this.activityCountField;
            }
            set
            {
                this.activityCountField = value;
            }
        }

        /// <summary>
        /// Read from a messages wrapper containing repeated message elements. GetMessages reverses
        /// this array after a successful parse.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("message", IsNullable = false)]
        public responseFeedMessageResponseMessage[] messages
        {
            get
            {
                return this.messagesField;
            }
            set
            {
                this.messagesField = value;
            }
        }
    }

    /// <summary>
    /// Feed metadata; TestConnection displays name and description.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class responseFeedMessageResponseFeed
    {
        private string idField;

        private string nameField;

        private string descriptionField;

        private string statusField;

        /// <summary>
        /// Like count, these are bytes and accept only 0 to 255.
        /// </summary>
        private byte usageField;

        private byte daysRangeField;

        /// <summary>
        /// XmlSerializer accepts "true", "false", "1" or "0" here.
        /// </summary>
        private bool detailedMessageShownField;

        public string id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
            }
        }

        public string status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        public byte usage
        {
            get
            {
                return this.usageField;
            }
            set
            {
                this.usageField = value;
            }
        }

        public byte daysRange
        {
            get
            {
                return this.daysRangeField;
            }
            set
            {
                this.daysRangeField = value;
            }
        }

        public bool detailedMessageShown
        {
            get
            {
                return this.detailedMessageShownField;
            }
            set
            {
                this.detailedMessageShownField = value;
            }
        }
    }

}
