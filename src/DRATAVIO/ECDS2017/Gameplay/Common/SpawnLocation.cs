using DRATAVIO.ECDS2017.Gameplay.Common.Enums;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Gameplay.Common
{
    /// <summary>
    /// A zone where the drive can start, with its names and pictures.
    /// </summary>
    [CreateAssetMenu(menuName = "DRATAVIO/ECDS 2017/Gameplay/Spawn Location")]
    public class SpawnLocation : ScriptableObject
    {
        public ZoneType ZoneId;
        public string LocationTranslationID;
        public string LocationName;
        public Sprite IconSprite;
        public Sprite MapSprite;
        public Sprite LocationSprite;
        public Sprite LogoSprite;
        public Color LogoBackgroundColor;
    }
}
