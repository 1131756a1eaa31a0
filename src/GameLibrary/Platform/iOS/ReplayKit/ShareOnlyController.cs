using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace GameLibrary.Platform.iOS.ReplayKit
{
    public class ShareOnlyController : MonoBehaviour
    {
        private void LateUpdate()
        {
            // Deactivating itself here also stops LateUpdate, so the object will not turn itself
            // back on.
            gameObject.SetActive(Binding.IsAvailable && Binding.HaveRecordingAvailable);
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
