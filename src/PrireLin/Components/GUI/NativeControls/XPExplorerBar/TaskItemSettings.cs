using System.ComponentModel;

namespace PrireLin.Components.GUI.NativeControls.XPExplorerBar
{
    /// <summary>The look of a task item: the space around it in its expando.</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TaskItemSettings
    {
        private readonly TaskItem _owner;

        public TaskItemSettings(TaskItem owner)
        {
            _owner = owner;
        }

        /// <summary>The space around the item (its control margin, which the expando lays out by).</summary>
        public Margin Margin
        {
            get { return new Margin(_owner.Margin.Left, _owner.Margin.Top, _owner.Margin.Right, _owner.Margin.Bottom); }
            set { _owner.Margin = new System.Windows.Forms.Padding(value.Left, value.Top, value.Right, value.Bottom); }
        }
    }
}
