namespace Proj4CSharp.InitFiles {
    public partial class ESRI {

        public static string ESRI_31282 {
            get {
                return ResourceManager.GetString("ESRI_31282", resourceCulture);
            }
        }
        
        public static string ESRI_31283 {
            get {
                return ResourceManager.GetString("ESRI_31283", resourceCulture);
            }
        }
        
        public static string ESRI_31284 {
            get {
                return ResourceManager.GetString("ESRI_31284", resourceCulture);
            }
        }
        
        public static string ESRI_31285 {
            get {
                return ResourceManager.GetString("ESRI_31285", resourceCulture);
            }
        }
        
        public static string ESRI_31286 {
            get {
                return ResourceManager.GetString("ESRI_31286", resourceCulture);
            }
        }
        
        public static string ESRI_31287 {
            get {
                return ResourceManager.GetString("ESRI_31287", resourceCulture);
            }
        }
        
        public static string ESRI_31291 {
            get {
                return ResourceManager.GetString("ESRI_31291", resourceCulture);
            }
        }
        
        public static string ESRI_31292 {
            get {
                return ResourceManager.GetString("ESRI_31292", resourceCulture);
            }
        }
        
        public static string ESRI_31293 {
            get {
                return ResourceManager.GetString("ESRI_31293", resourceCulture);
            }
        }
        
        public static string ESRI_31294 {
            get {
                return ResourceManager.GetString("ESRI_31294", resourceCulture);
            }
        }
        
        public static string ESRI_31295 {
            get {
                return ResourceManager.GetString("ESRI_31295", resourceCulture);
            }
        }
        
        public static string ESRI_31296 {
            get {
                return ResourceManager.GetString("ESRI_31296", resourceCulture);
            }
        }
        
        public static string ESRI_31297 {
            get {
                return ResourceManager.GetString("ESRI_31297", resourceCulture);
            }
        }
        
        public static string ESRI_31300 {
            get {
                return ResourceManager.GetString("ESRI_31300", resourceCulture);
            }
        }
        
        public static string ESRI_31370 {
            get {
                return ResourceManager.GetString("ESRI_31370", resourceCulture);
            }
        }
        
        public static string ESRI_31461 {
            get {
                return ResourceManager.GetString("ESRI_31461", resourceCulture);
            }
        }
        
        public static string ESRI_31462 {
            get {
                return ResourceManager.GetString("ESRI_31462", resourceCulture);
            }
        }
        
        public static string ESRI_31463 {
            get {
                return ResourceManager.GetString("ESRI_31463", resourceCulture);
            }
        }
        
        public static string ESRI_31464 {
            get {
                return ResourceManager.GetString("ESRI_31464", resourceCulture);
            }
        }
        
        public static string ESRI_31465 {
            get {
                return ResourceManager.GetString("ESRI_31465", resourceCulture);
            }
        }
        
        public static string ESRI_31466 {
            get {
                return ResourceManager.GetString("ESRI_31466", resourceCulture);
            }
        }
        
        public static string ESRI_31467 {
            get {
                return ResourceManager.GetString("ESRI_31467", resourceCulture);
            }
        }
        
        public static string ESRI_31468 {
            get {
                return ResourceManager.GetString("ESRI_31468", resourceCulture);
            }
        }
        
        public static string ESRI_31469 {
            get {
                return ResourceManager.GetString("ESRI_31469", resourceCulture);
            }
        }

        public static string ESRI_3148 {
            get {
                return ResourceManager.GetString("ESRI_3148", resourceCulture);
            }
        }
        
        public static string ESRI_3149 {
            get {
                return ResourceManager.GetString("ESRI_3149", resourceCulture);
            }
        }

        public static string ESRI_31491 {
            get {
                return ResourceManager.GetString("ESRI_31491", resourceCulture);
            }
        }
        
        public static string ESRI_31492 {
            get {
                return ResourceManager.GetString("ESRI_31492", resourceCulture);
            }
        }
        
        public static string ESRI_31493 {
            get {
                return ResourceManager.GetString("ESRI_31493", resourceCulture);
            }
        }
        
        public static string ESRI_31494 {
            get {
                return ResourceManager.GetString("ESRI_31494", resourceCulture);
            }
        }
        
