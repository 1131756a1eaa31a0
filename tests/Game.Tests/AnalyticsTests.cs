/*
 * Checks analytics events by sending them directly from a running game and searching the run's
 * `[analytics]` output lines. A user whose car list is cleared reports vehicle 0 and -1 for each
 * upgrade. A zone unlock reports its id, name, kind and session count, and is not sent at all once
 * the analytics addon config is removed.
 */
using System.Linq;
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.SaveGame.Data;
using Example;
using GameLibrary.Core.App;
using GameLibrary.OnLine.Analytics.Addons.Config;
using Xunit;

namespace Game.Tests
{
    public class AnalyticsTests
    {
        [Fact]
        public void EventsOfAUserWithoutACarSendNoVehicle()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            GameApp.Instance.UserMgr.GetCurrentUser.GetCurrentSlot<ECDS2017Slot>().Cars.Clear();
            new ExitFreeRoamAnalyticsAction().Send();
            Assert.Contains("[analytics] exit_free_roam vehicle_id=0 upgrade_power=-1 upgrade_control=-1 upgrade_brakes=-1 zone=DOWNTOWN", l_run.Output);
        }

        [Fact]
        public void ZoneUnlockedSendsTheMostSessionsAndNeedsNoAnalyticsAddon()
        {
            GameRun l_run = new GameRun();
            l_run.Tap("wait 2");
            // Restarting after the first run's wait counts a second session, which the event then
            // reports as sessions=2.
            l_run = l_run.Restart();
            l_run.Tap("wait 2");
            new ZoneUnlockedAnalyticsAction(ZoneType.HARBOUR).Send();
            Assert.Contains("[analytics] zone_unlocked zone_id=1 zone_name=HARBOUR zone_or_expansion=zone gameplay_time=", l_run.Output);
            Assert.Contains(" sessions=2", l_run.Output);

            l_run = new GameRun();
            Scene.App.AddonConfigs.RemoveAll(_config => _config is AnalyticsAddonConfig);
            l_run.Tap("wait 2");
            new ZoneUnlockedAnalyticsAction(ZoneType.CANYON_EXPANSION).Send();
            Assert.DoesNotContain("[analytics]", l_run.Output);
        }
    }
}
