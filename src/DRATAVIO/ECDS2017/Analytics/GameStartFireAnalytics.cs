/*
 * Unity component whose OnClick sends a game_start event for its ZoneType. That field is hidden
 * from the Inspector, so other code must set it before the click.
 */
using DRATAVIO.ECDS2017.Analytics.Data;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Analytics
{
	public class GameStartFireAnalytics : MonoBehaviour
	{
		[HideInInspector]
		public ZoneType ZoneType;

		public GameStartFireAnalytics()
		{
		}

		public void OnClick()
		{
			new GameStartAnalyticsAction(this.ZoneType).Send();
		}
	}
}
