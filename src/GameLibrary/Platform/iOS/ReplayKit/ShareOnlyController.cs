using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GameLibrary.Platform.iOS.ReplayKit
{
    public class ShareOnlyController : MonoBehaviour
    {
        private void LateUpdate()
        {
            // Shows or hides the children (the share button), not this object: deactivating itself
            // would also stop LateUpdate, so it would not turn itself back on.
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).gameObject.SetActive(Binding.IsAvailable && Binding.HaveRecordingAvailable);
            }
        }

        public void ShareVideo()
        {
            if (Binding.HaveRecordingAvailable)
            {
                Binding.Preview();
            }
        }
    }
}
