/*
 * Creates a set number of observers for one owner, all disabled at first, so subscriptions can be
 * added before Enable turns every one on; Release ends them all together.
 */
using System.Collections.ObjectModel;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>A number of observers of one owner, enabled, added and released together.</summary>
    public class ObserverCollection : Collection<Observer>
    {
        public ObserverCollection(object owner, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Observer observer = new Observer(owner);
                // Disabled until Enable, so values published meanwhile are kept and then handed on
                // by the Refresh that enabling triggers.
                observer.Enabled = false;
                Add(observer);
            }
        }

        public void Enable()
        {
            foreach (Observer observer in this)
            {
                observer.Enabled = true;
            }
        }

        public void Release()
        {
            foreach (Observer observer in this)
            {
                observer.Release();
            }
        }
    }
}
