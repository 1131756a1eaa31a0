/*
 * Welcome screen that shows the tap-to-continue text and, on each show, starts a coroutine that
 * switches the garage camera to the selection view.
 */
using System.Collections;
using DRATAVIO.ECDS2017.GarageCameraSystem;
using UnityEngine;
using TMPro;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils.CustomYields;

namespace DRATAVIO.ECDS2017.UI.Windows
{
	public class C01_WelcomeScreenWindowViewController : NavigationWindowViewController
	{
		public TMP_Text              TapToStartLabel;
		
		protected override void DoTranslateImpl()
		{
			base.DoTranslateImpl();
			this.TapToStartLabel.text = m_translationMgr.GetString("STR_TAP_TO_CONTINUE");
		}

		protected override void OnPreShow(bool _forward)
		{
			base.OnPreShow(_forward);
			StartCoroutine(SwapCamera());
		}

		private IEnumerator SwapCamera()
		{
			// Checks every half second of real time until a GarageCameraManager exists in the
			// scene, then switches the camera once and ends.
			while (true)
			{
				var cameraManager = FindObjectOfType<GarageCameraManager>();
				if (cameraManager != null)
				{
					cameraManager.ChangeToSelectionCamera();
					yield break;
				}
				yield return new Wait4SecondsRealtime(0.5f);
			}
		}
	}
}