        public static string ESRI_31495 {
            get {
                return ResourceManager.GetString("ESRI_31495", resourceCulture);
            }
        }
        
        public static string ESRI_31528 {
            get {
                return ResourceManager.GetString("ESRI_31528", resourceCulture);
            }
        }
        
        public static string ESRI_31529 {
            get {
                return ResourceManager.GetString("ESRI_31529", resourceCulture);
            }
        }
        
        public static string ESRI_31600 {
            get {
                return ResourceManager.GetString("ESRI_31600", resourceCulture);
            }
        }
        
        public static string ESRI_31700 {
            get {
                return ResourceManager.GetString("ESRI_31700", resourceCulture);
            }
        }
        
        public static string ESRI_3176 {
            get {
                return ResourceManager.GetString("ESRI_3176", resourceCulture);
            }
        }
        
        public static string ESRI_31838 {
            get {
                return ResourceManager.GetString("ESRI_31838", resourceCulture);
            }
        }
        
        public static string ESRI_31839 {
            get {
                return ResourceManager.GetString("ESRI_31839", resourceCulture);
            }
        }
        
        public static string ESRI_31900 {
            get {
                return ResourceManager.GetString("ESRI_31900", resourceCulture);
            }
        }
        
        public static string ESRI_31986 {
            get {
                return ResourceManager.GetString("ESRI_31986", resourceCulture);
            }
        }
        
        public static string ESRI_31987 {
            get {
                return ResourceManager.GetString("ESRI_31987", resourceCulture);
            }
        }
        
        public static string ESRI_31988 {
            get {
                return ResourceManager.GetString("ESRI_31988", resourceCulture);
            }
        }
        
        public static string ESRI_31989 {
            get {
                return ResourceManager.GetString("ESRI_31989", resourceCulture);
            }
        }
        
        public static string ESRI_31990 {
            get {
                return ResourceManager.GetString("ESRI_31990", resourceCulture);
            }
        }
        
        public static string ESRI_31991 {
            get {
                return ResourceManager.GetString("ESRI_31991", resourceCulture);
            }
        }
        
        public static string ESRI_31992 {
            get {
                return ResourceManager.GetString("ESRI_31992", resourceCulture);
            }
        }
        
        public static string ESRI_31993 {
            get {
                return ResourceManager.GetString("ESRI_31993", resourceCulture);
            }
        }
        
        public static string ESRI_31994 {
            get {
                return ResourceManager.GetString("ESRI_31994", resourceCulture);
            }
        }
        
        public static string ESRI_31995 {
            get {
                return ResourceManager.GetString("ESRI_31995", resourceCulture);
            }
        }
        
        public static string ESRI_31996 {
            get {
                return ResourceManager.GetString("ESRI_31996", resourceCulture);
            }
        }
        
        public static string ESRI_31997 {
            get {
                return ResourceManager.GetString("ESRI_31997", resourceCulture);
            }
        }
        
        public static string ESRI_31998 {
            get {
                return ResourceManager.GetString("ESRI_31998", resourceCulture);
            }
        }
        
        public static string ESRI_31999 {
            get {
                return ResourceManager.GetString("ESRI_31999", resourceCulture);
            }
        }
        
        public static string ESRI_3200 {
            get {
                return ResourceManager.GetString("ESRI_3200", resourceCulture);
            }
        }
        
        public static string ESRI_32000 {
            get {
                return ResourceManager.GetString("ESRI_32000", resourceCulture);
            }
        }
        
        public static string ESRI_32001 {
            get {
                return ResourceManager.GetString("ESRI_32001", resourceCulture);
            }
        }
        
        public static string ESRI_32002 {
            get {
                return ResourceManager.GetString("ESRI_32002", resourceCulture);
            }
        }
        
        public static string ESRI_32003 {
            get {
                return ResourceManager.GetString("ESRI_32003", resourceCulture);
            }
        }

