using System.Collections.Generic;
using GameLibrary.Core.App;
using GameLibrary.OnLine.Analytics.Addons.Interfaces;

namespace GameLibrary.OnLine.Analytics.Addons.Data
{
    /// <summary>
    /// An analytics event: Send computes its parameters and hands the event to every analytics
    /// addon of the app.
    /// </summary>
    public abstract class AnalyticsAction
    {
        protected abstract string EventName { get; }

        protected abstract Dictionary<string, object> ComputeParams();

        public void Send()
        {
            if (!GameApp.IsInstanceValid)
            {
                return;
            }
            Dictionary<string, object> l_params = ComputeParams();
            foreach (IAnalyticsAddon l_addon in GameApp.Instance.GetAddons<IAnalyticsAddon>())
            {
                l_addon.SendEvent(EventName, l_params);
            }
        }
    }
}
