using Briririx.ZenraFen.DeviceModel.Structure.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.ProtocolSpecific.FF;
using Xunit;

namespace Suite.Tests.ZenraFen
{
    /// <summary>
    /// The write lock rules of the FF device models (014's, used as well by the AlvatecPort online
    /// model): of two commands, one is writable only while the resource block's WRITE_LOCK_DM shows
    /// the device unlocked, the other only while it is locked.
    /// </summary>
    public class WriteLockRuleTests
    {
        public class ResourceBlockContainer : DataObjectContainerBase
        {
            public GenericNonExtendableEnumerationDataObject<EResourceWriteLock> WRITE_LOCK_DM;
        }

        public class OnlineModel : DataObjectContainerBase
        {
            [DAWritable(Initial = false)]
            [Dependency(typeof(DAWritableIfNotWriteLockedDependency), "ResourceBlock.WRITE_LOCK_DM"), NoConstraints()]
            public CommandDataObject SwitchToAlvatecMode;

            [DAWritable(Initial = false)]
            [Dependency(typeof(DAWritableIfWriteLockedDependency), "ResourceBlock.WRITE_LOCK_DM"), NoConstraints()]
            public CommandDataObject RemoveWriteLock;

            public ResourceBlockContainer ResourceBlock;
        }

        [Fact]
        public void OnlyOneOfTheCommandsIsWritableAsTheWriteLockChanges()
        {
            OnlineModel model = new OnlineModel();
            model.Decorate(null, false, null, true);

            // Not yet read from the device (Uninitialized): counts as unlocked.
            Assert.True(model.SwitchToAlvatecMode.IsDAWritable);
            Assert.False(model.RemoveWriteLock.IsDAWritable);

            model.ResourceBlock.WRITE_LOCK_DM.Value = EResourceWriteLock.Locked;
            Assert.False(model.SwitchToAlvatecMode.IsDAWritable);
            Assert.True(model.RemoveWriteLock.IsDAWritable);

            model.ResourceBlock.WRITE_LOCK_DM.Value = EResourceWriteLock.Unlocked;
            Assert.True(model.SwitchToAlvatecMode.IsDAWritable);
            Assert.False(model.RemoveWriteLock.IsDAWritable);
        }
    }
}
