namespace Proj4CSharp.InitFiles {
    public partial class EPSG {

        public static string EPSG_4249 {
            get {
                return ResourceManager.GetString("EPSG_4249", resourceCulture);
            }
        }
        
        public static string EPSG_4250 {
            get {
                return ResourceManager.GetString("EPSG_4250", resourceCulture);
            }
        }
        
        public static string EPSG_4251 {
            get {
                return ResourceManager.GetString("EPSG_4251", resourceCulture);
            }
        }
        
        public static string EPSG_4252 {
            get {
                return ResourceManager.GetString("EPSG_4252", resourceCulture);
            }
        }
        
        public static string EPSG_4253 {
            get {
                return ResourceManager.GetString("EPSG_4253", resourceCulture);
            }
        }
        
        public static string EPSG_4254 {
            get {
                return ResourceManager.GetString("EPSG_4254", resourceCulture);
            }
        }
        
        public static string EPSG_4255 {
            get {
                return ResourceManager.GetString("EPSG_4255", resourceCulture);
            }
        }
        
        public static string EPSG_4256 {
            get {
                return ResourceManager.GetString("EPSG_4256", resourceCulture);
            }
        }
        
        public static string EPSG_4257 {
            get {
                return ResourceManager.GetString("EPSG_4257", resourceCulture);
            }
        }
        
        public static string EPSG_4258 {
            get {
                return ResourceManager.GetString("EPSG_4258", resourceCulture);
            }
        }
        
        public static string EPSG_4259 {
            get {
                return ResourceManager.GetString("EPSG_4259", resourceCulture);
            }
        }
        
        public static string EPSG_4260 {
            get {
                return ResourceManager.GetString("EPSG_4260", resourceCulture);
            }
        }
        
        public static string EPSG_4261 {
            get {
                return ResourceManager.GetString("EPSG_4261", resourceCulture);
            }
        }
        
        public static string EPSG_4262 {
            get {
                return ResourceManager.GetString("EPSG_4262", resourceCulture);
            }
        }
        
        public static string EPSG_4263 {
            get {
                return ResourceManager.GetString("EPSG_4263", resourceCulture);
            }
        }
        
        public static string EPSG_4264 {
            get {
                return ResourceManager.GetString("EPSG_4264", resourceCulture);
            }
        }
        
        public static string EPSG_4265 {
            get {
                return ResourceManager.GetString("EPSG_4265", resourceCulture);
            }
        }
        
        public static string EPSG_4266 {
            get {
                return ResourceManager.GetString("EPSG_4266", resourceCulture);
            }
        }
        
        public static string EPSG_4267 {
            get {
                return ResourceManager.GetString("EPSG_4267", resourceCulture);
            }
        }
        
        public static string EPSG_4268 {
            get {
                return ResourceManager.GetString("EPSG_4268", resourceCulture);
            }
        }
        
        public static string EPSG_4269 {
            get {
                return ResourceManager.GetString("EPSG_4269", resourceCulture);
            }
        }
        
        public static string EPSG_4270 {
            get {
                return ResourceManager.GetString("EPSG_4270", resourceCulture);
            }
        }
        
        public static string EPSG_4271 {
            get {
                return ResourceManager.GetString("EPSG_4271", resourceCulture);
            }
        }
        
        public static string EPSG_4272 {
            get {
                return ResourceManager.GetString("EPSG_4272", resourceCulture);
            }
        }
        
        public static string EPSG_4273 {
            get {
                return ResourceManager.GetString("EPSG_4273", resourceCulture);
            }
        }
        
        public static string EPSG_4274 {
            get {
                return ResourceManager.GetString("EPSG_4274", resourceCulture);
            }
        }
        
        public static string EPSG_4275 {
            get {
                return ResourceManager.GetString("EPSG_4275", resourceCulture);
            }
        }
        
        public static string EPSG_4276 {
            get {
                return ResourceManager.GetString("EPSG_4276", resourceCulture);
            }
        }
        
        public static string EPSG_4277 {
            get {
                return ResourceManager.GetString("EPSG_4277", resourceCulture);
            }
        }
        
        public static string EPSG_4278 {
            get {
                return ResourceManager.GetString("EPSG_4278", resourceCulture);
            }
        }
        
        public static string EPSG_4279 {
            get {
                return ResourceManager.GetString("EPSG_4279", resourceCulture);
            }
        }
        
