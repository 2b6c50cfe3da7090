namespace LanraVia.Declares
{
    public class Routing
    {
        /// <summary>
        /// Legacy navigation options. The first three count bit positions (GetBitmask gives their bit in
        /// the profile flags: 8 is the fastest-route bit); the last two are masks of bits that stay cleared.
        /// </summary>
        public enum eNaviOpts
        {
            NaviOpt_UseFastRoute = 8,
            NaviOpt_AvoidMotorway = 13,
            NaviOpt_AvoidOW = 14,
            NaviOpt_AvoidVM = 0x8000,
            NaviOpt_AvoidMotorwayOW = 0x10000,
        }
    }
}