        public static string ESRI_32005 {
            get {
                return ResourceManager.GetString("ESRI_32005", resourceCulture);
            }
        }
        public static string ESRI_32006 {
            get {
                return ResourceManager.GetString("ESRI_32006", resourceCulture);
            }
        }
        public static string ESRI_32007 {
            get {
                return ResourceManager.GetString("ESRI_32007", resourceCulture);
            }
        }
        public static string ESRI_32008 {
            get {
                return ResourceManager.GetString("ESRI_32008", resourceCulture);
            }
        }
        public static string ESRI_32009 {
            get {
                return ResourceManager.GetString("ESRI_32009", resourceCulture);
            }
        }
        public static string ESRI_32010 {
            get {
                return ResourceManager.GetString("ESRI_32010", resourceCulture);
            }
        }
        public static string ESRI_32011 {
            get {
                return ResourceManager.GetString("ESRI_32011", resourceCulture);
            }
        }
        public static string ESRI_32012 {
            get {
                return ResourceManager.GetString("ESRI_32012", resourceCulture);
            }
        }
        public static string ESRI_32013 {
            get {
                return ResourceManager.GetString("ESRI_32013", resourceCulture);
            }
        }
        public static string ESRI_32014 {
            get {
                return ResourceManager.GetString("ESRI_32014", resourceCulture);
            }
        }
        public static string ESRI_32015 {
            get {
                return ResourceManager.GetString("ESRI_32015", resourceCulture);
            }
        }
        public static string ESRI_32016 {
            get {
                return ResourceManager.GetString("ESRI_32016", resourceCulture);
            }
        }
        public static string ESRI_32017 {
            get {
                return ResourceManager.GetString("ESRI_32017", resourceCulture);
            }
        }
        public static string ESRI_32018 {
            get {
                return ResourceManager.GetString("ESRI_32018", resourceCulture);
            }
        }
        public static string ESRI_32019 {
            get {
                return ResourceManager.GetString("ESRI_32019", resourceCulture);
            }
        }
        public static string ESRI_32020 {
            get {
                return ResourceManager.GetString("ESRI_32020", resourceCulture);
            }
        }
        public static string ESRI_32021 {
            get {
                return ResourceManager.GetString("ESRI_32021", resourceCulture);
            }
        }
        public static string ESRI_32022 {
            get {
                return ResourceManager.GetString("ESRI_32022", resourceCulture);
            }
        }
        public static string ESRI_32023 {
            get {
                return ResourceManager.GetString("ESRI_32023", resourceCulture);
            }
        }
        public static string ESRI_32024 {
            get {
                return ResourceManager.GetString("ESRI_32024", resourceCulture);
            }
        }
        public static string ESRI_32025 {
            get {
                return ResourceManager.GetString("ESRI_32025", resourceCulture);
            }
        }
        public static string ESRI_32026 {
            get {
                return ResourceManager.GetString("ESRI_32026", resourceCulture);
            }
        }
        public static string ESRI_32027 {
            get {
                return ResourceManager.GetString("ESRI_32027", resourceCulture);
            }
        }
        public static string ESRI_32028 {
            get {
                return ResourceManager.GetString("ESRI_32028", resourceCulture);
            }
        }
        public static string ESRI_32029 {
            get {
                return ResourceManager.GetString("ESRI_32029", resourceCulture);
            }
        }
        public static string ESRI_32030 {
            get {
                return ResourceManager.GetString("ESRI_32030", resourceCulture);
            }
        }
        public static string ESRI_32031 {
            get {
                return ResourceManager.GetString("ESRI_32031", resourceCulture);
            }
        }