        public static string EPSG_4280 {
            get {
                return ResourceManager.GetString("EPSG_4280", resourceCulture);
            }
        }
        
        public static string EPSG_4281 {
            get {
                return ResourceManager.GetString("EPSG_4281", resourceCulture);
            }
        }
        
        public static string EPSG_4282 {
            get {
                return ResourceManager.GetString("EPSG_4282", resourceCulture);
            }
        }
        
        public static string EPSG_4283 {
            get {
                return ResourceManager.GetString("EPSG_4283", resourceCulture);
            }
        }
        
        public static string EPSG_4284 {
            get {
                return ResourceManager.GetString("EPSG_4284", resourceCulture);
            }
        }
        
        public static string EPSG_4285 {
            get {
                return ResourceManager.GetString("EPSG_4285", resourceCulture);
            }
        }
        
        public static string EPSG_4286 {
            get {
                return ResourceManager.GetString("EPSG_4286", resourceCulture);
            }
        }
        
        public static string EPSG_4287 {
            get {
                return ResourceManager.GetString("EPSG_4287", resourceCulture);
            }
        }
        
        public static string EPSG_4288 {
            get {
                return ResourceManager.GetString("EPSG_4288", resourceCulture);
            }
        }
        
        public static string EPSG_4289 {
            get {
                return ResourceManager.GetString("EPSG_4289", resourceCulture);
            }
        }
        
        public static string EPSG_4291 {
            get {
                return ResourceManager.GetString("EPSG_4291", resourceCulture);
            }
        }
        
        public static string EPSG_4292 {
            get {
                return ResourceManager.GetString("EPSG_4292", resourceCulture);
            }
        }
        
        public static string EPSG_4293 {
            get {
                return ResourceManager.GetString("EPSG_4293", resourceCulture);
            }
        }
        
        public static string EPSG_4294 {
            get {
                return ResourceManager.GetString("EPSG_4294", resourceCulture);
            }
        }
        
        public static string EPSG_4295 {
            get {
                return ResourceManager.GetString("EPSG_4295", resourceCulture);
            }
        }
        
        public static string EPSG_4296 {
            get {
                return ResourceManager.GetString("EPSG_4296", resourceCulture);
            }
        }
        
        public static string EPSG_4297 {
            get {
                return ResourceManager.GetString("EPSG_4297", resourceCulture);
            }
        }
        
        public static string EPSG_4298 {
            get {
                return ResourceManager.GetString("EPSG_4298", resourceCulture);
            }
        }
        
        public static string EPSG_4299 {
            get {
                return ResourceManager.GetString("EPSG_4299", resourceCulture);
            }
        }
        
        public static string EPSG_4300 {
            get {
                return ResourceManager.GetString("EPSG_4300", resourceCulture);
            }
        }
        
        public static string EPSG_4301 {
            get {
                return ResourceManager.GetString("EPSG_4301", resourceCulture);
            }
        }
        
        public static string EPSG_4302 {
            get {
                return ResourceManager.GetString("EPSG_4302", resourceCulture);
            }
        }
        
        public static string EPSG_4303 {
            get {
                return ResourceManager.GetString("EPSG_4303", resourceCulture);
            }
        }
        
        public static string EPSG_4304 {
            get {
                return ResourceManager.GetString("EPSG_4304", resourceCulture);
            }
        }
        
        public static string EPSG_4306 {
            get {
                return ResourceManager.GetString("EPSG_4306", resourceCulture);
            }
        }
        
        public static string EPSG_4307 {
            get {
                return ResourceManager.GetString("EPSG_4307", resourceCulture);
            }
        }
        
        public static string EPSG_4308 {
            get {
                return ResourceManager.GetString("EPSG_4308", resourceCulture);
            }
        }
        
        public static string EPSG_4309 {
            get {
                return ResourceManager.GetString("EPSG_4309", resourceCulture);
            }
        }
        
        public static string EPSG_4310 {
            get {
                return ResourceManager.GetString("EPSG_4310", resourceCulture);
            }
        }
        
        public static string EPSG_4311 {
            get {
                return ResourceManager.GetString("EPSG_4311", resourceCulture);
            }
        }
        
        public static string EPSG_4312 {
            get {
                return ResourceManager.GetString("EPSG_4312", resourceCulture);
            }
        }
        
