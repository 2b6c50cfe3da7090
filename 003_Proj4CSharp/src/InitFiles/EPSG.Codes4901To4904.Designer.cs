namespace Proj4CSharp.InitFiles {
    public partial class EPSG {
        
        public static string EPSG_4901 {
            get {
                return ResourceManager.GetString("EPSG_4901", resourceCulture);
            }
        }
        
        public static string EPSG_4902 {
            get {
                return ResourceManager.GetString("EPSG_4902", resourceCulture);
            }
        }
        
        public static string EPSG_4903 {
            get {
                return ResourceManager.GetString("EPSG_4903", resourceCulture);
            }
        }
        
        public static string EPSG_4904 {
            get {
                return ResourceManager.GetString("EPSG_4904", resourceCulture);
            }
        }
    }
}