        public static string ESRI_32033 {
            get {
                return ResourceManager.GetString("ESRI_32033", resourceCulture);
            }
        }
        public static string ESRI_32034 {
            get {
                return ResourceManager.GetString("ESRI_32034", resourceCulture);
            }
        }
        public static string ESRI_32035 {
            get {
                return ResourceManager.GetString("ESRI_32035", resourceCulture);
            }
        }
        public static string ESRI_32036 {
            get {
                return ResourceManager.GetString("ESRI_32036", resourceCulture);
            }
        }
        public static string ESRI_32037 {
            get {
                return ResourceManager.GetString("ESRI_32037", resourceCulture);
            }
        }
        public static string ESRI_32038 {
            get {
                return ResourceManager.GetString("ESRI_32038", resourceCulture);
            }
        }
        public static string ESRI_32039 {
            get {
                return ResourceManager.GetString("ESRI_32039", resourceCulture);
            }
        }
        public static string ESRI_32040 {
            get {
                return ResourceManager.GetString("ESRI_32040", resourceCulture);
            }
        }
        public static string ESRI_32041 {
            get {
                return ResourceManager.GetString("ESRI_32041", resourceCulture);
            }
        }
        public static string ESRI_32042 {
            get {
                return ResourceManager.GetString("ESRI_32042", resourceCulture);
            }
        }
        public static string ESRI_32043 {
            get {
                return ResourceManager.GetString("ESRI_32043", resourceCulture);
            }
        }
        public static string ESRI_32044 {
            get {
                return ResourceManager.GetString("ESRI_32044", resourceCulture);
            }
        }
        public static string ESRI_32045 {
            get {
                return ResourceManager.GetString("ESRI_32045", resourceCulture);
            }
        }
        public static string ESRI_32046 {
            get {
                return ResourceManager.GetString("ESRI_32046", resourceCulture);
            }
        }
        public static string ESRI_32047 {
            get {
                return ResourceManager.GetString("ESRI_32047", resourceCulture);
            }
        }
        public static string ESRI_32048 {
            get {
                return ResourceManager.GetString("ESRI_32048", resourceCulture);
            }
        }
        public static string ESRI_32049 {
            get {
                return ResourceManager.GetString("ESRI_32049", resourceCulture);
            }
        }
        public static string ESRI_32050 {
            get {
                return ResourceManager.GetString("ESRI_32050", resourceCulture);
            }
        }
        public static string ESRI_32051 {
            get {
                return ResourceManager.GetString("ESRI_32051", resourceCulture);
            }
        }
        public static string ESRI_32052 {
            get {
                return ResourceManager.GetString("ESRI_32052", resourceCulture);
            }
        }
        public static string ESRI_32053 {
            get {
                return ResourceManager.GetString("ESRI_32053", resourceCulture);
            }
        }
        public static string ESRI_32054 {
            get {
                return ResourceManager.GetString("ESRI_32054", resourceCulture);
            }
        }
        public static string ESRI_32055 {
            get {
                return ResourceManager.GetString("ESRI_32055", resourceCulture);
            }
        }
        public static string ESRI_32056 {
            get {
                return ResourceManager.GetString("ESRI_32056", resourceCulture);
            }
        }
        public static string ESRI_32057 {
            get {
                return ResourceManager.GetString("ESRI_32057", resourceCulture);
            }
        }
        public static string ESRI_32058 {
            get {
                return ResourceManager.GetString("ESRI_32058", resourceCulture);
            }
        }
        public static string ESRI_32059 {
            get {
                return ResourceManager.GetString("ESRI_32059", resourceCulture);
            }
        }
        public static string ESRI_32060 {
            get {
                return ResourceManager.GetString("ESRI_32060", resourceCulture);
            }
        }
        public static string ESRI_32061 {
            get {
                return ResourceManager.GetString("ESRI_32061", resourceCulture);
            }
        }
        public static string ESRI_32062 {
            get {
                return ResourceManager.GetString("ESRI_32062", resourceCulture);
            }
        }

        public static string ESRI_32064 {
            get {
                return ResourceManager.GetString("ESRI_32064", resourceCulture);
            }
        }
        public static string ESRI_32065 {
            get {
                return ResourceManager.GetString("ESRI_32065", resourceCulture);
            }
        }
        public static string ESRI_32066 {
            get {
                return ResourceManager.GetString("ESRI_32066", resourceCulture);
            }
        }
        public static string ESRI_32067 {
            get {
                return ResourceManager.GetString("ESRI_32067", resourceCulture);
            }
        }

        public static string ESRI_32074 {
            get {
                return ResourceManager.GetString("ESRI_32074", resourceCulture);
            }
        }
        public static string ESRI_32075 {
            get {
                return ResourceManager.GetString("ESRI_32075", resourceCulture);
            }
        }
        public static string ESRI_32076 {
            get {
                return ResourceManager.GetString("ESRI_32076", resourceCulture);
            }
        }
        public static string ESRI_32077 {
            get {
                return ResourceManager.GetString("ESRI_32077", resourceCulture);
            }
        }

