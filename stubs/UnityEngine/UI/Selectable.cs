// Stand-in for the Unity engine: the base of UI controls a player can operate.
namespace UnityEngine.UI
{
    /// <summary>A UI control a player can operate while it is interactable.</summary>
    public class Selectable : MonoBehaviour
    {
        [SerializeField] private bool m_interactable = true;

        public bool interactable
        {
            get { return m_interactable; }
            set { m_interactable = value; }
        }
    }
}
