using DRATAVIO.ECDS2017.Gameplay.Common;
using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using DRATAVIO.ECDS2017.Gameplay.Rewards.Implementation;
using DRATAVIO.ECDS2017.Gameplay.Tweaks;
using DRATAVIO.ECDS2017.Gameplay.Tweaks.Data.CarUpgrade;
using DRATAVIO.ECDS2017.UI.Utils;
using GameLibrary.Core.Addons.Interfaces;
using GameLibrary.Core.App;
using GameLibrary.Core.UI.Localization;
using GameLibrary.Core.UI.Windows.Database;
using GameLibrary.Core.UI.Windows.ViewController;
using GameLibrary.Core.Utils;
using GameLibrary.Gameplay.Rewards.Addons.Data;
using GameLibrary.Gameplay.Rewards.Addons.Data.Implementation;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RewardItem = GameLibrary.Gameplay.Rewards.Addons.Data.RewardItem;

namespace DRATAVIO.ECDS2017.UI.Windows.Components.B01_Rewards
{
	/// <summary>
	/// Proxy class to manage sneak peeks of reward elements (car blueprint, currency, upgrade points).
	/// </summary>
	public class RewardCarItemProxy : LocalizableMonoBehaviour
	{
		#region Inspector exposed variables

		/// <summary>
		/// Reference to available car class.
		/// </summary>
		public AvailableCarClasses AvailableCarClasses;

		/// <summary>
		/// Game object holding the double reward sneak peek.
		/// </summary>
		[Header("Common")]
		public GameObject DoubleReward;

		/// <summary>
		/// Reference to the animator controlling the shiny explosion.
		/// </summary>
		public Animator FxAnimator;

		/// <summary>
		/// Game object hold the blueprint sneak peek.
		/// </summary>
		[Header("Blueprint")]
		public GameObject BlueprintGO;

		/// <summary>
		/// Label holding the title of the sneak peek blueprint.
		/// </summary>
		public TMP_Text BlueprintTitleLabel;

		/// <summary>
		/// Label holding the name of the car to unlock.
		/// </summary>
		public TMP_Text CarNameLabel;

		/// <summary>
		/// Car icon to show.
		/// </summary>
		public Image CarIcon;

		/// <summary>
		/// Car image to show.
		/// </summary>
		public Image CarImage;

		/// <summary>
		/// Game object holding the upgrade sneak peek.
		/// </summary>
		[Header("Upgrade")]
		public GameObject UpgradeGO;

		/// <summary>
		/// Brake upgrade sprite. 
		/// </summary>
		public Sprite BrakeSprite;

		/// <summary>
		/// Power upgrade sprite. 
		/// </summary>
		public Sprite PowerSprite;

		/// <summary>
		/// Handling upgrade sprite. 
		/// </summary>
		public Sprite HandlingSprite;

	    /// <summary>
	    /// Title label for the upgrade.
	    /// </summary>
	    public TMP_Text UpgradeTitleLabel;

        /// <summary>
        /// Label holding the type of the upgrade to apply.
        /// </summary>
        public TMP_Text UpgradeTypeLabel;

	    /// <summary>
	    /// Label holding the icon of the upgrade to apply.
	    /// </summary>
	    public TMP_Text UpgradeIconLabel;

        /// <summary>
        /// Image holding the upgrade to apply.
        /// </summary>
        public Image UpgradeImage;

		/// <summary>
		/// Game object holding the currency sneak peek.
		/// </summary>
		[Header("Currency")]
		public GameObject CurrencyGO;

		/// <summary>
		/// Label holding the title of the currency image shown.
		/// </summary>
		public TMP_Text CurrencyTypeLabel;

		/// <summary>
		/// Label holding the quantity of the currency to unlock.
		/// </summary>
		public TMP_Text CurrencyQuantityLabel;

		/// <summary>
		/// Image holding the icon of the currency to unlock.
		/// </summary>
		public Image CurrencyIcon;

		/// <summary>
		/// Image holding the currency to unlock.
		/// </summary>
		public Image CurrencyImage;

		/// <summary>
		/// Sprite to use when the reward is soft currency.
		/// </summary>
		public Sprite SoftCurrencyIcon;

		/// <summary>
		/// Sprite to use when the reward is hard currency.
		/// </summary>
		public Sprite HardCurrencyIcon;

		/// <summary>
		/// Sprite to use when the reward is soft currency.
		/// </summary>
		public Sprite SoftCurrencyImage;

		/// <summary>
		/// Sprite to use when the reward is hard currency.
		/// </summary>
		public Sprite HardCurrencyImagen;
		#endregion

