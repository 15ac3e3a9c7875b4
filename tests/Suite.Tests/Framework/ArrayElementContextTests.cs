using BrinoLin.BasicDataTypes;
using PrireLin.Frameworks.DataObjects;
using Xunit;

namespace Suite.Tests.Framework
{
    /// <summary>
    /// An array element of a data object tree knows its index under the array's name while it is
    /// decorated (014's segment container labels its commissioning command from Context["Segment"]
    /// in Decorate), and so do the data objects below it and data objects held in an array; internal
    /// fields (a UI mode container's internal commands) are decorated too.
    /// </summary>
    public class ArrayElementContextTests
    {
        public class Segment : DataObjectContainerBase
        {
            public U32DataObject Value;
            internal CommandDataObject Command_Internal;
            public uint IndexWhileDecorated;

            public override void Decorate(string name, bool forceInternal, DecorationFinishedHandler initializationFinished, bool isSession)
            {
                IndexWhileDecorated = ((U32Value)Context["Segment"]).Value;
                base.Decorate(name, forceInternal, initializationFinished, isSession);
            }
        }

        public class Block : DataObjectContainerBase
        {
            public Segment[] Segment = new Segment[3];
            public U32DataObject[] Node = new U32DataObject[2];
        }

        [Fact]
        public void AnArrayElementKnowsItsIndexWhileItIsDecorated()
        {
            Block block = new Block();
            block.Decorate(null, false, null, true);

            Assert.Equal(2u, block.Segment[2].IndexWhileDecorated);
            Assert.Equal(2u, ((U32Value)block.Segment[2].Value.Context["Segment"]).Value);
            Assert.Equal(1u, ((U32Value)block.Node[1].Context["Node"]).Value);
            Assert.NotNull(block.Segment[1].Command_Internal);
        }
    }
}