        public static string EPSG_4313 {
            get {
                return ResourceManager.GetString("EPSG_4313", resourceCulture);
            }
        }
        
        public static string EPSG_4314 {
            get {
                return ResourceManager.GetString("EPSG_4314", resourceCulture);
            }
        }
        
        public static string EPSG_4315 {
            get {
                return ResourceManager.GetString("EPSG_4315", resourceCulture);
            }
        }
        
        public static string EPSG_4316 {
            get {
                return ResourceManager.GetString("EPSG_4316", resourceCulture);
            }
        }
        
        public static string EPSG_4317 {
            get {
                return ResourceManager.GetString("EPSG_4317", resourceCulture);
            }
        }
        
        public static string EPSG_4318 {
            get {
                return ResourceManager.GetString("EPSG_4318", resourceCulture);
            }
        }
        
        public static string EPSG_4319 {
            get {
                return ResourceManager.GetString("EPSG_4319", resourceCulture);
            }
        }
        
        public static string EPSG_4322 {
            get {
                return ResourceManager.GetString("EPSG_4322", resourceCulture);
            }
        }
        
        public static string EPSG_4324 {
            get {
                return ResourceManager.GetString("EPSG_4324", resourceCulture);
            }
        }
        
        public static string EPSG_4326 {
            get {
                return ResourceManager.GetString("EPSG_4326", resourceCulture);
            }
        }
        
        public static string EPSG_4600 {
            get {
                return ResourceManager.GetString("EPSG_4600", resourceCulture);
            }
        }
        
        public static string EPSG_4601 {
            get {
                return ResourceManager.GetString("EPSG_4601", resourceCulture);
            }
        }
        
        public static string EPSG_4602 {
            get {
                return ResourceManager.GetString("EPSG_4602", resourceCulture);
            }
        }
        
        public static string EPSG_4603 {
            get {
                return ResourceManager.GetString("EPSG_4603", resourceCulture);
            }
        }
        
        public static string EPSG_4604 {
            get {
                return ResourceManager.GetString("EPSG_4604", resourceCulture);
            }
        }
        
        public static string EPSG_4605 {
            get {
                return ResourceManager.GetString("EPSG_4605", resourceCulture);
            }
        }
        
        public static string EPSG_4606 {
            get {
                return ResourceManager.GetString("EPSG_4606", resourceCulture);
            }
        }
        
        public static string EPSG_4607 {
            get {
                return ResourceManager.GetString("EPSG_4607", resourceCulture);
            }
        }
        
        public static string EPSG_4608 {
            get {
                return ResourceManager.GetString("EPSG_4608", resourceCulture);
            }
        }
        
        public static string EPSG_4609 {
            get {
                return ResourceManager.GetString("EPSG_4609", resourceCulture);
            }
        }
        
        public static string EPSG_4610 {
            get {
                return ResourceManager.GetString("EPSG_4610", resourceCulture);
            }
        }
        
        public static string EPSG_4611 {
            get {
                return ResourceManager.GetString("EPSG_4611", resourceCulture);
            }
        }
        
        public static string EPSG_4612 {
            get {
                return ResourceManager.GetString("EPSG_4612", resourceCulture);
            }
        }
        
        public static string EPSG_4613 {
            get {
                return ResourceManager.GetString("EPSG_4613", resourceCulture);
            }
        }
        
        public static string EPSG_4614 {
            get {
                return ResourceManager.GetString("EPSG_4614", resourceCulture);
            }
        }
        
        public static string EPSG_4615 {
            get {
                return ResourceManager.GetString("EPSG_4615", resourceCulture);
            }
        }
        
        public static string EPSG_4616 {
            get {
                return ResourceManager.GetString("EPSG_4616", resourceCulture);
            }
        }
        
        public static string EPSG_4617 {
            get {
                return ResourceManager.GetString("EPSG_4617", resourceCulture);
            }
        }
        
        public static string EPSG_4618 {
            get {
                return ResourceManager.GetString("EPSG_4618", resourceCulture);
            }
        }
        
        public static string EPSG_4619 {
            get {
                return ResourceManager.GetString("EPSG_4619", resourceCulture);
            }
        }
        
        public static string EPSG_4620 {
            get {
                return ResourceManager.GetString("EPSG_4620", resourceCulture);
            }
        }
        
