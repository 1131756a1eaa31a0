/*
 * Builds the "show_bundle" event from a bundle id, an access point string and a forced flag, all
 * fixed at construction. ComputeParams turns the flag into one of two text values, so the event
 * holds only strings.
 */
using System.Collections.Generic;

namespace DRATAVIO.ECDS2017.Analytics.Data
{
    public sealed class ShowBundleAnalyticsAction : ECDS2017AnalyticsAction
    {
        private readonly string m_bundleId;
        private readonly bool m_isForced;
        private readonly string m_accessPoint;

        public ShowBundleAnalyticsAction(string _bundleId, bool _isForced, string _accessPoint)
        {
            this.m_bundleId = _bundleId;
            this.m_isForced = _isForced;
            this.m_accessPoint = _accessPoint;
        }

        protected override string EventName
        {
            get
            {
                return "show_bundle";
            }
        }

        protected override Dictionary<string, object> ComputeParams()
        {
            return new Dictionary<string, object>(3)
            {
                {"bundle_id", this.m_bundleId },
                {"open_method", this.m_isForced ? "forced" : "voluntary"},
                {"access_point", this.m_accessPoint }
            };
        }
    }
}
