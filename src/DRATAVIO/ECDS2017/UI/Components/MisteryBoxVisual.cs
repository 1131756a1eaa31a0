using UnityEngine;
using UnityEngine.UI;

namespace DRATAVIO.ECDS2017.UI.Components
{
    /// <summary>
    /// A crate on screen: its images take the crate's sprites in order, and its animator plays
    /// the small open (a ready crate) and the full open.
    /// </summary>
    public class MisteryBoxVisual : MonoBehaviour
    {
        public Image[] Images;
        public Animator BoxAnimator;

        public void SetSprites(Sprite[] _sprites)
        {
            for (int l_index = 0; l_index < Images.Length && l_index < _sprites.Length; ++l_index)
            {
                Images[l_index].sprite = _sprites[l_index];
            }
        }

        public void StartSmallOpenAnimation()
        {
            BoxAnimator.SetTrigger("SmallOpen");
        }

        public void StartFullOpenAnimation()
        {
            BoxAnimator.SetTrigger("FullOpen");
        }
    }
}
