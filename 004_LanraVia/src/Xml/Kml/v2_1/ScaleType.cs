#pragma warning disable 1591

using System.Xml.Serialization;

namespace LanraVia.Xml.Kml.v2_1
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://earth.google.com/kml/2.1")]
    [System.Xml.Serialization.XmlRootAttribute("Scale", Namespace="http://earth.google.com/kml/2.1", IsNullable=false)]
    public class ScaleType : ObjectType {
        
        private double xField;
        
        private double yField;
        
        private double zField;
        
        public ScaleType() {
            this.xField = 1D;
            this.yField = 1D;
            this.zField = 1D;
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double x {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        [System.ComponentModel.DefaultValueAttribute(1)]
        public double z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }
}
