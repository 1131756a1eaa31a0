// Stand-in for the car-controller asset: the player's car, repaired on request and driven by taps.
using UnityEngine;

/// <summary>
/// A drivable car. Asked to repair (repairNow), it repairs itself in its next Update. There is no
/// physics: DriveInto moves it into an object, sending the trigger messages a collider gets when
/// driven through; at Start it enters the trigger it was spawned in.
/// </summary>
public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool repairNow;

    private GameObject m_area;

    private void Start()
    {
        Collider l_area = transform.parent != null ? transform.parent.GetComponentInParent<Collider>() : null;
        if (l_area != null && l_area.isTrigger)
        {
            Enter(l_area.gameObject);
        }
    }

    private void Update()
    {
        if (repairNow)
        {
            repairNow = false;
            Player.Out.WriteLine("[car] " + name + " repaired");
        }
    }

    /// <summary>
    /// Drives out of the object the car is in and into the object at the path (an area or a crate).
    /// </summary>
    public void DriveInto(string _path)
    {
        GameObject l_target = GameObject.Find(_path);
        if (l_target == null)
        {
            Player.Out.WriteLine("[car] no object " + _path);
            return;
        }
        if (m_area != null)
        {
            m_area.SendMessage("OnTriggerExit", GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
        }
        Enter(l_target);
    }

    private void Enter(GameObject _area)
    {
        Player.Out.WriteLine("[car] " + name + " enters " + _area.name);
        m_area = _area;
        _area.SendMessage("OnTriggerEnter", GetComponent<Collider>(), SendMessageOptions.DontRequireReceiver);
    }
}