        public static string ESRI_32081 {
            get {
                return ResourceManager.GetString("ESRI_32081", resourceCulture);
            }
        }
        public static string ESRI_32082 {
            get {
                return ResourceManager.GetString("ESRI_32082", resourceCulture);
            }
        }
        public static string ESRI_32083 {
            get {
                return ResourceManager.GetString("ESRI_32083", resourceCulture);
            }
        }
        public static string ESRI_32084 {
            get {
                return ResourceManager.GetString("ESRI_32084", resourceCulture);
            }
        }
        public static string ESRI_32085 {
            get {
                return ResourceManager.GetString("ESRI_32085", resourceCulture);
            }
        }
        public static string ESRI_32086 {
            get {
                return ResourceManager.GetString("ESRI_32086", resourceCulture);
            }
        }
        public static string ESRI_32098 {
            get {
                return ResourceManager.GetString("ESRI_32098", resourceCulture);
            }
        }
        public static string ESRI_32100 {
            get {
                return ResourceManager.GetString("ESRI_32100", resourceCulture);
            }
        }
        public static string ESRI_32104 {
            get {
                return ResourceManager.GetString("ESRI_32104", resourceCulture);
            }
        }
        public static string ESRI_32107 {
            get {
                return ResourceManager.GetString("ESRI_32107", resourceCulture);
            }
        }
        public static string ESRI_32108 {
            get {
                return ResourceManager.GetString("ESRI_32108", resourceCulture);
            }
        }
        public static string ESRI_32109 {
            get {
                return ResourceManager.GetString("ESRI_32109", resourceCulture);
            }
        }
        public static string ESRI_32110 {
            get {
                return ResourceManager.GetString("ESRI_32110", resourceCulture);
            }
        }
        public static string ESRI_32111 {
            get {
                return ResourceManager.GetString("ESRI_32111", resourceCulture);
            }
        }
        public static string ESRI_32112 {
            get {
                return ResourceManager.GetString("ESRI_32112", resourceCulture);
            }
        }
        public static string ESRI_32113 {
            get {
                return ResourceManager.GetString("ESRI_32113", resourceCulture);
            }
        }

        public static string ESRI_32114 {
            get {
                return ResourceManager.GetString("ESRI_32114", resourceCulture);
            }
        }
        public static string ESRI_32115 {
            get {
                return ResourceManager.GetString("ESRI_32115", resourceCulture);
            }
        }
        public static string ESRI_32116 {
            get {
                return ResourceManager.GetString("ESRI_32116", resourceCulture);
            }
        }
        public static string ESRI_32117 {
            get {
                return ResourceManager.GetString("ESRI_32117", resourceCulture);
            }
        }
        public static string ESRI_32118 {
            get {
                return ResourceManager.GetString("ESRI_32118", resourceCulture);
            }
        }
        public static string ESRI_32119 {
            get {
                return ResourceManager.GetString("ESRI_32119", resourceCulture);
            }
        }
        public static string ESRI_32120 {
            get {
                return ResourceManager.GetString("ESRI_32120", resourceCulture);
            }
        }
        public static string ESRI_32121 {
            get {
                return ResourceManager.GetString("ESRI_32121", resourceCulture);
            }
        }
        public static string ESRI_32122 {
            get {
                return ResourceManager.GetString("ESRI_32122", resourceCulture);
            }
        }
        public static string ESRI_32123 {
            get {
                return ResourceManager.GetString("ESRI_32123", resourceCulture);
            }
        }
        public static string ESRI_32124 {
            get {
                return ResourceManager.GetString("ESRI_32124", resourceCulture);
            }
        }
        public static string ESRI_32125 {
            get {
                return ResourceManager.GetString("ESRI_32125", resourceCulture);
            }
        }
        public static string ESRI_32126 {
            get {
                return ResourceManager.GetString("ESRI_32126", resourceCulture);
            }
        }
        public static string ESRI_32127 {
            get {
                return ResourceManager.GetString("ESRI_32127", resourceCulture);
            }
        }

