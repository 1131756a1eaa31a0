/*
 * Switches the garage among its views by toggling camera game objects: each ChangeTo method hands
 * one camera to Activate, which turns that camera's object on and every other listed camera's
 * object off.
 */
using UnityEngine;

namespace DRATAVIO.ECDS2017.GarageCameraSystem
{
    /// <summary>
    /// The garage's views: one camera object per view, of which only the chosen one is active.
    /// </summary>
    public class GarageCameraManager : MonoBehaviour
    {
        public Camera SelectionCamera;
        public Camera UpgradeCamera;
        public Camera PaintJobCamera;
        public Camera ZoneSelectionCamera;
        public Camera OrbitCamera;
        public Camera AnimatedPurchaseCamera;

        public void ChangeToSelectionCamera()
        {
            Activate(SelectionCamera);
        }

        public void ChangeToUpgradeCamera()
        {
            Activate(UpgradeCamera);
        }

        public void ChangeToPaintJobCamera()
        {
            Activate(PaintJobCamera);
        }

        public void ChangeToZoneSelectionCamera()
        {
            Activate(ZoneSelectionCamera);
        }

        public void ChangeToOrbitCamera()
        {
            Activate(OrbitCamera);
        }

        public void ChangeToAnimatedPurchaseCamera()
        {
            Activate(AnimatedPurchaseCamera);
        }

        private void Activate(Camera _camera)
        {
            // The array must name all six fields; a camera left out would stay active beside the
            // chosen one.
            foreach (Camera l_camera in new[] { SelectionCamera, UpgradeCamera, PaintJobCamera, ZoneSelectionCamera, OrbitCamera, AnimatedPurchaseCamera })
            {
                l_camera.gameObject.SetActive(l_camera == _camera);
            }
        }
    }
}