        public static string EPSG_4621 {
            get {
                return ResourceManager.GetString("EPSG_4621", resourceCulture);
            }
        }
        
        public static string EPSG_4622 {
            get {
                return ResourceManager.GetString("EPSG_4622", resourceCulture);
            }
        }
        
        public static string EPSG_4623 {
            get {
                return ResourceManager.GetString("EPSG_4623", resourceCulture);
            }
        }
        
        public static string EPSG_4624 {
            get {
                return ResourceManager.GetString("EPSG_4624", resourceCulture);
            }
        }
        
        public static string EPSG_4625 {
            get {
                return ResourceManager.GetString("EPSG_4625", resourceCulture);
            }
        }
        
        public static string EPSG_4626 {
            get {
                return ResourceManager.GetString("EPSG_4626", resourceCulture);
            }
        }
        
        public static string EPSG_4627 {
            get {
                return ResourceManager.GetString("EPSG_4627", resourceCulture);
            }
        }
        
        public static string EPSG_4628 {
            get {
                return ResourceManager.GetString("EPSG_4628", resourceCulture);
            }
        }
        
        public static string EPSG_4629 {
            get {
                return ResourceManager.GetString("EPSG_4629", resourceCulture);
            }
        }
        
        public static string EPSG_4630 {
            get {
                return ResourceManager.GetString("EPSG_4630", resourceCulture);
            }
        }
        
        public static string EPSG_4631 {
            get {
                return ResourceManager.GetString("EPSG_4631", resourceCulture);
            }
        }
        
        public static string EPSG_4632 {
            get {
                return ResourceManager.GetString("EPSG_4632", resourceCulture);
            }
        }
        
        public static string EPSG_4633 {
            get {
                return ResourceManager.GetString("EPSG_4633", resourceCulture);
            }
        }
        
        public static string EPSG_4634 {
            get {
                return ResourceManager.GetString("EPSG_4634", resourceCulture);
            }
        }
        
        public static string EPSG_4635 {
            get {
                return ResourceManager.GetString("EPSG_4635", resourceCulture);
            }
        }
        
        public static string EPSG_4636 {
            get {
                return ResourceManager.GetString("EPSG_4636", resourceCulture);
            }
        }
        
        public static string EPSG_4637 {
            get {
                return ResourceManager.GetString("EPSG_4637", resourceCulture);
            }
        }
        
        public static string EPSG_4638 {
            get {
                return ResourceManager.GetString("EPSG_4638", resourceCulture);
            }
        }
        
        public static string EPSG_4639 {
            get {
                return ResourceManager.GetString("EPSG_4639", resourceCulture);
            }
        }
        
        public static string EPSG_4640 {
            get {
                return ResourceManager.GetString("EPSG_4640", resourceCulture);
            }
        }
        
        public static string EPSG_4641 {
            get {
                return ResourceManager.GetString("EPSG_4641", resourceCulture);
            }
        }
        
        public static string EPSG_4642 {
            get {
                return ResourceManager.GetString("EPSG_4642", resourceCulture);
            }
        }
        
        public static string EPSG_4643 {
            get {
                return ResourceManager.GetString("EPSG_4643", resourceCulture);
            }
        }
        
        public static string EPSG_4644 {
            get {
                return ResourceManager.GetString("EPSG_4644", resourceCulture);
            }
        }
        
        public static string EPSG_4645 {
            get {
                return ResourceManager.GetString("EPSG_4645", resourceCulture);
            }
        }
        
        public static string EPSG_4646 {
            get {
                return ResourceManager.GetString("EPSG_4646", resourceCulture);
            }
        }
        
        public static string EPSG_4657 {
            get {
                return ResourceManager.GetString("EPSG_4657", resourceCulture);
            }
        }
        
        public static string EPSG_4658 {
            get {
                return ResourceManager.GetString("EPSG_4658", resourceCulture);
            }
        }
        
        public static string EPSG_4659 {
            get {
                return ResourceManager.GetString("EPSG_4659", resourceCulture);
            }
        }
        
        public static string EPSG_4660 {
            get {
                return ResourceManager.GetString("EPSG_4660", resourceCulture);
            }
        }
        
        public static string EPSG_4661 {
            get {
                return ResourceManager.GetString("EPSG_4661", resourceCulture);
            }
        }
        
