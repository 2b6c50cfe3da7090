namespace Proj4CSharp.InitFiles {
    public partial class EPSG {
        public static string EPSG_3837 {
            get {
                return ResourceManager.GetString("EPSG_3837", resourceCulture);
            }
        }
        public static string EPSG_3838 {
            get {
                return ResourceManager.GetString("EPSG_3838", resourceCulture);
            }
        }
        public static string EPSG_3839 {
            get {
                return ResourceManager.GetString("EPSG_3839", resourceCulture);
            }
        }
        public static string EPSG_3840 {
            get {
                return ResourceManager.GetString("EPSG_3840", resourceCulture);
            }
        }
        public static string EPSG_3841 {
            get {
                return ResourceManager.GetString("EPSG_3841", resourceCulture);
            }
        }
        public static string EPSG_3842 {
            get {
                return ResourceManager.GetString("EPSG_3842", resourceCulture);
            }
        }
        public static string EPSG_3843 {
            get {
                return ResourceManager.GetString("EPSG_3843", resourceCulture);
            }
        }
        public static string EPSG_3844 {
            get {
                return ResourceManager.GetString("EPSG_3844", resourceCulture);
            }
        }
        public static string EPSG_3845 {
            get {
                return ResourceManager.GetString("EPSG_3845", resourceCulture);
            }
        }
        public static string EPSG_3846 {
            get {
                return ResourceManager.GetString("EPSG_3846", resourceCulture);
            }
        }
        public static string EPSG_3847 {
            get {
                return ResourceManager.GetString("EPSG_3847", resourceCulture);
            }
        }
        public static string EPSG_3848 {
            get {
                return ResourceManager.GetString("EPSG_3848", resourceCulture);
            }
        }
        public static string EPSG_3849 {
            get {
                return ResourceManager.GetString("EPSG_3849", resourceCulture);
            }
        }
        public static string EPSG_3850 {
            get {
                return ResourceManager.GetString("EPSG_3850", resourceCulture);
            }
        }
        public static string EPSG_3851 {
            get {
                return ResourceManager.GetString("EPSG_3851", resourceCulture);
            }
        }
        public static string EPSG_3852 {
            get {
                return ResourceManager.GetString("EPSG_3852", resourceCulture);
            }
        }
        public static string EPSG_3854 {
            get {
                return ResourceManager.GetString("EPSG_3854", resourceCulture);
            }
        }
        public static string EPSG_3857 {
            get {
                return ResourceManager.GetString("EPSG_3857", resourceCulture);
            }
        }
        public static string EPSG_3889 {
            get {
                return ResourceManager.GetString("EPSG_3889", resourceCulture);
            }
        }
        public static string EPSG_3890 {
            get {
                return ResourceManager.GetString("EPSG_3890", resourceCulture);
            }
        }
        public static string EPSG_3891 {
            get {
                return ResourceManager.GetString("EPSG_3891", resourceCulture);
            }
        }
        public static string EPSG_3892 {
            get {
                return ResourceManager.GetString("EPSG_3892", resourceCulture);
            }
        }
        public static string EPSG_3893 {
            get {
                return ResourceManager.GetString("EPSG_3893", resourceCulture);
            }
        }
        public static string EPSG_3906 {
            get {
                return ResourceManager.GetString("EPSG_3906", resourceCulture);
            }
        }
        public static string EPSG_3907 {
            get {
                return ResourceManager.GetString("EPSG_3907", resourceCulture);
            }
        }
        public static string EPSG_3908 {
            get {
                return ResourceManager.GetString("EPSG_3908", resourceCulture);
            }
        }
        public static string EPSG_3909 {
            get {
                return ResourceManager.GetString("EPSG_3909", resourceCulture);
            }
        }
        public static string EPSG_3910 {
            get {
                return ResourceManager.GetString("EPSG_3910", resourceCulture);
            }
        }
        public static string EPSG_3911 {
            get {
                return ResourceManager.GetString("EPSG_3911", resourceCulture);
            }
        }
        public static string EPSG_3912 {
            get {
                return ResourceManager.GetString("EPSG_3912", resourceCulture);
            }
        }
        public static string EPSG_3920 {
            get {
                return ResourceManager.GetString("EPSG_3920", resourceCulture);
            }
        }
        public static string EPSG_3942 {
            get {
                return ResourceManager.GetString("EPSG_3942", resourceCulture);
            }
        }
        public static string EPSG_3943 {
            get {
                return ResourceManager.GetString("EPSG_3943", resourceCulture);
            }
        }
        public static string EPSG_3944 {
            get {
                return ResourceManager.GetString("EPSG_3944", resourceCulture);
            }
        }
        public static string EPSG_3945 {
            get {
                return ResourceManager.GetString("EPSG_3945", resourceCulture);
            }
        }
        public static string EPSG_3946 {
            get {
                return ResourceManager.GetString("EPSG_3946", resourceCulture);
            }
        }
        public static string EPSG_3947 {
            get {
                return ResourceManager.GetString("EPSG_3947", resourceCulture);
            }
        }
        public static string EPSG_3948 {
            get {
                return ResourceManager.GetString("EPSG_3948", resourceCulture);
            }
        }
        public static string EPSG_3949 {
            get {
                return ResourceManager.GetString("EPSG_3949", resourceCulture);
            }
        }
        public static string EPSG_3950 {
            get {
                return ResourceManager.GetString("EPSG_3950", resourceCulture);
            }
        }
        public static string EPSG_3968 {
            get {
                return ResourceManager.GetString("EPSG_3968", resourceCulture);
            }
        }
        public static string EPSG_3969 {
            get {
                return ResourceManager.GetString("EPSG_3969", resourceCulture);
            }
        }
        public static string EPSG_3970 {
            get {
                return ResourceManager.GetString("EPSG_3970", resourceCulture);
            }
        }
        public static string EPSG_3975 {
            get {
                return ResourceManager.GetString("EPSG_3975", resourceCulture);
            }
        }
        public static string EPSG_3976 {
            get {
                return ResourceManager.GetString("EPSG_3976", resourceCulture);
            }
        }
        public static string EPSG_3978 {
            get {
                return ResourceManager.GetString("EPSG_3978", resourceCulture);
            }
        }
        public static string EPSG_3979 {
            get {
                return ResourceManager.GetString("EPSG_3979", resourceCulture);
            }
        }
        public static string EPSG_3985 {
            get {
                return ResourceManager.GetString("EPSG_3985", resourceCulture);
            }
        }
        public static string EPSG_3986 {
            get {
                return ResourceManager.GetString("EPSG_3986", resourceCulture);
            }
        }
        public static string EPSG_3987 {
            get {
                return ResourceManager.GetString("EPSG_3987", resourceCulture);
            }
        }
        public static string EPSG_3988 {
            get {
                return ResourceManager.GetString("EPSG_3988", resourceCulture);
            }
        }
        public static string EPSG_3989 {
            get {
                return ResourceManager.GetString("EPSG_3989", resourceCulture);
            }
        }
        public static string EPSG_3991 {
            get {
                return ResourceManager.GetString("EPSG_3991", resourceCulture);
            }
        }
        public static string EPSG_3992 {
            get {
                return ResourceManager.GetString("EPSG_3992", resourceCulture);
            }
        }
        public static string EPSG_3994 {
            get {
                return ResourceManager.GetString("EPSG_3994", resourceCulture);
            }
        }
        public static string EPSG_3995 {
            get {
                return ResourceManager.GetString("EPSG_3995", resourceCulture);
            }
        }
        public static string EPSG_3996 {
            get {
                return ResourceManager.GetString("EPSG_3996", resourceCulture);
            }
        }
        public static string EPSG_3997 {
            get {
                return ResourceManager.GetString("EPSG_3997", resourceCulture);
            }
        }
        public static string EPSG_4001 {
            get {
                return ResourceManager.GetString("EPSG_4001", resourceCulture);
            }
        }
        public static string EPSG_4002 {
            get {
                return ResourceManager.GetString("EPSG_4002", resourceCulture);
            }
        }
        public static string EPSG_4003 {
            get {
                return ResourceManager.GetString("EPSG_4003", resourceCulture);
            }
        }
        public static string EPSG_4004 {
            get {
                return ResourceManager.GetString("EPSG_4004", resourceCulture);
            }
        }
        public static string EPSG_4005 {
            get {
                return ResourceManager.GetString("EPSG_4005", resourceCulture);
            }
        }
        public static string EPSG_4006 {
            get {
                return ResourceManager.GetString("EPSG_4006", resourceCulture);
            }
        }
        public static string EPSG_4007 {
            get {
                return ResourceManager.GetString("EPSG_4007", resourceCulture);
            }
        }
        public static string EPSG_4008 {
            get {
                return ResourceManager.GetString("EPSG_4008", resourceCulture);
            }
        }
        public static string EPSG_4009 {
            get {
                return ResourceManager.GetString("EPSG_4009", resourceCulture);
            }
        }
        public static string EPSG_4010 {
            get {
                return ResourceManager.GetString("EPSG_4010", resourceCulture);
            }
        }
        public static string EPSG_4011 {
            get {
                return ResourceManager.GetString("EPSG_4011", resourceCulture);
            }
        }
        public static string EPSG_4012 {
            get {
                return ResourceManager.GetString("EPSG_4012", resourceCulture);
            }
        }
        public static string EPSG_4013 {
            get {
                return ResourceManager.GetString("EPSG_4013", resourceCulture);
            }
        }
        public static string EPSG_4014 {
            get {
                return ResourceManager.GetString("EPSG_4014", resourceCulture);
            }
        }
        public static string EPSG_4015 {
            get {
                return ResourceManager.GetString("EPSG_4015", resourceCulture);
            }
        }
        public static string EPSG_4016 {
            get {
                return ResourceManager.GetString("EPSG_4016", resourceCulture);
            }
        }
        public static string EPSG_4018 {
            get {
                return ResourceManager.GetString("EPSG_4018", resourceCulture);
            }
        }
        public static string EPSG_4019 {
            get {
                return ResourceManager.GetString("EPSG_4019", resourceCulture);
            }
        }
        public static string EPSG_4020 {
            get {
                return ResourceManager.GetString("EPSG_4020", resourceCulture);
            }
        }
        public static string EPSG_4021 {
            get {
                return ResourceManager.GetString("EPSG_4021", resourceCulture);
            }
        }
        public static string EPSG_4022 {
            get {
                return ResourceManager.GetString("EPSG_4022", resourceCulture);
            }
        }
        public static string EPSG_4023 {
            get {
                return ResourceManager.GetString("EPSG_4023", resourceCulture);
            }
        }
        public static string EPSG_4024 {
            get {
                return ResourceManager.GetString("EPSG_4024", resourceCulture);
            }
        }
        public static string EPSG_4025 {
            get {
                return ResourceManager.GetString("EPSG_4025", resourceCulture);
            }
        }
        public static string EPSG_4026 {
            get {
                return ResourceManager.GetString("EPSG_4026", resourceCulture);
            }
        }
        public static string EPSG_4027 {
            get {
                return ResourceManager.GetString("EPSG_4027", resourceCulture);
            }
        }
        public static string EPSG_4028 {
            get {
                return ResourceManager.GetString("EPSG_4028", resourceCulture);
            }
        }
        public static string EPSG_4029 {
            get {
                return ResourceManager.GetString("EPSG_4029", resourceCulture);
            }
        }
        public static string EPSG_4030 {
            get {
                return ResourceManager.GetString("EPSG_4030", resourceCulture);
            }
        }
        public static string EPSG_4031 {
            get {
                return ResourceManager.GetString("EPSG_4031", resourceCulture);
            }
        }
        public static string EPSG_4032 {
            get {
                return ResourceManager.GetString("EPSG_4032", resourceCulture);
            }
        }
        public static string EPSG_4033 {
            get {
                return ResourceManager.GetString("EPSG_4033", resourceCulture);
            }
        }
        public static string EPSG_4034 {
            get {
                return ResourceManager.GetString("EPSG_4034", resourceCulture);
            }
        }
        public static string EPSG_4035 {
            get {
                return ResourceManager.GetString("EPSG_4035", resourceCulture);
            }
        }
        public static string EPSG_4036 {
            get {
                return ResourceManager.GetString("EPSG_4036", resourceCulture);
            }
        }
        public static string EPSG_4037 {
            get {
                return ResourceManager.GetString("EPSG_4037", resourceCulture);
            }
        }
        public static string EPSG_4038 {
            get {
                return ResourceManager.GetString("EPSG_4038", resourceCulture);
            }
        }
        public static string EPSG_4041 {
            get {
                return ResourceManager.GetString("EPSG_4041", resourceCulture);
            }
        }
        public static string EPSG_4042 {
            get {
                return ResourceManager.GetString("EPSG_4042", resourceCulture);
            }
        }
        public static string EPSG_4043 {
            get {
                return ResourceManager.GetString("EPSG_4043", resourceCulture);
            }
        }
        public static string EPSG_4044 {
            get {
                return ResourceManager.GetString("EPSG_4044", resourceCulture);
            }
        }
        public static string EPSG_4045 {
            get {
                return ResourceManager.GetString("EPSG_4045", resourceCulture);
            }
        }
        public static string EPSG_4046 {
            get {
                return ResourceManager.GetString("EPSG_4046", resourceCulture);
            }
        }
        public static string EPSG_4047 {
            get {
                return ResourceManager.GetString("EPSG_4047", resourceCulture);
            }
        }
        public static string EPSG_4048 {
            get {
                return ResourceManager.GetString("EPSG_4048", resourceCulture);
            }
        }
        public static string EPSG_4049 {
            get {
                return ResourceManager.GetString("EPSG_4049", resourceCulture);
            }
        }
        public static string EPSG_4050 {
            get {
                return ResourceManager.GetString("EPSG_4050", resourceCulture);
            }
        }
        public static string EPSG_4051 {
            get {
                return ResourceManager.GetString("EPSG_4051", resourceCulture);
            }
        }
        public static string EPSG_4052 {
            get {
                return ResourceManager.GetString("EPSG_4052", resourceCulture);
            }
        }
        public static string EPSG_4053 {
            get {
                return ResourceManager.GetString("EPSG_4053", resourceCulture);
            }
        }
        public static string EPSG_4054 {
            get {
                return ResourceManager.GetString("EPSG_4054", resourceCulture);
            }
        }
        public static string EPSG_4055 {
            get {
                return ResourceManager.GetString("EPSG_4055", resourceCulture);
            }
        }
        public static string EPSG_4056 {
            get {
                return ResourceManager.GetString("EPSG_4056", resourceCulture);
            }
        }
        public static string EPSG_4057 {
            get {
                return ResourceManager.GetString("EPSG_4057", resourceCulture);
            }
        }
        public static string EPSG_4058 {
            get {
                return ResourceManager.GetString("EPSG_4058", resourceCulture);
            }
        }
        public static string EPSG_4059 {
            get {
                return ResourceManager.GetString("EPSG_4059", resourceCulture);
            }
        }
        public static string EPSG_4060 {
            get {
                return ResourceManager.GetString("EPSG_4060", resourceCulture);
            }
        }
        public static string EPSG_4061 {
            get {
                return ResourceManager.GetString("EPSG_4061", resourceCulture);
            }
        }
        public static string EPSG_4062 {
            get {
                return ResourceManager.GetString("EPSG_4062", resourceCulture);
            }
        }
        public static string EPSG_4063 {
            get {
                return ResourceManager.GetString("EPSG_4063", resourceCulture);
            }
        }
        public static string EPSG_4071 {
            get {
                return ResourceManager.GetString("EPSG_4071", resourceCulture);
            }
        }
        public static string EPSG_4075 {
            get {
                return ResourceManager.GetString("EPSG_4075", resourceCulture);
            }
        }
        public static string EPSG_4081 {
            get {
                return ResourceManager.GetString("EPSG_4081", resourceCulture);
            }
        }
        public static string EPSG_4082 {
            get {
                return ResourceManager.GetString("EPSG_4082", resourceCulture);
            }
        }
        public static string EPSG_4083 {
            get {
                return ResourceManager.GetString("EPSG_4083", resourceCulture);
            }
        }
        public static string EPSG_4120 {
            get {
                return ResourceManager.GetString("EPSG_4120", resourceCulture);
            }
        }
        public static string EPSG_4121 {
            get {
                return ResourceManager.GetString("EPSG_4121", resourceCulture);
            }
        }
        public static string EPSG_4122 {
            get {
                return ResourceManager.GetString("EPSG_4122", resourceCulture);
            }
        }
        public static string EPSG_4123 {
            get {
                return ResourceManager.GetString("EPSG_4123", resourceCulture);
            }
        }
        public static string EPSG_4124 {
            get {
                return ResourceManager.GetString("EPSG_4124", resourceCulture);
            }
        }
        public static string EPSG_4125 {
            get {
                return ResourceManager.GetString("EPSG_4125", resourceCulture);
            }
        }
        public static string EPSG_4126 {
            get {
                return ResourceManager.GetString("EPSG_4126", resourceCulture);
            }
        }
        public static string EPSG_4127 {
            get {
                return ResourceManager.GetString("EPSG_4127", resourceCulture);
            }
        }
        public static string EPSG_4128 {
            get {
                return ResourceManager.GetString("EPSG_4128", resourceCulture);
            }
        }
        public static string EPSG_4129 {
            get {
                return ResourceManager.GetString("EPSG_4129", resourceCulture);
            }
        }
        public static string EPSG_4130 {
            get {
                return ResourceManager.GetString("EPSG_4130", resourceCulture);
            }
        }
        public static string EPSG_4131 {
            get {
                return ResourceManager.GetString("EPSG_4131", resourceCulture);
            }
        }
        public static string EPSG_4132 {
            get {
                return ResourceManager.GetString("EPSG_4132", resourceCulture);
            }
        }
        public static string EPSG_4133 {
            get {
                return ResourceManager.GetString("EPSG_4133", resourceCulture);
            }
        }
        public static string EPSG_4134 {
            get {
                return ResourceManager.GetString("EPSG_4134", resourceCulture);
            }
        }
        public static string EPSG_4135 {
            get {
                return ResourceManager.GetString("EPSG_4135", resourceCulture);
            }
        }
        public static string EPSG_4136 {
            get {
                return ResourceManager.GetString("EPSG_4136", resourceCulture);
            }
        }
        public static string EPSG_4137 {
            get {
                return ResourceManager.GetString("EPSG_4137", resourceCulture);
            }
        }
        public static string EPSG_4138 {
            get {
                return ResourceManager.GetString("EPSG_4138", resourceCulture);
            }
        }
        public static string EPSG_4139 {
            get {
                return ResourceManager.GetString("EPSG_4139", resourceCulture);
            }
        }
        public static string EPSG_4140 {
            get {
                return ResourceManager.GetString("EPSG_4140", resourceCulture);
            }
        }
        public static string EPSG_4141 {
            get {
                return ResourceManager.GetString("EPSG_4141", resourceCulture);
            }
        }
        public static string EPSG_4142 {
            get {
                return ResourceManager.GetString("EPSG_4142", resourceCulture);
            }
        }
        public static string EPSG_4143 {
            get {
                return ResourceManager.GetString("EPSG_4143", resourceCulture);
            }
        }
        public static string EPSG_4144 {
            get {
                return ResourceManager.GetString("EPSG_4144", resourceCulture);
            }
        }
        public static string EPSG_4145 {
            get {
                return ResourceManager.GetString("EPSG_4145", resourceCulture);
            }
        }
        public static string EPSG_4146 {
            get {
                return ResourceManager.GetString("EPSG_4146", resourceCulture);
            }
        }
        public static string EPSG_4147 {
            get {
                return ResourceManager.GetString("EPSG_4147", resourceCulture);
            }
        }
        public static string EPSG_4148 {
            get {
                return ResourceManager.GetString("EPSG_4148", resourceCulture);
            }
        }
        public static string EPSG_4149 {
            get {
                return ResourceManager.GetString("EPSG_4149", resourceCulture);
            }
        }
        public static string EPSG_4150 {
            get {
                return ResourceManager.GetString("EPSG_4150", resourceCulture);
            }
        }
        public static string EPSG_4151 {
            get {
                return ResourceManager.GetString("EPSG_4151", resourceCulture);
            }
        }
        public static string EPSG_4152 {
            get {
                return ResourceManager.GetString("EPSG_4152", resourceCulture);
            }
        }
        public static string EPSG_4153 {
            get {
                return ResourceManager.GetString("EPSG_4153", resourceCulture);
            }
        }
        public static string EPSG_4154 {
            get {
                return ResourceManager.GetString("EPSG_4154", resourceCulture);
            }
        }
        public static string EPSG_4155 {
            get {
                return ResourceManager.GetString("EPSG_4155", resourceCulture);
            }
        }
        public static string EPSG_4156 {
            get {
                return ResourceManager.GetString("EPSG_4156", resourceCulture);
            }
        }
        public static string EPSG_4157 {
            get {
                return ResourceManager.GetString("EPSG_4157", resourceCulture);
            }
        }
        public static string EPSG_4158 {
            get {
                return ResourceManager.GetString("EPSG_4158", resourceCulture);
            }
        }
        public static string EPSG_4159 {
            get {
                return ResourceManager.GetString("EPSG_4159", resourceCulture);
            }
        }
        public static string EPSG_4160 {
            get {
                return ResourceManager.GetString("EPSG_4160", resourceCulture);
            }
        }
        public static string EPSG_4161 {
            get {
                return ResourceManager.GetString("EPSG_4161", resourceCulture);
            }
        }
        public static string EPSG_4162 {
            get {
                return ResourceManager.GetString("EPSG_4162", resourceCulture);
            }
        }
        public static string EPSG_4163 {
            get {
                return ResourceManager.GetString("EPSG_4163", resourceCulture);
            }
        }
        public static string EPSG_4164 {
            get {
                return ResourceManager.GetString("EPSG_4164", resourceCulture);
            }
        }
        public static string EPSG_4165 {
            get {
                return ResourceManager.GetString("EPSG_4165", resourceCulture);
            }
        }
        public static string EPSG_4166 {
            get {
                return ResourceManager.GetString("EPSG_4166", resourceCulture);
            }
        }
        public static string EPSG_4167 {
            get {
                return ResourceManager.GetString("EPSG_4167", resourceCulture);
            }
        }
        public static string EPSG_4168 {
            get {
                return ResourceManager.GetString("EPSG_4168", resourceCulture);
            }
        }
        public static string EPSG_4169 {
            get {
                return ResourceManager.GetString("EPSG_4169", resourceCulture);
            }
        }
        public static string EPSG_4170 {
            get {
                return ResourceManager.GetString("EPSG_4170", resourceCulture);
            }
        }
        public static string EPSG_4171 {
            get {
                return ResourceManager.GetString("EPSG_4171", resourceCulture);
            }
        }
        public static string EPSG_4172 {
            get {
                return ResourceManager.GetString("EPSG_4172", resourceCulture);
            }
        }
        public static string EPSG_4173 {
            get {
                return ResourceManager.GetString("EPSG_4173", resourceCulture);
            }
        }
        public static string EPSG_4174 {
            get {
                return ResourceManager.GetString("EPSG_4174", resourceCulture);
            }
        }
        public static string EPSG_4175 {
            get {
                return ResourceManager.GetString("EPSG_4175", resourceCulture);
            }
        }
        public static string EPSG_4176 {
            get {
                return ResourceManager.GetString("EPSG_4176", resourceCulture);
            }
        }
        public static string EPSG_4178 {
            get {
                return ResourceManager.GetString("EPSG_4178", resourceCulture);
            }
        }
        public static string EPSG_4179 {
            get {
                return ResourceManager.GetString("EPSG_4179", resourceCulture);
            }
        }
        public static string EPSG_4180 {
            get {
                return ResourceManager.GetString("EPSG_4180", resourceCulture);
            }
        }
        public static string EPSG_4181 {
            get {
                return ResourceManager.GetString("EPSG_4181", resourceCulture);
            }
        }
        public static string EPSG_4182 {
            get {
                return ResourceManager.GetString("EPSG_4182", resourceCulture);
            }
        }
        public static string EPSG_4183 {
            get {
                return ResourceManager.GetString("EPSG_4183", resourceCulture);
            }
        }
        public static string EPSG_4184 {
            get {
                return ResourceManager.GetString("EPSG_4184", resourceCulture);
            }
        }
        public static string EPSG_4185 {
            get {
                return ResourceManager.GetString("EPSG_4185", resourceCulture);
            }
        }
        public static string EPSG_4188 {
            get {
                return ResourceManager.GetString("EPSG_4188", resourceCulture);
            }
        }
        public static string EPSG_4189 {
            get {
                return ResourceManager.GetString("EPSG_4189", resourceCulture);
            }
        }
        public static string EPSG_4190 {
            get {
                return ResourceManager.GetString("EPSG_4190", resourceCulture);
            }
        }
        public static string EPSG_4191 {
            get {
                return ResourceManager.GetString("EPSG_4191", resourceCulture);
            }
        }
        public static string EPSG_4192 {
            get {
                return ResourceManager.GetString("EPSG_4192", resourceCulture);
            }
        }
        public static string EPSG_4193 {
            get {
                return ResourceManager.GetString("EPSG_4193", resourceCulture);
            }
        }
        public static string EPSG_4194 {
            get {
                return ResourceManager.GetString("EPSG_4194", resourceCulture);
            }
        }
        public static string EPSG_4195 {
            get {
                return ResourceManager.GetString("EPSG_4195", resourceCulture);
            }
        }
        public static string EPSG_4196 {
            get {
                return ResourceManager.GetString("EPSG_4196", resourceCulture);
            }
        }
        public static string EPSG_4197 {
            get {
                return ResourceManager.GetString("EPSG_4197", resourceCulture);
            }
        }
        public static string EPSG_4198 {
            get {
                return ResourceManager.GetString("EPSG_4198", resourceCulture);
            }
        }
        public static string EPSG_4199 {
            get {
                return ResourceManager.GetString("EPSG_4199", resourceCulture);
            }
        }
        public static string EPSG_4200 {
            get {
                return ResourceManager.GetString("EPSG_4200", resourceCulture);
            }
        }
        public static string EPSG_4201 {
            get {
                return ResourceManager.GetString("EPSG_4201", resourceCulture);
            }
        }
        public static string EPSG_4202 {
            get {
                return ResourceManager.GetString("EPSG_4202", resourceCulture);
            }
        }
        public static string EPSG_4203 {
            get {
                return ResourceManager.GetString("EPSG_4203", resourceCulture);
            }
        }
        public static string EPSG_4204 {
            get {
                return ResourceManager.GetString("EPSG_4204", resourceCulture);
            }
        }
        public static string EPSG_4205 {
            get {
                return ResourceManager.GetString("EPSG_4205", resourceCulture);
            }
        }
        public static string EPSG_4206 {
            get {
                return ResourceManager.GetString("EPSG_4206", resourceCulture);
            }
        }
        public static string EPSG_4207 {
            get {
                return ResourceManager.GetString("EPSG_4207", resourceCulture);
            }
        }
        public static string EPSG_4208 {
            get {
                return ResourceManager.GetString("EPSG_4208", resourceCulture);
            }
        }
        public static string EPSG_4209 {
            get {
                return ResourceManager.GetString("EPSG_4209", resourceCulture);
            }
        }
        public static string EPSG_4210 {
            get {
                return ResourceManager.GetString("EPSG_4210", resourceCulture);
            }
        }
        public static string EPSG_4211 {
            get {
                return ResourceManager.GetString("EPSG_4211", resourceCulture);
            }
        }
        public static string EPSG_4212 {
            get {
                return ResourceManager.GetString("EPSG_4212", resourceCulture);
            }
        }
        public static string EPSG_4213 {
            get {
                return ResourceManager.GetString("EPSG_4213", resourceCulture);
            }
        }
        public static string EPSG_4214 {
            get {
                return ResourceManager.GetString("EPSG_4214", resourceCulture);
            }
        }
        public static string EPSG_4215 {
            get {
                return ResourceManager.GetString("EPSG_4215", resourceCulture);
            }
        }
        public static string EPSG_4216 {
            get {
                return ResourceManager.GetString("EPSG_4216", resourceCulture);
            }
        }
        public static string EPSG_4218 {
            get {
                return ResourceManager.GetString("EPSG_4218", resourceCulture);
            }
        }
        public static string EPSG_4219 {
            get {
                return ResourceManager.GetString("EPSG_4219", resourceCulture);
            }
        }
        public static string EPSG_4220 {
            get {
                return ResourceManager.GetString("EPSG_4220", resourceCulture);
            }
        }
        public static string EPSG_4221 {
            get {
                return ResourceManager.GetString("EPSG_4221", resourceCulture);
            }
        }
        public static string EPSG_4222 {
            get {
                return ResourceManager.GetString("EPSG_4222", resourceCulture);
            }
        }
        public static string EPSG_4223 {
            get {
                return ResourceManager.GetString("EPSG_4223", resourceCulture);
            }
        }
        public static string EPSG_4224 {
            get {
                return ResourceManager.GetString("EPSG_4224", resourceCulture);
            }
        }
        public static string EPSG_4225 {
            get {
                return ResourceManager.GetString("EPSG_4225", resourceCulture);
            }
        }
        public static string EPSG_4226 {
            get {
                return ResourceManager.GetString("EPSG_4226", resourceCulture);
            }
        }
        public static string EPSG_4227 {
            get {
                return ResourceManager.GetString("EPSG_4227", resourceCulture);
            }
        }
        public static string EPSG_4228 {
            get {
                return ResourceManager.GetString("EPSG_4228", resourceCulture);
            }
        }
        public static string EPSG_4229 {
            get {
                return ResourceManager.GetString("EPSG_4229", resourceCulture);
            }
        }
        public static string EPSG_4230 {
            get {
                return ResourceManager.GetString("EPSG_4230", resourceCulture);
            }
        }
        public static string EPSG_4231 {
            get {
                return ResourceManager.GetString("EPSG_4231", resourceCulture);
            }
        }
        public static string EPSG_4232 {
            get {
                return ResourceManager.GetString("EPSG_4232", resourceCulture);
            }
        }
        public static string EPSG_4233 {
            get {
                return ResourceManager.GetString("EPSG_4233", resourceCulture);
            }
        }
        public static string EPSG_4234 {
            get {
                return ResourceManager.GetString("EPSG_4234", resourceCulture);
            }
        }
        public static string EPSG_4235 {
            get {
                return ResourceManager.GetString("EPSG_4235", resourceCulture);
            }
        }
        public static string EPSG_4236 {
            get {
                return ResourceManager.GetString("EPSG_4236", resourceCulture);
            }
        }
        public static string EPSG_4237 {
            get {
                return ResourceManager.GetString("EPSG_4237", resourceCulture);
            }
        }
        public static string EPSG_4238 {
            get {
                return ResourceManager.GetString("EPSG_4238", resourceCulture);
            }
        }
        public static string EPSG_4239 {
            get {
                return ResourceManager.GetString("EPSG_4239", resourceCulture);
            }
        }
        public static string EPSG_4240 {
            get {
                return ResourceManager.GetString("EPSG_4240", resourceCulture);
            }
        }
        public static string EPSG_4241 {
            get {
                return ResourceManager.GetString("EPSG_4241", resourceCulture);
            }
        }
        public static string EPSG_4242 {
            get {
                return ResourceManager.GetString("EPSG_4242", resourceCulture);
            }
        }
        public static string EPSG_4243 {
            get {
                return ResourceManager.GetString("EPSG_4243", resourceCulture);
            }
        }
        public static string EPSG_4244 {
            get {
                return ResourceManager.GetString("EPSG_4244", resourceCulture);
            }
        }
        public static string EPSG_4245 {
            get {
                return ResourceManager.GetString("EPSG_4245", resourceCulture);
            }
        }
        public static string EPSG_4246 {
            get {
                return ResourceManager.GetString("EPSG_4246", resourceCulture);
            }
        }
        public static string EPSG_4247 {
            get {
                return ResourceManager.GetString("EPSG_4247", resourceCulture);
            }
        }
        public static string EPSG_4248 {
            get {
                return ResourceManager.GetString("EPSG_4248", resourceCulture);
            }
        }
    }
}
