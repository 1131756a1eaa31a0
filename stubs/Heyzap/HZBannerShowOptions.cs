// Stand-in for the ad network SDK: where a banner is shown.
namespace Heyzap
{
    public class HZBannerShowOptions
    {
        public string Position;
    }
}