        public static string EPSG_4662 {
            get {
                return ResourceManager.GetString("EPSG_4662", resourceCulture);
            }
        }
        
        public static string EPSG_4663 {
            get {
                return ResourceManager.GetString("EPSG_4663", resourceCulture);
            }
        }
        
        public static string EPSG_4664 {
            get {
                return ResourceManager.GetString("EPSG_4664", resourceCulture);
            }
        }
        
        public static string EPSG_4665 {
            get {
                return ResourceManager.GetString("EPSG_4665", resourceCulture);
            }
        }
        
        public static string EPSG_4666 {
            get {
                return ResourceManager.GetString("EPSG_4666", resourceCulture);
            }
        }
        
        public static string EPSG_4667 {
            get {
                return ResourceManager.GetString("EPSG_4667", resourceCulture);
            }
        }
        
        public static string EPSG_4668 {
            get {
                return ResourceManager.GetString("EPSG_4668", resourceCulture);
            }
        }
        
        public static string EPSG_4669 {
            get {
                return ResourceManager.GetString("EPSG_4669", resourceCulture);
            }
        }
        
        public static string EPSG_4670 {
            get {
                return ResourceManager.GetString("EPSG_4670", resourceCulture);
            }
        }
        
        public static string EPSG_4671 {
            get {
                return ResourceManager.GetString("EPSG_4671", resourceCulture);
            }
        }
        
        public static string EPSG_4672 {
            get {
                return ResourceManager.GetString("EPSG_4672", resourceCulture);
            }
        }
        
        public static string EPSG_4673 {
            get {
                return ResourceManager.GetString("EPSG_4673", resourceCulture);
            }
        }
        
        public static string EPSG_4674 {
            get {
                return ResourceManager.GetString("EPSG_4674", resourceCulture);
            }
        }
        
        public static string EPSG_4675 {
            get {
                return ResourceManager.GetString("EPSG_4675", resourceCulture);
            }
        }
        
        public static string EPSG_4676 {
            get {
                return ResourceManager.GetString("EPSG_4676", resourceCulture);
            }
        }
        
        public static string EPSG_4677 {
            get {
                return ResourceManager.GetString("EPSG_4677", resourceCulture);
            }
        }
        
        public static string EPSG_4678 {
            get {
                return ResourceManager.GetString("EPSG_4678", resourceCulture);
            }
        }
        
        public static string EPSG_4679 {
            get {
                return ResourceManager.GetString("EPSG_4679", resourceCulture);
            }
        }
        
        public static string EPSG_4680 {
            get {
                return ResourceManager.GetString("EPSG_4680", resourceCulture);
            }
        }
        
        public static string EPSG_4681 {
            get {
                return ResourceManager.GetString("EPSG_4681", resourceCulture);
            }
        }
        
        public static string EPSG_4682 {
            get {
                return ResourceManager.GetString("EPSG_4682", resourceCulture);
            }
        }
        
        public static string EPSG_4683 {
            get {
                return ResourceManager.GetString("EPSG_4683", resourceCulture);
            }
        }
        
        public static string EPSG_4684 {
            get {
                return ResourceManager.GetString("EPSG_4684", resourceCulture);
            }
        }
        
        public static string EPSG_4685 {
            get {
                return ResourceManager.GetString("EPSG_4685", resourceCulture);
            }
        }
        
        public static string EPSG_4686 {
            get {
                return ResourceManager.GetString("EPSG_4686", resourceCulture);
            }
        }
        
        public static string EPSG_4687 {
            get {
                return ResourceManager.GetString("EPSG_4687", resourceCulture);
            }
        }
        
        public static string EPSG_4688 {
            get {
                return ResourceManager.GetString("EPSG_4688", resourceCulture);
            }
        }
        
        public static string EPSG_4689 {
            get {
                return ResourceManager.GetString("EPSG_4689", resourceCulture);
            }
        }
        
        public static string EPSG_4690 {
            get {
                return ResourceManager.GetString("EPSG_4690", resourceCulture);
            }
        }
        
        public static string EPSG_4691 {
            get {
                return ResourceManager.GetString("EPSG_4691", resourceCulture);
            }
        }
        
        public static string EPSG_4692 {
            get {
                return ResourceManager.GetString("EPSG_4692", resourceCulture);
            }
        }
        
