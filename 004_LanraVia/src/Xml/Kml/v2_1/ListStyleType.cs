#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("ListStyle", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class ListStyleType : ObjectType {
        
        private listItemTypeEnum listItemTypeField;
        
        private byte[] bgColorField;
        
        private ItemIconType[] itemIconField;
        
        public ListStyleType() {
            this.listItemTypeField = listItemTypeEnum.check;
        }
        
        [System.ComponentModel.DefaultValueAttribute(listItemTypeEnum.check)]
        public listItemTypeEnum listItemType {
            get {
                return this.listItemTypeField;
            }
            set {
                this.listItemTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] bgColor {
            get {
                return this.bgColorField;
            }
            set {
                this.bgColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ItemIcon")]
        public ItemIconType[] ItemIcon {
            get {
                return this.itemIconField;
            }
            set {
                this.itemIconField = value;
            }
        }
    }
}
