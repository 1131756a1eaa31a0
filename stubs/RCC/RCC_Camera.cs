// Stand-in for the car-controller asset: the camera that follows the player's car.
using UnityEngine;

/// <summary>
/// Follows _playerCar; ChangeCamera cycles its view and prints the new one.
/// </summary>
public class RCC_Camera : MonoBehaviour
{
    public enum CameraMode
    {
        TPS = 0,
        FPS = 1,
        FIXED = 2
    }

    public CameraMode cameraMode;
    public Transform _playerCar;

    public void ChangeCamera()
    {
        cameraMode = (CameraMode)(((int)cameraMode + 1) % 3);
        Player.Out.WriteLine("[camera] " + cameraMode);
    }
}