        public static string EPSG_4693 {
            get {
                return ResourceManager.GetString("EPSG_4693", resourceCulture);
            }
        }
        
        public static string EPSG_4694 {
            get {
                return ResourceManager.GetString("EPSG_4694", resourceCulture);
            }
        }
        
        public static string EPSG_4695 {
            get {
                return ResourceManager.GetString("EPSG_4695", resourceCulture);
            }
        }
        
        public static string EPSG_4696 {
            get {
                return ResourceManager.GetString("EPSG_4696", resourceCulture);
            }
        }
        
        public static string EPSG_4697 {
            get {
                return ResourceManager.GetString("EPSG_4697", resourceCulture);
            }
        }
        
        public static string EPSG_4698 {
            get {
                return ResourceManager.GetString("EPSG_4698", resourceCulture);
            }
        }
        
        public static string EPSG_4699 {
            get {
                return ResourceManager.GetString("EPSG_4699", resourceCulture);
            }
        }
        
        public static string EPSG_4700 {
            get {
                return ResourceManager.GetString("EPSG_4700", resourceCulture);
            }
        }
        
        public static string EPSG_4701 {
            get {
                return ResourceManager.GetString("EPSG_4701", resourceCulture);
            }
        }
        
        public static string EPSG_4702 {
            get {
                return ResourceManager.GetString("EPSG_4702", resourceCulture);
            }
        }
        
        public static string EPSG_4703 {
            get {
                return ResourceManager.GetString("EPSG_4703", resourceCulture);
            }
        }
        
        public static string EPSG_4704 {
            get {
                return ResourceManager.GetString("EPSG_4704", resourceCulture);
            }
        }
        
        public static string EPSG_4705 {
            get {
                return ResourceManager.GetString("EPSG_4705", resourceCulture);
            }
        }
        
        public static string EPSG_4706 {
            get {
                return ResourceManager.GetString("EPSG_4706", resourceCulture);
            }
        }
        
        public static string EPSG_4707 {
            get {
                return ResourceManager.GetString("EPSG_4707", resourceCulture);
            }
        }
        
        public static string EPSG_4708 {
            get {
                return ResourceManager.GetString("EPSG_4708", resourceCulture);
            }
        }
        
        public static string EPSG_4709 {
            get {
                return ResourceManager.GetString("EPSG_4709", resourceCulture);
            }
        }
        
        public static string EPSG_4710 {
            get {
                return ResourceManager.GetString("EPSG_4710", resourceCulture);
            }
        }
        
        public static string EPSG_4711 {
            get {
                return ResourceManager.GetString("EPSG_4711", resourceCulture);
            }
        }
        
        public static string EPSG_4712 {
            get {
                return ResourceManager.GetString("EPSG_4712", resourceCulture);
            }
        }
        
        public static string EPSG_4713 {
            get {
                return ResourceManager.GetString("EPSG_4713", resourceCulture);
            }
        }
        
        public static string EPSG_4714 {
            get {
                return ResourceManager.GetString("EPSG_4714", resourceCulture);
            }
        }
        
        public static string EPSG_4715 {
            get {
                return ResourceManager.GetString("EPSG_4715", resourceCulture);
            }
        }
        
        public static string EPSG_4716 {
            get {
                return ResourceManager.GetString("EPSG_4716", resourceCulture);
            }
        }
        
        public static string EPSG_4717 {
            get {
                return ResourceManager.GetString("EPSG_4717", resourceCulture);
            }
        }
        
        public static string EPSG_4718 {
            get {
                return ResourceManager.GetString("EPSG_4718", resourceCulture);
            }
        }
        
        public static string EPSG_4719 {
            get {
                return ResourceManager.GetString("EPSG_4719", resourceCulture);
            }
        }
        
        public static string EPSG_4720 {
            get {
                return ResourceManager.GetString("EPSG_4720", resourceCulture);
            }
        }
        
        public static string EPSG_4721 {
            get {
                return ResourceManager.GetString("EPSG_4721", resourceCulture);
            }
        }
        
        public static string EPSG_4722 {
            get {
                return ResourceManager.GetString("EPSG_4722", resourceCulture);
            }
        }
        
        public static string EPSG_4723 {
            get {
                return ResourceManager.GetString("EPSG_4723", resourceCulture);
            }
        }
        
