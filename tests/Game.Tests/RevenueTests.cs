using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Revenue.Ads.Addons.Interfaces;
using GameLibrary.Revenue.Ads.Heyzap.Addons;
using Xunit;

namespace Game.Tests
{
    public sealed class RevenueTests
    {
        [Fact]
        public void HeyzapAddonsAreFoundByNameAndTypeAndTheAdsAddonStartsAfterItsBackend()
        {
            string l_out = new GameRun().Tap("wait 3");
            Assert.IsType<HeyzapBackendAddon>(GameApp.Instance.GetAddon<IBackendAddon>("Heyzap"));
            IRevenueAdsAddon l_ads = GameApp.Instance.GetAddon<IRevenueAdsAddon>("Heyzap");
            Assert.True(((HeyzapRevenueAdsAddon)l_ads).IsInitialized);
            Assert.True(l_out.IndexOf("addon Heyzap (HeyzapBackendAddon) initialized: True") < l_out.IndexOf("addon Heyzap (HeyzapRevenueAdsAddon) initialized: True"));
        }
    }
}
