namespace Briririx.DataTypes
{
    /// <summary>
    /// Choices for the polarity of a node on the fieldbus.
    /// </summary>
    public class NodePolarityEnumList
    {
        public enum NodePolarityEnum
        {
            NORMAL,
            INVERSE
        }
    }
}
