using GameLibrary.Core.UI.Localization;

namespace GameLibrary.Core.UI.Windows.Utils
{
    /// <summary>
    /// One item of a ProxySelectableList. A tap calls Select, which goes through the virtual
    /// OnSelect, so a proxy can refuse to be selected by not calling the base.
    /// </summary>
    public abstract class ProxyListItem<T> : LocalizableMonoBehaviour where T : class
    {
        protected ProxySelectableList<T> m_owner;

        public T Item { get; private set; }

        public void SetData(ProxySelectableList<T> _owner, T _item)
        {
            m_owner = _owner;
            Item = _item;
            SetDataImpl();
        }

        protected abstract void SetDataImpl();

        public void Select()
        {
            OnSelect(true);
        }

        /// <summary>
        /// Records the selection in the owning list.
        /// </summary>
        public virtual void OnSelect(bool select)
        {
            if (m_owner != null)
            {
                m_owner.SetSelected(this, select);
            }
        }

        /// <summary>
        /// True when the item matches the filter text.
        /// </summary>
        protected virtual bool WillBeFiltered(string text)
        {
            return true;
        }
    }
}
