// Stand-in for the car-controller asset: the link between the HUD and the car it shows.
using UnityEngine;

/// <summary>
/// The HUD's link to the car it shows; setting the car prints it.
/// </summary>
public class RCC_DashboardInputs : MonoBehaviour
{
    private RCC_CarControllerV3 m_carController;

    public RCC_CarControllerV3 carController
    {
        get
        {
            return m_carController;
        }
        set
        {
            m_carController = value;
            Player.Out.WriteLine("[dashboard] car " + (value != null ? value.name : "none"));
        }
    }
}