        public static string ESRI_32128 {
            get {
                return ResourceManager.GetString("ESRI_32128", resourceCulture);
            }
        }
        public static string ESRI_32129 {
            get {
                return ResourceManager.GetString("ESRI_32129", resourceCulture);
            }
        }
        public static string ESRI_32130 {
            get {
                return ResourceManager.GetString("ESRI_32130", resourceCulture);
            }
        }

        public static string ESRI_32133 {
            get {
                return ResourceManager.GetString("ESRI_32133", resourceCulture);
            }
        }
        public static string ESRI_32134 {
            get {
                return ResourceManager.GetString("ESRI_32134", resourceCulture);
            }
        }
        public static string ESRI_32135 {
            get {
                return ResourceManager.GetString("ESRI_32135", resourceCulture);
            }
        }
        public static string ESRI_32136 {
            get {
                return ResourceManager.GetString("ESRI_32136", resourceCulture);
            }
        }
        public static string ESRI_32137 {
            get {
                return ResourceManager.GetString("ESRI_32137", resourceCulture);
            }
        }
        public static string ESRI_32138 {
            get {
                return ResourceManager.GetString("ESRI_32138", resourceCulture);
            }
        }
        public static string ESRI_32139 {
            get {
                return ResourceManager.GetString("ESRI_32139", resourceCulture);
            }
        }
        public static string ESRI_32140 {
            get {
                return ResourceManager.GetString("ESRI_32140", resourceCulture);
            }
        }
        public static string ESRI_32141 {
            get {
                return ResourceManager.GetString("ESRI_32141", resourceCulture);
            }
        }
        public static string ESRI_32142 {
            get {
                return ResourceManager.GetString("ESRI_32142", resourceCulture);
            }
        }
        public static string ESRI_32143 {
            get {
                return ResourceManager.GetString("ESRI_32143", resourceCulture);
            }
        }
        public static string ESRI_32144 {
            get {
                return ResourceManager.GetString("ESRI_32144", resourceCulture);
            }
        }
        public static string ESRI_32145 {
            get {
                return ResourceManager.GetString("ESRI_32145", resourceCulture);
            }
        }
        public static string ESRI_32146 {
            get {
                return ResourceManager.GetString("ESRI_32146", resourceCulture);
            }
        }
        public static string ESRI_32147 {
            get {
                return ResourceManager.GetString("ESRI_32147", resourceCulture);
            }
        }
        public static string ESRI_32148 {
            get {
                return ResourceManager.GetString("ESRI_32148", resourceCulture);
            }
        }
        public static string ESRI_32149 {
            get {
                return ResourceManager.GetString("ESRI_32149", resourceCulture);
            }
        }
        public static string ESRI_32150 {
            get {
                return ResourceManager.GetString("ESRI_32150", resourceCulture);
            }
        }
        public static string ESRI_32151 {
            get {
                return ResourceManager.GetString("ESRI_32151", resourceCulture);
            }
        }
        public static string ESRI_32152 {
            get {
                return ResourceManager.GetString("ESRI_32152", resourceCulture);
            }
        }
        public static string ESRI_32153 {
            get {
                return ResourceManager.GetString("ESRI_32153", resourceCulture);
            }
        }
        public static string ESRI_32154 {
            get {
                return ResourceManager.GetString("ESRI_32154", resourceCulture);
            }
        }
        public static string ESRI_32155 {
            get {
                return ResourceManager.GetString("ESRI_32155", resourceCulture);
            }
        }
        public static string ESRI_32156 {
            get {
                return ResourceManager.GetString("ESRI_32156", resourceCulture);
            }
        }
        public static string ESRI_32157 {
            get {
                return ResourceManager.GetString("ESRI_32157", resourceCulture);
            }
        }
        public static string ESRI_32158 {
            get {
                return ResourceManager.GetString("ESRI_32158", resourceCulture);
            }
        }

