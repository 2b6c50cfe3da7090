#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("NetworkLink", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class NetworkLinkType : FeatureType {
        
        private bool refreshVisibilityField;
        
        private bool flyToViewField;
        
        private LinkType item1Field;
        
        private Item1ChoiceType item1ElementNameField;
        
        public NetworkLinkType() {
            this.refreshVisibilityField = false;
            this.flyToViewField = false;
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool refreshVisibility {
            get {
                return this.refreshVisibilityField;
            }
            set {
                this.refreshVisibilityField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool flyToView {
            get {
                return this.flyToViewField;
            }
            set {
                this.flyToViewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("Link", typeof(LinkType))]
        [System.Xml.Serialization.XmlElementAttribute("Url", typeof(LinkType))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
        public LinkType Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item1ChoiceType Item1ElementName {
            get {
                return this.item1ElementNameField;
            }
            set {
                this.item1ElementNameField = value;
            }
        }
    }
}
