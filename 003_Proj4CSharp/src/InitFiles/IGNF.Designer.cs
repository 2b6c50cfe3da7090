namespace Proj4CSharp.InitFiles {
    using System.Reflection;
    
    
    /// <summary>
    ///  定义用于查找本地化字符串等的强类型资源类。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]

    public class IGNF {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal IGNF() {
        }
        
        /// <summary>
        ///  返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Proj4CSharp.InitFiles.IGNF", typeof(IGNF).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///  使用此强类型资源类，为所有资源查找
        ///  重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string IGNF_ANAA92 {
            get {
                return ResourceManager.GetString("IGNF_ANAA92", resourceCulture);
            }
        }
        
        public static string IGNF_ANAA92GEO {
            get {
                return ResourceManager.GetString("IGNF_ANAA92GEO", resourceCulture);
            }
        }
        
        public static string IGNF_ANAA92UTM6S {
            get {
                return ResourceManager.GetString("IGNF_ANAA92UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_APAT86 {
            get {
                return ResourceManager.GetString("IGNF_APAT86", resourceCulture);
            }
        }
        
        public static string IGNF_APAT86GEO {
            get {
                return ResourceManager.GetString("IGNF_APAT86GEO", resourceCulture);
            }
        }
        
        public static string IGNF_APAT86UTM6S {
            get {
                return ResourceManager.GetString("IGNF_APAT86UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_APAT86UTM7S {
            get {
                return ResourceManager.GetString("IGNF_APAT86UTM7S", resourceCulture);
            }
        }
        
        public static string IGNF_ATI {
            get {
                return ResourceManager.GetString("IGNF_ATI", resourceCulture);
            }
        }
        
        public static string IGNF_ATIGEO {
            get {
                return ResourceManager.GetString("IGNF_ATIGEO", resourceCulture);
            }
        }
        
        public static string IGNF_CAD97 {
            get {
                return ResourceManager.GetString("IGNF_CAD97", resourceCulture);
            }
        }
        
        public static string IGNF_CAD97GEO {
            get {
                return ResourceManager.GetString("IGNF_CAD97GEO", resourceCulture);
            }
        }
        
        public static string IGNF_CAD97UTM38S {
            get {
                return ResourceManager.GetString("IGNF_CAD97UTM38S", resourceCulture);
            }
        }
        
        public static string IGNF_CIOBIH {
            get {
                return ResourceManager.GetString("IGNF_CIOBIH", resourceCulture);
            }
        }
        
        public static string IGNF_CROZ63 {
            get {
                return ResourceManager.GetString("IGNF_CROZ63", resourceCulture);
            }
        }
        
        public static string IGNF_CROZ63GEO {
            get {
                return ResourceManager.GetString("IGNF_CROZ63GEO", resourceCulture);
            }
        }
        
        public static string IGNF_CROZ63UTM39S {
            get {
                return ResourceManager.GetString("IGNF_CROZ63UTM39S", resourceCulture);
            }
        }
        
        public static string IGNF_CSG67 {
            get {
                return ResourceManager.GetString("IGNF_CSG67", resourceCulture);
            }
        }
        
        public static string IGNF_CSG67GEO {
            get {
                return ResourceManager.GetString("IGNF_CSG67GEO", resourceCulture);
            }
        }
        
        public static string IGNF_CSG67UTM21 {
            get {
                return ResourceManager.GetString("IGNF_CSG67UTM21", resourceCulture);
            }
        }
        
        public static string IGNF_CSG67UTM22 {
            get {
                return ResourceManager.GetString("IGNF_CSG67UTM22", resourceCulture);
            }
        }
        
        public static string IGNF_ED50 {
            get {
                return ResourceManager.GetString("IGNF_ED50", resourceCulture);
            }
        }
        
        public static string IGNF_ED50G {
            get {
                return ResourceManager.GetString("IGNF_ED50G", resourceCulture);
            }
        }
        
        public static string IGNF_EFATE57 {
            get {
                return ResourceManager.GetString("IGNF_EFATE57", resourceCulture);
            }
        }
        
        public static string IGNF_EFATE57GEO {
            get {
                return ResourceManager.GetString("IGNF_EFATE57GEO", resourceCulture);
            }
        }
        
        public static string IGNF_EFATE57UT59S {
            get {
                return ResourceManager.GetString("IGNF_EFATE57UT59S", resourceCulture);
            }
        }
        
        public static string IGNF_FANGA84 {
            get {
                return ResourceManager.GetString("IGNF_FANGA84", resourceCulture);
            }
        }
        
        public static string IGNF_FANGA84GEO {
            get {
                return ResourceManager.GetString("IGNF_FANGA84GEO", resourceCulture);
            }
        }
        
        public static string IGNF_FANGA84UTM7S {
            get {
                return ResourceManager.GetString("IGNF_FANGA84UTM7S", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALANF {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALANF", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALCRZ {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALCRZ", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALFXX {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALFXX", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALGUF {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALGUF", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALKER {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALKER", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALMYT {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALMYT", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALNCL {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALNCL", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALPYF {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALPYF", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALREU {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALREU", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALSPM {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALSPM", resourceCulture);
            }
        }
        
        public static string IGNF_GEOPORTALWLF {
            get {
                return ResourceManager.GetString("IGNF_GEOPORTALWLF", resourceCulture);
            }
        }
        
        public static string IGNF_GUAD48 {
            get {
                return ResourceManager.GetString("IGNF_GUAD48", resourceCulture);
            }
        }
        
        public static string IGNF_GUAD48GEO {
            get {
                return ResourceManager.GetString("IGNF_GUAD48GEO", resourceCulture);
            }
        }
        
        public static string IGNF_GUAD48UTM20 {
            get {
                return ResourceManager.GetString("IGNF_GUAD48UTM20", resourceCulture);
            }
        }
        
        public static string IGNF_GUADFM49 {
            get {
                return ResourceManager.GetString("IGNF_GUADFM49", resourceCulture);
            }
        }
        
        public static string IGNF_GUADFM49GEO {
            get {
                return ResourceManager.GetString("IGNF_GUADFM49GEO", resourceCulture);
            }
        }
        
        public static string IGNF_GUADFM49U20 {
            get {
                return ResourceManager.GetString("IGNF_GUADFM49U20", resourceCulture);
            }
        }
        
        public static string IGNF_IGN63 {
            get {
                return ResourceManager.GetString("IGNF_IGN63", resourceCulture);
            }
        }
        
        public static string IGNF_IGN63GEO {
            get {
                return ResourceManager.GetString("IGNF_IGN63GEO", resourceCulture);
            }
        }
        
        public static string IGNF_IGN63UTM7S {
            get {
                return ResourceManager.GetString("IGNF_IGN63UTM7S", resourceCulture);
            }
        }
        
        public static string IGNF_IGN72 {
            get {
                return ResourceManager.GetString("IGNF_IGN72", resourceCulture);
            }
        }
        
        public static string IGNF_IGN72GEO {
            get {
                return ResourceManager.GetString("IGNF_IGN72GEO", resourceCulture);
            }
        }
        
        public static string IGNF_IGN72LAM {
            get {
                return ResourceManager.GetString("IGNF_IGN72LAM", resourceCulture);
            }
        }
        
        public static string IGNF_IGN72UTM58S {
            get {
                return ResourceManager.GetString("IGNF_IGN72UTM58S", resourceCulture);
            }
        }
        
        public static string IGNF_KAUE70 {
            get {
                return ResourceManager.GetString("IGNF_KAUE70", resourceCulture);
            }
        }
        
        public static string IGNF_KAUE70GEO {
            get {
                return ResourceManager.GetString("IGNF_KAUE70GEO", resourceCulture);
            }
        }
        
        public static string IGNF_KAUE70UTM6S {
            get {
                return ResourceManager.GetString("IGNF_KAUE70UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_KERG62CAR {
            get {
                return ResourceManager.GetString("IGNF_KERG62CAR", resourceCulture);
            }
        }
        
        public static string IGNF_KERG62GEO {
            get {
                return ResourceManager.GetString("IGNF_KERG62GEO", resourceCulture);
            }
        }
        
        public static string IGNF_KERG62UTM42S {
            get {
                return ResourceManager.GetString("IGNF_KERG62UTM42S", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB1 {
            get {
                return ResourceManager.GetString("IGNF_LAMB1", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB1C {
            get {
                return ResourceManager.GetString("IGNF_LAMB1C", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB2 {
            get {
                return ResourceManager.GetString("IGNF_LAMB2", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB2C {
            get {
                return ResourceManager.GetString("IGNF_LAMB2C", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB3 {
            get {
                return ResourceManager.GetString("IGNF_LAMB3", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB3C {
            get {
                return ResourceManager.GetString("IGNF_LAMB3C", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB4 {
            get {
                return ResourceManager.GetString("IGNF_LAMB4", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB4C {
            get {
                return ResourceManager.GetString("IGNF_LAMB4C", resourceCulture);
            }
        }
        
        public static string IGNF_LAMB93 {
            get {
                return ResourceManager.GetString("IGNF_LAMB93", resourceCulture);
            }
        }
        
        public static string IGNF_LAMBE {
            get {
                return ResourceManager.GetString("IGNF_LAMBE", resourceCulture);
            }
        }
        
        public static string IGNF_LAMBGC {
            get {
                return ResourceManager.GetString("IGNF_LAMBGC", resourceCulture);
            }
        }
        
        public static string IGNF_LIFOU56 {
            get {
                return ResourceManager.GetString("IGNF_LIFOU56", resourceCulture);
            }
        }
        
        public static string IGNF_LIFOU56GEO {
            get {
                return ResourceManager.GetString("IGNF_LIFOU56GEO", resourceCulture);
            }
        }
        
        public static string IGNF_LUREF {
            get {
                return ResourceManager.GetString("IGNF_LUREF", resourceCulture);
            }
        }
        
        public static string IGNF_LUXGAUSSK {
            get {
                return ResourceManager.GetString("IGNF_LUXGAUSSK", resourceCulture);
            }
        }
        
        public static string IGNF_LUXGEO {
            get {
                return ResourceManager.GetString("IGNF_LUXGEO", resourceCulture);
            }
        }
        
        public static string IGNF_MARE53 {
            get {
                return ResourceManager.GetString("IGNF_MARE53", resourceCulture);
            }
        }
        
        public static string IGNF_MARE53GEO {
            get {
                return ResourceManager.GetString("IGNF_MARE53GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MARE53UTM58S {
            get {
                return ResourceManager.GetString("IGNF_MARE53UTM58S", resourceCulture);
            }
        }
        
        public static string IGNF_MARQUI72 {
            get {
                return ResourceManager.GetString("IGNF_MARQUI72", resourceCulture);
            }
        }
        
        public static string IGNF_MARQUI72GEO {
            get {
                return ResourceManager.GetString("IGNF_MARQUI72GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MART38 {
            get {
                return ResourceManager.GetString("IGNF_MART38", resourceCulture);
            }
        }
        
        public static string IGNF_MART38GEO {
            get {
                return ResourceManager.GetString("IGNF_MART38GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MART38UTM20 {
            get {
                return ResourceManager.GetString("IGNF_MART38UTM20", resourceCulture);
            }
        }
        
        public static string IGNF_MAYO50 {
            get {
                return ResourceManager.GetString("IGNF_MAYO50", resourceCulture);
            }
        }
        
        public static string IGNF_MAYO50GEO {
            get {
                return ResourceManager.GetString("IGNF_MAYO50GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MAYO50UTM38S {
            get {
                return ResourceManager.GetString("IGNF_MAYO50UTM38S", resourceCulture);
            }
        }
        
        public static string IGNF_MHEFO55F {
            get {
                return ResourceManager.GetString("IGNF_MHEFO55F", resourceCulture);
            }
        }
        
        public static string IGNF_MHEFO55FGEO {
            get {
                return ResourceManager.GetString("IGNF_MHEFO55FGEO", resourceCulture);
            }
        }
        
        public static string IGNF_MHPF67 {
            get {
                return ResourceManager.GetString("IGNF_MHPF67", resourceCulture);
            }
        }
        
        public static string IGNF_MHPF67GEO {
            get {
                return ResourceManager.GetString("IGNF_MHPF67GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MHPF67UTM8S {
            get {
                return ResourceManager.GetString("IGNF_MHPF67UTM8S", resourceCulture);
            }
        }
        
        public static string IGNF_MILLER {
            get {
                return ResourceManager.GetString("IGNF_MILLER", resourceCulture);
            }
        }
        
        public static string IGNF_MOOREA87 {
            get {
                return ResourceManager.GetString("IGNF_MOOREA87", resourceCulture);
            }
        }
        
        public static string IGNF_MOOREA87GEO {
            get {
                return ResourceManager.GetString("IGNF_MOOREA87GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MOOREA87U6S {
            get {
                return ResourceManager.GetString("IGNF_MOOREA87U6S", resourceCulture);
            }
        }
        
        public static string IGNF_MOP90 {
            get {
                return ResourceManager.GetString("IGNF_MOP90", resourceCulture);
            }
        }
        
        public static string IGNF_MOP90GEO {
            get {
                return ResourceManager.GetString("IGNF_MOP90GEO", resourceCulture);
            }
        }
        
        public static string IGNF_MOP90UTM6S {
            get {
                return ResourceManager.GetString("IGNF_MOP90UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_NTF {
            get {
                return ResourceManager.GetString("IGNF_NTF", resourceCulture);
            }
        }
        
        public static string IGNF_NTFG {
            get {
                return ResourceManager.GetString("IGNF_NTFG", resourceCulture);
            }
        }
        
        public static string IGNF_NTFP {
            get {
                return ResourceManager.GetString("IGNF_NTFP", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU72 {
            get {
                return ResourceManager.GetString("IGNF_NUKU72", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU72GEO {
            get {
                return ResourceManager.GetString("IGNF_NUKU72GEO", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU72U7S {
            get {
                return ResourceManager.GetString("IGNF_NUKU72U7S", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU94 {
            get {
                return ResourceManager.GetString("IGNF_NUKU94", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU94GEO {
            get {
                return ResourceManager.GetString("IGNF_NUKU94GEO", resourceCulture);
            }
        }
        
        public static string IGNF_NUKU94UTM7S {
            get {
                return ResourceManager.GetString("IGNF_NUKU94UTM7S", resourceCulture);
            }
        }
        
        public static string IGNF_OUVEA72CAR {
            get {
                return ResourceManager.GetString("IGNF_OUVEA72CAR", resourceCulture);
            }
        }
        
        public static string IGNF_OUVEA72GEO {
            get {
                return ResourceManager.GetString("IGNF_OUVEA72GEO", resourceCulture);
            }
        }
        
        public static string IGNF_OUVEA72U58S {
            get {
                return ResourceManager.GetString("IGNF_OUVEA72U58S", resourceCulture);
            }
        }
        
        public static string IGNF_PETRELS72 {
            get {
                return ResourceManager.GetString("IGNF_PETRELS72", resourceCulture);
            }
        }
        
        public static string IGNF_RAIA53 {
            get {
                return ResourceManager.GetString("IGNF_RAIA53", resourceCulture);
            }
        }
        
        public static string IGNF_RAIA53GEO {
            get {
                return ResourceManager.GetString("IGNF_RAIA53GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RAIA53UTM5S {
            get {
                return ResourceManager.GetString("IGNF_RAIA53UTM5S", resourceCulture);
            }
        }
        
        public static string IGNF_REUN47 {
            get {
                return ResourceManager.GetString("IGNF_REUN47", resourceCulture);
            }
        }
        
        public static string IGNF_REUN47GAUSSL {
            get {
                return ResourceManager.GetString("IGNF_REUN47GAUSSL", resourceCulture);
            }
        }
        
        public static string IGNF_REUN47GEO {
            get {
                return ResourceManager.GetString("IGNF_REUN47GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93 {
            get {
                return ResourceManager.GetString("IGNF_RGF93", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC42 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC42", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC43 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC43", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC44 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC44", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC45 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC45", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC46 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC46", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC47 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC47", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC48 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC48", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC49 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC49", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93CC50 {
            get {
                return ResourceManager.GetString("IGNF_RGF93CC50", resourceCulture);
            }
        }
        
        public static string IGNF_RGF93G {
            get {
                return ResourceManager.GetString("IGNF_RGF93G", resourceCulture);
            }
        }
        
        public static string IGNF_RGFG95 {
            get {
                return ResourceManager.GetString("IGNF_RGFG95", resourceCulture);
            }
        }
        
        public static string IGNF_RGFG95GEO {
            get {
                return ResourceManager.GetString("IGNF_RGFG95GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGM04 {
            get {
                return ResourceManager.GetString("IGNF_RGM04", resourceCulture);
            }
        }
        
        public static string IGNF_RGM04GEO {
            get {
                return ResourceManager.GetString("IGNF_RGM04GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGM04UTM38S {
            get {
                return ResourceManager.GetString("IGNF_RGM04UTM38S", resourceCulture);
            }
        }
        
        public static string IGNF_RGNC {
            get {
                return ResourceManager.GetString("IGNF_RGNC", resourceCulture);
            }
        }
        
        public static string IGNF_RGNCGEO {
            get {
                return ResourceManager.GetString("IGNF_RGNCGEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGNCLAM {
            get {
                return ResourceManager.GetString("IGNF_RGNCLAM", resourceCulture);
            }
        }
        
        public static string IGNF_RGNCUTM57S {
            get {
                return ResourceManager.GetString("IGNF_RGNCUTM57S", resourceCulture);
            }
        }
        
        public static string IGNF_RGNCUTM58S {
            get {
                return ResourceManager.GetString("IGNF_RGNCUTM58S", resourceCulture);
            }
        }
        
        public static string IGNF_RGNCUTM59S {
            get {
                return ResourceManager.GetString("IGNF_RGNCUTM59S", resourceCulture);
            }
        }
        
        public static string IGNF_RGPF {
            get {
                return ResourceManager.GetString("IGNF_RGPF", resourceCulture);
            }
        }
        
        public static string IGNF_RGPFGEO {
            get {
                return ResourceManager.GetString("IGNF_RGPFGEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGPFUTM5S {
            get {
                return ResourceManager.GetString("IGNF_RGPFUTM5S", resourceCulture);
            }
        }
        
        public static string IGNF_RGPFUTM6S {
            get {
                return ResourceManager.GetString("IGNF_RGPFUTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_RGPFUTM7S {
            get {
                return ResourceManager.GetString("IGNF_RGPFUTM7S", resourceCulture);
            }
        }
        
        public static string IGNF_RGR92 {
            get {
                return ResourceManager.GetString("IGNF_RGR92", resourceCulture);
            }
        }
        
        public static string IGNF_RGR92GEO {
            get {
                return ResourceManager.GetString("IGNF_RGR92GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGR92UTM40S {
            get {
                return ResourceManager.GetString("IGNF_RGR92UTM40S", resourceCulture);
            }
        }
        
        public static string IGNF_RGSPM06 {
            get {
                return ResourceManager.GetString("IGNF_RGSPM06", resourceCulture);
            }
        }
        
        public static string IGNF_RGSPM06GEO {
            get {
                return ResourceManager.GetString("IGNF_RGSPM06GEO", resourceCulture);
            }
        }
        
        public static string IGNF_RGSPM06U21 {
            get {
                return ResourceManager.GetString("IGNF_RGSPM06U21", resourceCulture);
            }
        }
        
        public static string IGNF_RRAF91 {
            get {
                return ResourceManager.GetString("IGNF_RRAF91", resourceCulture);
            }
        }
        
        public static string IGNF_SAT84 {
            get {
                return ResourceManager.GetString("IGNF_SAT84", resourceCulture);
            }
        }
        
        public static string IGNF_SAT84GEO {
            get {
                return ResourceManager.GetString("IGNF_SAT84GEO", resourceCulture);
            }
        }
        
        public static string IGNF_SAT84UTM5S {
            get {
                return ResourceManager.GetString("IGNF_SAT84UTM5S", resourceCulture);
            }
        }
        
        public static string IGNF_SHOM84 {
            get {
                return ResourceManager.GetString("IGNF_SHOM84", resourceCulture);
            }
        }
        
        public static string IGNF_SHOM84GEO {
            get {
                return ResourceManager.GetString("IGNF_SHOM84GEO", resourceCulture);
            }
        }
        
        public static string IGNF_STEREOSX {
            get {
                return ResourceManager.GetString("IGNF_STEREOSX", resourceCulture);
            }
        }
        
        public static string IGNF_STPM50 {
            get {
                return ResourceManager.GetString("IGNF_STPM50", resourceCulture);
            }
        }
        
        public static string IGNF_STPM50GEO {
            get {
                return ResourceManager.GetString("IGNF_STPM50GEO", resourceCulture);
            }
        }
        
        public static string IGNF_STPM50UTM21 {
            get {
                return ResourceManager.GetString("IGNF_STPM50UTM21", resourceCulture);
            }
        }
        
        public static string IGNF_TAHAA {
            get {
                return ResourceManager.GetString("IGNF_TAHAA", resourceCulture);
            }
        }
        
        public static string IGNF_TAHAAGEO {
            get {
                return ResourceManager.GetString("IGNF_TAHAAGEO", resourceCulture);
            }
        }
        
        public static string IGNF_TAHAAUTM05S {
            get {
                return ResourceManager.GetString("IGNF_TAHAAUTM05S", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI51 {
            get {
                return ResourceManager.GetString("IGNF_TAHI51", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI51GEO {
            get {
                return ResourceManager.GetString("IGNF_TAHI51GEO", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI51UTM06S {
            get {
                return ResourceManager.GetString("IGNF_TAHI51UTM06S", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI79 {
            get {
                return ResourceManager.GetString("IGNF_TAHI79", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI79GEO {
            get {
                return ResourceManager.GetString("IGNF_TAHI79GEO", resourceCulture);
            }
        }
        
        public static string IGNF_TAHI79UTM6S {
            get {
                return ResourceManager.GetString("IGNF_TAHI79UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_TANNA {
            get {
                return ResourceManager.GetString("IGNF_TANNA", resourceCulture);
            }
        }
        
        public static string IGNF_TANNAGEO {
            get {
                return ResourceManager.GetString("IGNF_TANNAGEO", resourceCulture);
            }
        }
        
        public static string IGNF_TANNAUTM59S {
            get {
                return ResourceManager.GetString("IGNF_TANNAUTM59S", resourceCulture);
            }
        }
        
        public static string IGNF_TERA50 {
            get {
                return ResourceManager.GetString("IGNF_TERA50", resourceCulture);
            }
        }
        
        public static string IGNF_TERA50GEO {
            get {
                return ResourceManager.GetString("IGNF_TERA50GEO", resourceCulture);
            }
        }
        
        public static string IGNF_TERA50SPTA {
            get {
                return ResourceManager.GetString("IGNF_TERA50SPTA", resourceCulture);
            }
        }
        
        public static string IGNF_TERA50STEREO {
            get {
                return ResourceManager.GetString("IGNF_TERA50STEREO", resourceCulture);
            }
        }
        
        public static string IGNF_TUBU69 {
            get {
                return ResourceManager.GetString("IGNF_TUBU69", resourceCulture);
            }
        }
        
        public static string IGNF_TUBU69GEO {
            get {
                return ResourceManager.GetString("IGNF_TUBU69GEO", resourceCulture);
            }
        }
        
        public static string IGNF_TUBU69UTM6S {
            get {
                return ResourceManager.GetString("IGNF_TUBU69UTM6S", resourceCulture);
            }
        }
        
        public static string IGNF_UTM01SW72 {
            get {
                return ResourceManager.GetString("IGNF_UTM01SW72", resourceCulture);
            }
        }
        
        public static string IGNF_UTM01SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM01SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM01W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM01W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM02SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM02SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM02W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM02W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM03SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM03SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM03W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM03W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM04SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM04SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM04W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM04W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM05SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM05SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM05W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM05W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM06SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM06SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM06W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM06W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM07SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM07SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM07W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM07W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM08SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM08SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM08W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM08W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM09SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM09SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM09W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM09W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM10SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM10SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM10W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM10W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM11SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM11SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM11W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM11W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM12SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM12SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM12W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM12W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM13SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM13SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM13W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM13W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM14SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM14SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM14W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM14W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM15SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM15SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM15W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM15W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM16SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM16SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM16W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM16W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM17SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM17SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM17W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM17W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM18SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM18SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM18W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM18W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM19SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM19SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM19W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM19W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM20SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM20SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM20W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM20W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM20W84GUAD {
            get {
                return ResourceManager.GetString("IGNF_UTM20W84GUAD", resourceCulture);
            }
        }
        
        public static string IGNF_UTM20W84MART {
            get {
                return ResourceManager.GetString("IGNF_UTM20W84MART", resourceCulture);
            }
        }
        
        public static string IGNF_UTM21SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM21SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM21W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM21W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM22RGFG95 {
            get {
                return ResourceManager.GetString("IGNF_UTM22RGFG95", resourceCulture);
            }
        }
        
        public static string IGNF_UTM22SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM22SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM22W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM22W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM23SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM23SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM23W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM23W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM24SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM24SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM24W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM24W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM25SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM25SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM25W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM25W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM26SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM26SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM26W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM26W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM27SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM27SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM27W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM27W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM28SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM28SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM28W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM28W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM29SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM29SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM29W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM29W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM30 {
            get {
                return ResourceManager.GetString("IGNF_UTM30", resourceCulture);
            }
        }
        
        public static string IGNF_UTM30RGF93 {
            get {
                return ResourceManager.GetString("IGNF_UTM30RGF93", resourceCulture);
            }
        }
        
        public static string IGNF_UTM30SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM30SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM30W72 {
            get {
                return ResourceManager.GetString("IGNF_UTM30W72", resourceCulture);
            }
        }
        
        public static string IGNF_UTM30W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM30W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM31 {
            get {
                return ResourceManager.GetString("IGNF_UTM31", resourceCulture);
            }
        }
        
        public static string IGNF_UTM31RGF93 {
            get {
                return ResourceManager.GetString("IGNF_UTM31RGF93", resourceCulture);
            }
        }
        
        public static string IGNF_UTM31SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM31SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM31W72 {
            get {
                return ResourceManager.GetString("IGNF_UTM31W72", resourceCulture);
            }
        }
        
        public static string IGNF_UTM31W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM31W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM32 {
            get {
                return ResourceManager.GetString("IGNF_UTM32", resourceCulture);
            }
        }
        
        public static string IGNF_UTM32RGF93 {
            get {
                return ResourceManager.GetString("IGNF_UTM32RGF93", resourceCulture);
            }
        }
        
        public static string IGNF_UTM32SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM32SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM32W72 {
            get {
                return ResourceManager.GetString("IGNF_UTM32W72", resourceCulture);
            }
        }
        
        public static string IGNF_UTM32W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM32W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM33SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM33SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM33W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM33W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM34SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM34SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM34W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM34W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM35SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM35SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM35W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM35W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM36SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM36SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM36W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM36W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM37SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM37SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM37W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM37W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM38SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM38SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM38W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM38W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM39SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM39SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM39W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM39W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM40SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM40SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM40W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM40W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM41SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM41SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM41W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM41W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM42SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM42SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM42W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM42W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM43SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM43SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM43W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM43W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM44SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM44SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM44W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM44W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM45SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM45SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM45W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM45W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM46SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM46SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM46W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM46W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM47SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM47SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM47W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM47W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM48SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM48SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM48W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM48W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM49SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM49SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM49W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM49W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM50SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM50SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM50W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM50W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM51SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM51SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM51W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM51W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM52SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM52SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM52W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM52W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM53SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM53SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM53W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM53W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM54SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM54SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM54W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM54W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM55SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM55SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM55W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM55W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM56SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM56SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM56W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM56W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM57SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM57SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM57W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM57W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM58SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM58SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM58W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM58W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM59SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM59SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM59W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM59W84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM60SW84 {
            get {
                return ResourceManager.GetString("IGNF_UTM60SW84", resourceCulture);
            }
        }
        
        public static string IGNF_UTM60W84 {
            get {
                return ResourceManager.GetString("IGNF_UTM60W84", resourceCulture);
            }
        }
        
        public static string IGNF_WALL78 {
            get {
                return ResourceManager.GetString("IGNF_WALL78", resourceCulture);
            }
        }
        
        public static string IGNF_WALL78GEO {
            get {
                return ResourceManager.GetString("IGNF_WALL78GEO", resourceCulture);
            }
        }
        
        public static string IGNF_WGS72 {
            get {
                return ResourceManager.GetString("IGNF_WGS72", resourceCulture);
            }
        }
        
        public static string IGNF_WGS72G {
            get {
                return ResourceManager.GetString("IGNF_WGS72G", resourceCulture);
            }
        }
        
        public static string IGNF_WGS84 {
            get {
                return ResourceManager.GetString("IGNF_WGS84", resourceCulture);
            }
        }
        
        public static string IGNF_WGS84G {
            get {
                return ResourceManager.GetString("IGNF_WGS84G", resourceCulture);
            }
        }
        
        public static string IGNF_WGS84RRAFGEO {
            get {
                return ResourceManager.GetString("IGNF_WGS84RRAFGEO", resourceCulture);
            }
        }
        
        public static string IGNF_XGEO {
            get {
                return ResourceManager.GetString("IGNF_XGEO", resourceCulture);
            }
        }
    }
}