        public static string ESRI_32161 {
            get {
                return ResourceManager.GetString("ESRI_32161", resourceCulture);
            }
        }
        public static string ESRI_32180 {
            get {
                return ResourceManager.GetString("ESRI_32180", resourceCulture);
            }
        }
        public static string ESRI_32181 {
            get {
                return ResourceManager.GetString("ESRI_32181", resourceCulture);
            }
        }
        public static string ESRI_32182 {
            get {
                return ResourceManager.GetString("ESRI_32182", resourceCulture);
            }
        }
        public static string ESRI_32183 {
            get {
                return ResourceManager.GetString("ESRI_32183", resourceCulture);
            }
        }
        public static string ESRI_32184 {
            get {
                return ResourceManager.GetString("ESRI_32184", resourceCulture);
            }
        }
        public static string ESRI_32185 {
            get {
                return ResourceManager.GetString("ESRI_32185", resourceCulture);
            }
        }
        public static string ESRI_32186 {
            get {
                return ResourceManager.GetString("ESRI_32186", resourceCulture);
            }
        }
        public static string ESRI_32187 {
            get {
                return ResourceManager.GetString("ESRI_32187", resourceCulture);
            }
        }
        public static string ESRI_32188 {
            get {
                return ResourceManager.GetString("ESRI_32188", resourceCulture);
            }
        }
        public static string ESRI_32189 {
            get {
                return ResourceManager.GetString("ESRI_32189", resourceCulture);
            }
        }
        public static string ESRI_32190 {
            get {
                return ResourceManager.GetString("ESRI_32190", resourceCulture);
            }
        }
        public static string ESRI_32191 {
            get {
                return ResourceManager.GetString("ESRI_32191", resourceCulture);
            }
        }
        public static string ESRI_32192 {
            get {
                return ResourceManager.GetString("ESRI_32192", resourceCulture);
            }
        }
        public static string ESRI_32193 {
            get {
                return ResourceManager.GetString("ESRI_32193", resourceCulture);
            }
        }
        public static string ESRI_32194 {
            get {
                return ResourceManager.GetString("ESRI_32194", resourceCulture);
            }
        }
        public static string ESRI_32195 {
            get {
                return ResourceManager.GetString("ESRI_32195", resourceCulture);
            }
        }
        public static string ESRI_32196 {
            get {
                return ResourceManager.GetString("ESRI_32196", resourceCulture);
            }
        }
        public static string ESRI_32197 {
            get {
                return ResourceManager.GetString("ESRI_32197", resourceCulture);
            }
        }
        public static string ESRI_32198 {
            get {
                return ResourceManager.GetString("ESRI_32198", resourceCulture);
            }
        }
        public static string ESRI_32201 {
            get {
                return ResourceManager.GetString("ESRI_32201", resourceCulture);
            }
        }
        public static string ESRI_32202 {
            get {
                return ResourceManager.GetString("ESRI_32202", resourceCulture);
            }
        }
        public static string ESRI_32203 {
            get {
                return ResourceManager.GetString("ESRI_32203", resourceCulture);
            }
        }
        public static string ESRI_32204 {
            get {
                return ResourceManager.GetString("ESRI_32204", resourceCulture);
            }
        }
        public static string ESRI_32205 {
            get {
                return ResourceManager.GetString("ESRI_32205", resourceCulture);
            }
        }
        public static string ESRI_32206 {
            get {
                return ResourceManager.GetString("ESRI_32206", resourceCulture);
            }
        }
        public static string ESRI_32207 {
            get {
                return ResourceManager.GetString("ESRI_32207", resourceCulture);
            }
        }
        public static string ESRI_32208 {
            get {
                return ResourceManager.GetString("ESRI_32208", resourceCulture);
            }
        }
        public static string ESRI_32209 {
            get {
                return ResourceManager.GetString("ESRI_32209", resourceCulture);
            }
        }
        public static string ESRI_32210 {
            get {
                return ResourceManager.GetString("ESRI_32210", resourceCulture);
            }
        }
        public static string ESRI_32211 {
            get {
                return ResourceManager.GetString("ESRI_32211", resourceCulture);
            }
        }
        public static string ESRI_32212 {
            get {
                return ResourceManager.GetString("ESRI_32212", resourceCulture);
            }
        }
        public static string ESRI_32213 {
            get {
                return ResourceManager.GetString("ESRI_32213", resourceCulture);
            }
        }
        public static string ESRI_32214 {
            get {
                return ResourceManager.GetString("ESRI_32214", resourceCulture);
            }
        }
        public static string ESRI_32215 {
            get {
                return ResourceManager.GetString("ESRI_32215", resourceCulture);
            }
        }
        public static string ESRI_32216 {
            get {
                return ResourceManager.GetString("ESRI_32216", resourceCulture);
            }
        }
        public static string ESRI_32217 {
            get {
                return ResourceManager.GetString("ESRI_32217", resourceCulture);
            }
        }
        public static string ESRI_32218 {
            get {
                return ResourceManager.GetString("ESRI_32218", resourceCulture);
            }
        }
        public static string ESRI_32219 {
            get {
                return ResourceManager.GetString("ESRI_32219", resourceCulture);
            }
        }
        public static string ESRI_32220 {
            get {
                return ResourceManager.GetString("ESRI_32220", resourceCulture);
            }
        }
        public static string ESRI_32221 {
            get {
                return ResourceManager.GetString("ESRI_32221", resourceCulture);
            }
        }
        public static string ESRI_32222 {
            get {
                return ResourceManager.GetString("ESRI_32222", resourceCulture);
            }
        }
        public static string ESRI_32223 {
            get {
                return ResourceManager.GetString("ESRI_32223", resourceCulture);
            }
        }
        public static string ESRI_32224 {
            get {
                return ResourceManager.GetString("ESRI_32224", resourceCulture);
            }
        }
        public static string ESRI_32225 {
            get {
                return ResourceManager.GetString("ESRI_32225", resourceCulture);
            }
        }
        public static string ESRI_32226 {
            get {
                return ResourceManager.GetString("ESRI_32226", resourceCulture);
            }
        }
        public static string ESRI_32227 {
            get {
                return ResourceManager.GetString("ESRI_32227", resourceCulture);
            }
        }
        public static string ESRI_32228 {
            get {
                return ResourceManager.GetString("ESRI_32228", resourceCulture);
            }
        }
        public static string ESRI_32229 {
            get {
                return ResourceManager.GetString("ESRI_32229", resourceCulture);
            }
        }
        public static string ESRI_32230 {
            get {
                return ResourceManager.GetString("ESRI_32230", resourceCulture);
            }
        }
        public static string ESRI_32231 {
            get {
                return ResourceManager.GetString("ESRI_32231", resourceCulture);
            }
        }
        public static string ESRI_32232 {
            get {
                return ResourceManager.GetString("ESRI_32232", resourceCulture);
            }
        }
        public static string ESRI_32233 {
            get {
                return ResourceManager.GetString("ESRI_32233", resourceCulture);
            }
        }
        public static string ESRI_32234 {
            get {
                return ResourceManager.GetString("ESRI_32234", resourceCulture);
            }
        }
        public static string ESRI_32235 {
            get {
                return ResourceManager.GetString("ESRI_32235", resourceCulture);
            }
        }