		#region Private variables
		private ECDS2017TweaksData m_tweaksData;
		private RewardItem m_rewardItem;
		private ItemType m_itemType;
		private UpgradeType m_upgradeType;
		#endregion

		#region Private methods

		/// <summary>
		/// Change the translation in every text of this proxy.
		/// </summary>
		protected override void DoTranslateImpl()
		{
			BlueprintTitleLabel.text = m_translationMgr.GetString("STR_CAR_BLUEPRINTS");
			UpgradeTitleLabel.text = m_translationMgr.GetString("STR_UPGRADE_POINTS");

			//Logic to check if item is hard or soft currency.
			RewardItemCurrency l_item = m_rewardItem as RewardItemCurrency;
			if (l_item != null)
			{
				// The currency names are compared by exact case-sensitive strings; any other name
				// leaves the type label unchanged.
				if (l_item.CurrencyName == "Hard")
				{
					CurrencyTypeLabel.text = m_translationMgr.GetString("STR_GOLD");
				}
				else if (l_item.CurrencyName == "Soft")
				{
					CurrencyTypeLabel.text = m_translationMgr.GetString("STR_COINS");
				}
			}	
			// From the ItemType I get the displayName of the car.
			if (m_itemType != ItemType.INVALID)
			{
				// Both lookups can set the car name; when a blueprint reward is set, the check
				// below runs second and its name wins.
				CarNameLabel.text = CarInfo.GetDisplayName(m_tweaksData.GetCarIdFromBlueprint(m_itemType));
			}
			
			//From the RewardItem I get the displayName of the car.
			if (m_rewardItem is RewardItemCarBlueprint)
			{
				CarNameLabel.text = CarInfo.GetDisplayName(((RewardItemCarBlueprint) m_rewardItem).Type);
			}

		
			if (m_upgradeType != UpgradeType.INVALID)
			{
				// The upgrade labels are set only after an upgrade sneak peek stored a type; until
				// then they keep their previous text.
				UpgradeTypeLabel.text = m_translationMgr.GetString(CarUpgradeRequirement.GetStatName(m_upgradeType));
                UpgradeIconLabel.text = CarClass2Text.GetIconFromUpgradeType(m_upgradeType);
			}
		}

		/// <summary>
		/// Grabs the tweaks data.
		/// Unity method
		/// </summary>
		void Awake()
		{
			// Tweaks are fetched early because blueprint sneak peeks need them to map item types
			// to car ids and classes.
			GrabTweaks();

		}

		private void GrabTweaks()
		{
			// Fetching only once lets callers invoke this before Awake has run without repeating
			// the addon lookup.
			if (m_tweaksData == null)
			{
				var l_tweaksAddons = GameApp.Instance.GetAddon<IBackendAddon>(GameLibrary.Gameplay.Tweaks.Addons.TweaksBackendAddon.ADDON_TOKEN) as GameLibrary.Gameplay.Tweaks.Addons.TweaksBackendAddon;
				m_tweaksData = l_tweaksAddons.Data as ECDS2017TweaksData;
			}
		}
		#endregion

		#region Public methods

		/// <summary>
		/// Sets the item type of this reward sneak peek.
		/// </summary>
		/// <param name="_itemType">Type of item.</param>
		/// <param name="_carInfos">Configuration information about the cars.</param>
		public void SetItemType(ItemType _itemType, AvailableCars _carInfos)
		{
			m_itemType = _itemType;
			// Item-type previews never show the double reward marker; only SetReward can turn it
			// on.
			DoubleReward.SetActive(false);

			switch (_itemType)
			{
				case ItemType.HARD_CURRENCY:
					// Previews by item type have no amount, so the quantity label is set to an
					// empty string.
					ShowCurrencySneakPeek(true, string.Empty);
					break;
				case ItemType.SOFT_CURRENCY:
					ShowCurrencySneakPeek(false, string.Empty);
					break;
				case ItemType.UPGRADE_BRAKE:
					ShowUpgradeSneakPeek(UpgradeType.BRAKE);
					break;
				case ItemType.UPGRADE_CONTROL:
					ShowUpgradeSneakPeek(UpgradeType.HANDLING);
					break;
				case ItemType.UPGRADE_POWER:
					ShowUpgradeSneakPeek(UpgradeType.POWER);
					break;
				// INVALID leaves all three sneak peek objects in whatever state they had before.
				case ItemType.INVALID:
					break;
				default:
					// Every item type not listed above is treated as a car blueprint and resolved
					// through the tweaks data.
					ShowBlueprintSneakPeek(_itemType, _carInfos);
					break;
			}
			
			// Translation runs only once a translation manager exists; otherwise the texts are
			// filled when the base class first translates.
			if (m_translationMgr != null)
			{
				DoTranslateImpl();
			}
		}

