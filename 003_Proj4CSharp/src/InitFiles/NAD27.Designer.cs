namespace Proj4CSharp.InitFiles {
    using System.Reflection;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class NAD27 {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal NAD27() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Proj4CSharp.InitFiles.NAD27", typeof(NAD27).GetTypeInfo().Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string NAD27_1001 {
            get {
                return ResourceManager.GetString("NAD27_1001", resourceCulture);
            }
        }
        
        public static string NAD27_1002 {
            get {
                return ResourceManager.GetString("NAD27_1002", resourceCulture);
            }
        }
        
        public static string NAD27_101 {
            get {
                return ResourceManager.GetString("NAD27_101", resourceCulture);
            }
        }
        
        public static string NAD27_102 {
            get {
                return ResourceManager.GetString("NAD27_102", resourceCulture);
            }
        }
        
        public static string NAD27_1101 {
            get {
                return ResourceManager.GetString("NAD27_1101", resourceCulture);
            }
        }
        
        public static string NAD27_1102 {
            get {
                return ResourceManager.GetString("NAD27_1102", resourceCulture);
            }
        }

        public static string NAD27_1103
        {
            get
            {
                return ResourceManager.GetString("NAD27_1103", resourceCulture);
            }
        }

        public static string NAD27_1201
        {
            get
            {
                return ResourceManager.GetString("NAD27_1201", resourceCulture);
            }
        }

        public static string NAD27_1202
        {
            get
            {
                return ResourceManager.GetString("NAD27_1202", resourceCulture);
            }
        }

        public static string NAD27_1301
        {
            get
            {
                return ResourceManager.GetString("NAD27_1301", resourceCulture);
            }
        }

        public static string NAD27_1302
        {
            get
            {
                return ResourceManager.GetString("NAD27_1302", resourceCulture);
            }
        }

        public static string NAD27_1401
        {
            get
            {
                return ResourceManager.GetString("NAD27_1401", resourceCulture);
            }
        }

        public static string NAD27_1402
        {
            get
            {
                return ResourceManager.GetString("NAD27_1402", resourceCulture);
            }
        }

        public static string NAD27_1501
        {
            get
            {
                return ResourceManager.GetString("NAD27_1501", resourceCulture);
            }
        }

        public static string NAD27_1502
        {
            get
            {
                return ResourceManager.GetString("NAD27_1502", resourceCulture);
            }
        }

        public static string NAD27_1601
        {
            get
            {
                return ResourceManager.GetString("NAD27_1601", resourceCulture);
            }
        }

        public static string NAD27_1602
        {
            get
            {
                return ResourceManager.GetString("NAD27_1602", resourceCulture);
            }
        }

        public static string NAD27_1701
        {
            get
            {
                return ResourceManager.GetString("NAD27_1701", resourceCulture);
            }
        }

        public static string NAD27_1702
        {
            get
            {
                return ResourceManager.GetString("NAD27_1702", resourceCulture);
            }
        }

        public static string NAD27_1703
        {
            get
            {
                return ResourceManager.GetString("NAD27_1703", resourceCulture);
            }
        }

        public static string NAD27_1801
        {
            get
            {
                return ResourceManager.GetString("NAD27_1801", resourceCulture);
            }
        }

        public static string NAD27_1802
        {
            get
            {
                return ResourceManager.GetString("NAD27_1802", resourceCulture);
            }
        }

        public static string NAD27_1900
        {
            get
            {
                return ResourceManager.GetString("NAD27_1900", resourceCulture);
            }
        }

        public static string NAD27_2001
        {
            get
            {
                return ResourceManager.GetString("NAD27_2001", resourceCulture);
            }
        }

        public static string NAD27_2002
        {
            get
            {
                return ResourceManager.GetString("NAD27_2002", resourceCulture);
            }
        }

        public static string NAD27_201
        {
            get
            {
                return ResourceManager.GetString("NAD27_201", resourceCulture);
            }
        }

        public static string NAD27_202
        {
            get
            {
                return ResourceManager.GetString("NAD27_202", resourceCulture);
            }
        }

        public static string NAD27_203
        {
            get
            {
                return ResourceManager.GetString("NAD27_203", resourceCulture);
            }
        }

        public static string NAD27_2101
        {
            get
            {
                return ResourceManager.GetString("NAD27_2101", resourceCulture);
            }
        }

        public static string NAD27_2102
        {
            get
            {
                return ResourceManager.GetString("NAD27_2102", resourceCulture);
            }
        }

        public static string NAD27_2103
        {
            get
            {
                return ResourceManager.GetString("NAD27_2103", resourceCulture);
            }
        }

        public static string NAD27_2111
        {
            get
            {
                return ResourceManager.GetString("NAD27_2111", resourceCulture);
            }
        }

        public static string NAD27_2112
        {
            get
            {
                return ResourceManager.GetString("NAD27_2112", resourceCulture);
            }
        }

        public static string NAD27_2113
        {
            get
            {
                return ResourceManager.GetString("NAD27_2113", resourceCulture);
            }
        }

        public static string NAD27_2201
        {
            get
            {
                return ResourceManager.GetString("NAD27_2201", resourceCulture);
            }
        }

        public static string NAD27_2202
        {
            get
            {
                return ResourceManager.GetString("NAD27_2202", resourceCulture);
            }
        }

        public static string NAD27_2203
        {
            get
            {
                return ResourceManager.GetString("NAD27_2203", resourceCulture);
            }
        }

        public static string NAD27_2301
        {
            get
            {
                return ResourceManager.GetString("NAD27_2301", resourceCulture);
            }
        }

        public static string NAD27_2302
        {
            get
            {
                return ResourceManager.GetString("NAD27_2302", resourceCulture);
            }
        }

        public static string NAD27_2401
        {
            get
            {
                return ResourceManager.GetString("NAD27_2401", resourceCulture);
            }
        }

        public static string NAD27_2402
        {
            get
            {
                return ResourceManager.GetString("NAD27_2402", resourceCulture);
            }
        }

        public static string NAD27_2403
        {
            get
            {
                return ResourceManager.GetString("NAD27_2403", resourceCulture);
            }
        }

        public static string NAD27_2501
        {
            get
            {
                return ResourceManager.GetString("NAD27_2501", resourceCulture);
            }
        }

        public static string NAD27_2502
        {
            get
            {
                return ResourceManager.GetString("NAD27_2502", resourceCulture);
            }
        }

        public static string NAD27_2503
        {
            get
            {
                return ResourceManager.GetString("NAD27_2503", resourceCulture);
            }
        }

        public static string NAD27_2601
        {
            get
            {
                return ResourceManager.GetString("NAD27_2601", resourceCulture);
            }
        }

        public static string NAD27_2602
        {
            get
            {
                return ResourceManager.GetString("NAD27_2602", resourceCulture);
            }
        }

        public static string NAD27_2701
        {
            get
            {
                return ResourceManager.GetString("NAD27_2701", resourceCulture);
            }
        }

        public static string NAD27_2702
        {
            get
            {
                return ResourceManager.GetString("NAD27_2702", resourceCulture);
            }
        }

        public static string NAD27_2703
        {
            get
            {
                return ResourceManager.GetString("NAD27_2703", resourceCulture);
            }
        }

        public static string NAD27_2800
        {
            get
            {
                return ResourceManager.GetString("NAD27_2800", resourceCulture);
            }
        }

        public static string NAD27_2900
        {
            get
            {
                return ResourceManager.GetString("NAD27_2900", resourceCulture);
            }
        }

        public static string NAD27_3001
        {
            get
            {
                return ResourceManager.GetString("NAD27_3001", resourceCulture);
            }
        }

        public static string NAD27_3002
        {
            get
            {
                return ResourceManager.GetString("NAD27_3002", resourceCulture);
            }
        }

        public static string NAD27_3003
        {
            get
            {
                return ResourceManager.GetString("NAD27_3003", resourceCulture);
            }
        }

        public static string NAD27_301
        {
            get
            {
                return ResourceManager.GetString("NAD27_301", resourceCulture);
            }
        }

        public static string NAD27_302
        {
            get
            {
                return ResourceManager.GetString("NAD27_302", resourceCulture);
            }
        }

        public static string NAD27_3101
        {
            get
            {
                return ResourceManager.GetString("NAD27_3101", resourceCulture);
            }
        }

        public static string NAD27_3102
        {
            get
            {
                return ResourceManager.GetString("NAD27_3102", resourceCulture);
            }
        }

        public static string NAD27_3103
        {
            get
            {
                return ResourceManager.GetString("NAD27_3103", resourceCulture);
            }
        }

        public static string NAD27_3104
        {
            get
            {
                return ResourceManager.GetString("NAD27_3104", resourceCulture);
            }
        }

        public static string NAD27_3200
        {
            get
            {
                return ResourceManager.GetString("NAD27_3200", resourceCulture);
            }
        }

        public static string NAD27_3301
        {
            get
            {
                return ResourceManager.GetString("NAD27_3301", resourceCulture);
            }
        }

        public static string NAD27_3302
        {
            get
            {
                return ResourceManager.GetString("NAD27_3302", resourceCulture);
            }
        }

        public static string NAD27_3401
        {
            get
            {
                return ResourceManager.GetString("NAD27_3401", resourceCulture);
            }
        }

        public static string NAD27_3402
        {
            get
            {
                return ResourceManager.GetString("NAD27_3402", resourceCulture);
            }
        }

        public static string NAD27_3501
        {
            get
            {
                return ResourceManager.GetString("NAD27_3501", resourceCulture);
            }
        }

        public static string NAD27_3502
        {
            get
            {
                return ResourceManager.GetString("NAD27_3502", resourceCulture);
            }
        }

        public static string NAD27_3601
        {
            get
            {
                return ResourceManager.GetString("NAD27_3601", resourceCulture);
            }
        }

        public static string NAD27_3602
        {
            get
            {
                return ResourceManager.GetString("NAD27_3602", resourceCulture);
            }
        }

        public static string NAD27_3701
        {
            get
            {
                return ResourceManager.GetString("NAD27_3701", resourceCulture);
            }
        }

        public static string NAD27_3702
        {
            get
            {
                return ResourceManager.GetString("NAD27_3702", resourceCulture);
            }
        }

        public static string NAD27_3800
        {
            get
            {
                return ResourceManager.GetString("NAD27_3800", resourceCulture);
            }
        }

        public static string NAD27_3901
        {
            get
            {
                return ResourceManager.GetString("NAD27_3901", resourceCulture);
            }
        }

        public static string NAD27_3902
        {
            get
            {
                return ResourceManager.GetString("NAD27_3902", resourceCulture);
            }
        }

        public static string NAD27_4001
        {
            get
            {
                return ResourceManager.GetString("NAD27_4001", resourceCulture);
            }
        }

        public static string NAD27_4002
        {
            get
            {
                return ResourceManager.GetString("NAD27_4002", resourceCulture);
            }
        }

        public static string NAD27_401
        {
            get
            {
                return ResourceManager.GetString("NAD27_401", resourceCulture);
            }
        }

        public static string NAD27_402
        {
            get
            {
                return ResourceManager.GetString("NAD27_402", resourceCulture);
            }
        }

        public static string NAD27_403
        {
            get
            {
                return ResourceManager.GetString("NAD27_403", resourceCulture);
            }
        }

        public static string NAD27_404
        {
            get
            {
                return ResourceManager.GetString("NAD27_404", resourceCulture);
            }
        }

        public static string NAD27_405
        {
            get
            {
                return ResourceManager.GetString("NAD27_405", resourceCulture);
            }
        }

        public static string NAD27_406
        {
            get
            {
                return ResourceManager.GetString("NAD27_406", resourceCulture);
            }
        }

        public static string NAD27_407
        {
            get
            {
                return ResourceManager.GetString("NAD27_407", resourceCulture);
            }
        }

        public static string NAD27_4100
        {
            get
            {
                return ResourceManager.GetString("NAD27_4100", resourceCulture);
            }
        }

        public static string NAD27_4201
        {
            get
            {
                return ResourceManager.GetString("NAD27_4201", resourceCulture);
            }
        }

        public static string NAD27_4202
        {
            get
            {
                return ResourceManager.GetString("NAD27_4202", resourceCulture);
            }
        }

        public static string NAD27_4203
        {
            get
            {
                return ResourceManager.GetString("NAD27_4203", resourceCulture);
            }
        }

        public static string NAD27_4204
        {
            get
            {
                return ResourceManager.GetString("NAD27_4204", resourceCulture);
            }
        }

        public static string NAD27_4205
        {
            get
            {
                return ResourceManager.GetString("NAD27_4205", resourceCulture);
            }
        }

        public static string NAD27_4301
        {
            get
            {
                return ResourceManager.GetString("NAD27_4301", resourceCulture);
            }
        }

        public static string NAD27_4302
        {
            get
            {
                return ResourceManager.GetString("NAD27_4302", resourceCulture);
            }
        }

        public static string NAD27_4303
        {
            get
            {
                return ResourceManager.GetString("NAD27_4303", resourceCulture);
            }
        }

        public static string NAD27_4400
        {
            get
            {
                return ResourceManager.GetString("NAD27_4400", resourceCulture);
            }
        }

        public static string NAD27_4501
        {
            get
            {
                return ResourceManager.GetString("NAD27_4501", resourceCulture);
            }
        }

        public static string NAD27_4502
        {
            get
            {
                return ResourceManager.GetString("NAD27_4502", resourceCulture);
            }
        }

        public static string NAD27_4601
        {
            get
            {
                return ResourceManager.GetString("NAD27_4601", resourceCulture);
            }
        }

        public static string NAD27_4602
        {
            get
            {
                return ResourceManager.GetString("NAD27_4602", resourceCulture);
            }
        }

        public static string NAD27_4701
        {
            get
            {
                return ResourceManager.GetString("NAD27_4701", resourceCulture);
            }
        }

        public static string NAD27_4702
        {
            get
            {
                return ResourceManager.GetString("NAD27_4702", resourceCulture);
            }
        }

        public static string NAD27_4801
        {
            get
            {
                return ResourceManager.GetString("NAD27_4801", resourceCulture);
            }
        }

        public static string NAD27_4802
        {
            get
            {
                return ResourceManager.GetString("NAD27_4802", resourceCulture);
            }
        }

        public static string NAD27_4803
        {
            get
            {
                return ResourceManager.GetString("NAD27_4803", resourceCulture);
            }
        }

        public static string NAD27_4901
        {
            get
            {
                return ResourceManager.GetString("NAD27_4901", resourceCulture);
            }
        }

        public static string NAD27_4902
        {
            get
            {
                return ResourceManager.GetString("NAD27_4902", resourceCulture);
            }
        }

        public static string NAD27_4903
        {
            get
            {
                return ResourceManager.GetString("NAD27_4903", resourceCulture);
            }
        }

        public static string NAD27_4904
        {
            get
            {
                return ResourceManager.GetString("NAD27_4904", resourceCulture);
            }
        }

        public static string NAD27_5001
        {
            get
            {
                return ResourceManager.GetString("NAD27_5001", resourceCulture);
            }
        }

        public static string NAD27_5002
        {
            get
            {
                return ResourceManager.GetString("NAD27_5002", resourceCulture);
            }
        }

        public static string NAD27_5003
        {
            get
            {
                return ResourceManager.GetString("NAD27_5003", resourceCulture);
            }
        }

        public static string NAD27_5004
        {
            get
            {
                return ResourceManager.GetString("NAD27_5004", resourceCulture);
            }
        }

        public static string NAD27_5005
        {
            get
            {
                return ResourceManager.GetString("NAD27_5005", resourceCulture);
            }
        }

        public static string NAD27_5006
        {
            get
            {
                return ResourceManager.GetString("NAD27_5006", resourceCulture);
            }
        }

        public static string NAD27_5007
        {
            get
            {
                return ResourceManager.GetString("NAD27_5007", resourceCulture);
            }
        }

        public static string NAD27_5008
        {
            get
            {
                return ResourceManager.GetString("NAD27_5008", resourceCulture);
            }
        }

        public static string NAD27_5009
        {
            get
            {
                return ResourceManager.GetString("NAD27_5009", resourceCulture);
            }
        }

        public static string NAD27_501
        {
            get
            {
                return ResourceManager.GetString("NAD27_501", resourceCulture);
            }
        }

        public static string NAD27_5010
        {
            get
            {
                return ResourceManager.GetString("NAD27_5010", resourceCulture);
            }
        }

        public static string NAD27_502
        {
            get
            {
                return ResourceManager.GetString("NAD27_502", resourceCulture);
            }
        }

        public static string NAD27_503
        {
            get
            {
                return ResourceManager.GetString("NAD27_503", resourceCulture);
            }
        }

        public static string NAD27_5101
        {
            get
            {
                return ResourceManager.GetString("NAD27_5101", resourceCulture);
            }
        }

        public static string NAD27_5102
        {
            get
            {
                return ResourceManager.GetString("NAD27_5102", resourceCulture);
            }
        }

        public static string NAD27_5103
        {
            get
            {
                return ResourceManager.GetString("NAD27_5103", resourceCulture);
            }
        }

        public static string NAD27_5104
        {
            get
            {
                return ResourceManager.GetString("NAD27_5104", resourceCulture);
            }
        }

        public static string NAD27_5105
        {
            get
            {
                return ResourceManager.GetString("NAD27_5105", resourceCulture);
            }
        }

        public static string NAD27_5201
        {
            get
            {
                return ResourceManager.GetString("NAD27_5201", resourceCulture);
            }
        }

        public static string NAD27_5202
        {
            get
            {
                return ResourceManager.GetString("NAD27_5202", resourceCulture);
            }
        }

        public static string NAD27_5300
        {
            get
            {
                return ResourceManager.GetString("NAD27_5300", resourceCulture);
            }
        }

        public static string NAD27_600
        {
            get
            {
                return ResourceManager.GetString("NAD27_600", resourceCulture);
            }
        }

        public static string NAD27_700
        {
            get
            {
                return ResourceManager.GetString("NAD27_700", resourceCulture);
            }
        }

        public static string NAD27_901
        {
            get
            {
                return ResourceManager.GetString("NAD27_901", resourceCulture);
            }
        }

        public static string NAD27_902
        {
            get
            {
                return ResourceManager.GetString("NAD27_902", resourceCulture);
            }
        }

        public static string NAD27_903
        {
            get
            {
                return ResourceManager.GetString("NAD27_903", resourceCulture);
            }
        }
    }
}