        public static string EPSG_4724 {
            get {
                return ResourceManager.GetString("EPSG_4724", resourceCulture);
            }
        }
        
        public static string EPSG_4725 {
            get {
                return ResourceManager.GetString("EPSG_4725", resourceCulture);
            }
        }
        
        public static string EPSG_4726 {
            get {
                return ResourceManager.GetString("EPSG_4726", resourceCulture);
            }
        }
        
        public static string EPSG_4727 {
            get {
                return ResourceManager.GetString("EPSG_4727", resourceCulture);
            }
        }
        
        public static string EPSG_4728 {
            get {
                return ResourceManager.GetString("EPSG_4728", resourceCulture);
            }
        }
        
        public static string EPSG_4729 {
            get {
                return ResourceManager.GetString("EPSG_4729", resourceCulture);
            }
        }
        
        public static string EPSG_4730 {
            get {
                return ResourceManager.GetString("EPSG_4730", resourceCulture);
            }
        }
        
        public static string EPSG_4731 {
            get {
                return ResourceManager.GetString("EPSG_4731", resourceCulture);
            }
        }
        
        public static string EPSG_4732 {
            get {
                return ResourceManager.GetString("EPSG_4732", resourceCulture);
            }
        }
        
        public static string EPSG_4733 {
            get {
                return ResourceManager.GetString("EPSG_4733", resourceCulture);
            }
        }
        
        public static string EPSG_4734 {
            get {
                return ResourceManager.GetString("EPSG_4734", resourceCulture);
            }
        }
        
        public static string EPSG_4735 {
            get {
                return ResourceManager.GetString("EPSG_4735", resourceCulture);
            }
        }
        
        public static string EPSG_4736 {
            get {
                return ResourceManager.GetString("EPSG_4736", resourceCulture);
            }
        }
        
        public static string EPSG_4737 {
            get {
                return ResourceManager.GetString("EPSG_4737", resourceCulture);
            }
        }
        
        public static string EPSG_4738 {
            get {
                return ResourceManager.GetString("EPSG_4738", resourceCulture);
            }
        }
        
        public static string EPSG_4739 {
            get {
                return ResourceManager.GetString("EPSG_4739", resourceCulture);
            }
        }
        
        public static string EPSG_4740 {
            get {
                return ResourceManager.GetString("EPSG_4740", resourceCulture);
            }
        }
        
        public static string EPSG_4741 {
            get {
                return ResourceManager.GetString("EPSG_4741", resourceCulture);
            }
        }
        
        public static string EPSG_4742 {
            get {
                return ResourceManager.GetString("EPSG_4742", resourceCulture);
            }
        }
        
        public static string EPSG_4743 {
            get {
                return ResourceManager.GetString("EPSG_4743", resourceCulture);
            }
        }
        
        public static string EPSG_4744 {
            get {
                return ResourceManager.GetString("EPSG_4744", resourceCulture);
            }
        }
        
        public static string EPSG_4745 {
            get {
                return ResourceManager.GetString("EPSG_4745", resourceCulture);
            }
        }
        
        public static string EPSG_4746 {
            get {
                return ResourceManager.GetString("EPSG_4746", resourceCulture);
            }
        }
        
        public static string EPSG_4747 {
            get {
                return ResourceManager.GetString("EPSG_4747", resourceCulture);
            }
        }
        
        public static string EPSG_4748 {
            get {
                return ResourceManager.GetString("EPSG_4748", resourceCulture);
            }
        }
        
        public static string EPSG_4749 {
            get {
                return ResourceManager.GetString("EPSG_4749", resourceCulture);
            }
        }
        
        public static string EPSG_4750 {
            get {
                return ResourceManager.GetString("EPSG_4750", resourceCulture);
            }
        }
        
        public static string EPSG_4751 {
            get {
                return ResourceManager.GetString("EPSG_4751", resourceCulture);
            }
        }
        
        public static string EPSG_4752 {
            get {
                return ResourceManager.GetString("EPSG_4752", resourceCulture);
            }
        }
        
        public static string EPSG_4753 {
            get {
                return ResourceManager.GetString("EPSG_4753", resourceCulture);
            }
        }
        
        public static string EPSG_4754 {
            get {
                return ResourceManager.GetString("EPSG_4754", resourceCulture);
            }
        }
        