		/// <summary>
		/// Sets the reward of this reward sneak peek.
		/// </summary>
		/// <param name="_rewardItem">Reward item showed.</param>
		/// <param name="_isDoubleReward">if set to <c>true</c> [is double reward].</param>
		public void SetReward(RewardItem _rewardItem, bool _isDoubleReward, AvailableCars _carInfos)
		{
			m_rewardItem = _rewardItem;
			DoubleReward.SetActive(_isDoubleReward);


			if (m_rewardItem is RewardItemCarBlueprint)
			{
				ShowBlueprintSneakPeek(((RewardItemCarBlueprint)m_rewardItem).Type, _carInfos);
			}
			else if (m_rewardItem is RewardItemUpgradePoint)
			{
				ShowUpgradeSneakPeek(((RewardItemUpgradePoint)m_rewardItem).Type);
			}
			else
			{
				// Any reward that is neither a blueprint nor an upgrade point is treated as
				// currency; another type makes this cast null and the next line throws.
				RewardItemCurrency l_rewardCurrency = m_rewardItem as RewardItemCurrency;
				ShowCurrencySneakPeek(l_rewardCurrency.CurrencyName == "Hard", 
					l_rewardCurrency.Quantity.ToString());
			}

			if (m_translationMgr != null)
			{
				DoTranslateImpl();
			}
		}

		/// <summary>
		/// Starts the animation.
		/// </summary>
		public void StartAnimation()
		{
			// A random speed between 0 and 1 makes several previews animating together fall out of
			// step.
			FxAnimator.SetFloat("AnimationSpeed", Random.Range(0.0f, 1.0f));
			FxAnimator.enabled = true;
		}


		/// <summary>
		/// Shows the blueprint sneak peek.
		/// </summary>
		/// <param name="_itemType">Type of item.</param>
		/// <param name="_carInfos">Car informations.</param>
		private void ShowBlueprintSneakPeek(ItemType _itemType, AvailableCars _carInfos)
		{
			// This may run before Awake on an inactive object, so the tweaks are made sure to be
			// loaded here.
			GrabTweaks();
			ShowBlueprintSneakPeek(m_tweaksData.GetCarIdFromBlueprint(_itemType), _carInfos);
		}

		/// <summary>
		/// Shows the blueprint sneak peek.
		/// </summary>
		/// <param name="_carType">Type of the car.</param>
		/// <param name="_carInfos">Car informations.</param>
		private void ShowBlueprintSneakPeek(CarType _carType, AvailableCars _carInfos)
		{
			BlueprintGO.SetActive(true);
			UpgradeGO.SetActive(false);
			CurrencyGO.SetActive(false);
			CarIcon.sprite = AvailableCarClasses.GetSprite4CarClassType(m_tweaksData.GetCarClassFromCarId(_carType));
			CarImage.sprite = _carInfos.GetSprite4CarType(_carType);
		}

		/// <summary>
		/// Shows the upgrade sneak peek.
		/// </summary>
		/// <param name="_upgradeType">Type of the upgrade.</param>
		private void ShowUpgradeSneakPeek(UpgradeType _upgradeType)
		{
			// The type is kept so DoTranslateImpl can name the upgrade later, including on
			// language changes.
			m_upgradeType = _upgradeType;
		    BlueprintGO.SetActive(false);
			UpgradeGO.SetActive(true);
			CurrencyGO.SetActive(false);
			switch (_upgradeType)
			{
				case UpgradeType.POWER:
					UpgradeImage.sprite = PowerSprite; 
					break;
				case UpgradeType.BRAKE:
					UpgradeImage.sprite = BrakeSprite;
                    break;
				case UpgradeType.HANDLING:
					UpgradeImage.sprite = HandlingSprite;
					break;
				default:
					// Unknown upgrade types clear the image rather than leave the sprite of a
					// previous preview.
					UpgradeImage.sprite = null;
					break;
			}
        }

		/// <summary>
		/// Shows the currency sneak peek.
		/// </summary>
		/// <param name="_isHard">if set to <c>true</c> [is hard].</param>
		/// <param name="_quantity">The quantity.</param>
		private void ShowCurrencySneakPeek(bool _isHard, string  _quantity)
		{
			BlueprintGO.SetActive(false);
			UpgradeGO.SetActive(false);
			CurrencyGO.SetActive(true);
			CurrencyQuantityLabel.text = _quantity;
			CurrencyIcon.sprite = _isHard?HardCurrencyIcon:SoftCurrencyIcon;
			CurrencyImage.sprite = _isHard ? HardCurrencyImagen : SoftCurrencyImage;
		}

		#endregion
	}
}