        public static string ESRI_32236 {
            get {
                return ResourceManager.GetString("ESRI_32236", resourceCulture);
            }
        }
        public static string ESRI_32237 {
            get {
                return ResourceManager.GetString("ESRI_32237", resourceCulture);
            }
        }
        public static string ESRI_32238 {
            get {
                return ResourceManager.GetString("ESRI_32238", resourceCulture);
            }
        }
        public static string ESRI_32239 {
            get {
                return ResourceManager.GetString("ESRI_32239", resourceCulture);
            }
        }
        public static string ESRI_32240 {
            get {
                return ResourceManager.GetString("ESRI_32240", resourceCulture);
            }
        }
        public static string ESRI_32241 {
            get {
                return ResourceManager.GetString("ESRI_32241", resourceCulture);
            }
        }
        public static string ESRI_32242 {
            get {
                return ResourceManager.GetString("ESRI_32242", resourceCulture);
            }
        }
        public static string ESRI_32243 {
            get {
                return ResourceManager.GetString("ESRI_32243", resourceCulture);
            }
        }
        public static string ESRI_32244 {
            get {
                return ResourceManager.GetString("ESRI_32244", resourceCulture);
            }
        }
        public static string ESRI_32245 {
            get {
                return ResourceManager.GetString("ESRI_32245", resourceCulture);
            }
        }
        public static string ESRI_32246 {
            get {
                return ResourceManager.GetString("ESRI_32246", resourceCulture);
            }
        }
    }
}