        public static string EPSG_4755 {
            get {
                return ResourceManager.GetString("EPSG_4755", resourceCulture);
            }
        }
        
        public static string EPSG_4756 {
            get {
                return ResourceManager.GetString("EPSG_4756", resourceCulture);
            }
        }
        
        public static string EPSG_4757 {
            get {
                return ResourceManager.GetString("EPSG_4757", resourceCulture);
            }
        }
        
        public static string EPSG_4758 {
            get {
                return ResourceManager.GetString("EPSG_4758", resourceCulture);
            }
        }
        
        public static string EPSG_4759 {
            get {
                return ResourceManager.GetString("EPSG_4759", resourceCulture);
            }
        }
        
        public static string EPSG_4760 {
            get {
                return ResourceManager.GetString("EPSG_4760", resourceCulture);
            }
        }
        
        public static string EPSG_4761 {
            get {
                return ResourceManager.GetString("EPSG_4761", resourceCulture);
            }
        }
        
        public static string EPSG_4762 {
            get {
                return ResourceManager.GetString("EPSG_4762", resourceCulture);
            }
        }
        
        public static string EPSG_4763 {
            get {
                return ResourceManager.GetString("EPSG_4763", resourceCulture);
            }
        }
        
        public static string EPSG_4764 {
            get {
                return ResourceManager.GetString("EPSG_4764", resourceCulture);
            }
        }
        
        public static string EPSG_4765 {
            get {
                return ResourceManager.GetString("EPSG_4765", resourceCulture);
            }
        }
        
        public static string EPSG_4801 {
            get {
                return ResourceManager.GetString("EPSG_4801", resourceCulture);
            }
        }
        
        public static string EPSG_4802 {
            get {
                return ResourceManager.GetString("EPSG_4802", resourceCulture);
            }
        }
        
        public static string EPSG_4803 {
            get {
                return ResourceManager.GetString("EPSG_4803", resourceCulture);
            }
        }
        
        public static string EPSG_4804 {
            get {
                return ResourceManager.GetString("EPSG_4804", resourceCulture);
            }
        }
        
        public static string EPSG_4805 {
            get {
                return ResourceManager.GetString("EPSG_4805", resourceCulture);
            }
        }
        
        public static string EPSG_4806 {
            get {
                return ResourceManager.GetString("EPSG_4806", resourceCulture);
            }
        }
        
        public static string EPSG_4807 {
            get {
                return ResourceManager.GetString("EPSG_4807", resourceCulture);
            }
        }
        
        public static string EPSG_4808 {
            get {
                return ResourceManager.GetString("EPSG_4808", resourceCulture);
            }
        }
        
        public static string EPSG_4809 {
            get {
                return ResourceManager.GetString("EPSG_4809", resourceCulture);
            }
        }
        
        public static string EPSG_4810 {
            get {
                return ResourceManager.GetString("EPSG_4810", resourceCulture);
            }
        }
        
        public static string EPSG_4811 {
            get {
                return ResourceManager.GetString("EPSG_4811", resourceCulture);
            }
        }
        
        public static string EPSG_4813 {
            get {
                return ResourceManager.GetString("EPSG_4813", resourceCulture);
            }
        }
        
        public static string EPSG_4814 {
            get {
                return ResourceManager.GetString("EPSG_4814", resourceCulture);
            }
        }
        
        public static string EPSG_4815 {
            get {
                return ResourceManager.GetString("EPSG_4815", resourceCulture);
            }
        }
        
        public static string EPSG_4816 {
            get {
                return ResourceManager.GetString("EPSG_4816", resourceCulture);
            }
        }
        
        public static string EPSG_4817 {
            get {
                return ResourceManager.GetString("EPSG_4817", resourceCulture);
            }
        }
        
        public static string EPSG_4818 {
            get {
                return ResourceManager.GetString("EPSG_4818", resourceCulture);
            }
        }
        
        public static string EPSG_4819 {
            get {
                return ResourceManager.GetString("EPSG_4819", resourceCulture);
            }
        }
        
        public static string EPSG_4820 {
            get {
                return ResourceManager.GetString("EPSG_4820", resourceCulture);
            }
        }
        
        public static string EPSG_4821 {
            get {
                return ResourceManager.GetString("EPSG_4821", resourceCulture);
            }
        }
    }
}
