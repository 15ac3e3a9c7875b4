using System;

namespace PrireLin.Components.GUI.NativeControls.MessageArea
{
    /// <summary>The messages of a message area changed: how many it holds now.</summary>
    public class MessageTemplateCollectionChangedEventArgs : EventArgs
    {
        private readonly int _count;

        public MessageTemplateCollectionChangedEventArgs(int count)
        {
            _count = count;
        }

        public int Count
        {
            get { return _count; }
        }
    }
}
