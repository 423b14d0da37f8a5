// Stand-in for the HeyZap mediation SDK's Heyzap.HZBannerShowOptions, plain: where the banner goes.
namespace Heyzap {
    public class HZBannerShowOptions {
        public const string POSITION_BOTTOM = "bottom";

        public string Position = POSITION_BOTTOM;
    }
}
