using System;
using UnityEngine;
using UnityEngine.Events;

namespace DRATAVIO.ECDS2017.Gameplay.MaterialTools
{
    /// <summary>
    /// Prepares the materials of a level before it loads. The levels use no procedural materials,
    /// so they are ready at once.
    /// </summary>
    public class SubstanceLoader : MonoBehaviour
    {
        [Serializable]
        public class SubstanceReadyEvent : UnityEvent
        {
        }

        public SubstanceReadyEvent OnSubstanceReadyEvent = new SubstanceReadyEvent();

        public void LoadSceneSubstances(int _levelIndex)
        {
            OnSubstanceReadyEvent.Invoke();
        }
    }
}
