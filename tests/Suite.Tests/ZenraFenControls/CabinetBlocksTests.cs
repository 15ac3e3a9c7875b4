/*
 * Checks the cabinet-block manager's bookkeeping in one pass: each new heater-control instance
 * takes the next free output and resource id, the heater block then leaves the available list,
 * saved text reloads and saves back unchanged, and destroying an instance offers the block again.
 */
using System.Linq;
using Briririx.DataTypes.ZenraFen;
using Xunit;

namespace Suite.Tests.ZenraFenControls
{
    public class CabinetBlocksTests
    {
        [Fact]
        public void BlocksPutToUseTakeFreeOutputsAndControllersAndTheirSavedTextReadsBackTheSame()
        {
            CabinetBlocksManager manager = new CabinetBlocksManager();
            CabinetBlocksDescription.LogicBlock heater = manager.GetAllLogicBlocks()
                .Single(b => b.Class == CabinetBlocksDescription.ELogicBlockClass.HeaterTemperatureControl);

            CabinetBlock first = manager.CreateBlockInstance(heater);
            CabinetBlock second = manager.CreateBlockInstance(heater);
            // The first instance takes output 1 and resource 1, the second takes 2 and 2.
            Assert.Equal(new[] { 1, 2 }, new[] { first.Output.Id, second.Output.Id });
            Assert.Equal(new[] { 1, 2 }, new[] { first.Resource.Id, second.Resource.Id });
            Assert.Equal(new[] { first.Output }, first.GetAvailableOutputsForLogicBlock());
            // With two heater instances the heater block is no longer offered, while temperature
            // diagnosis still is.
            Assert.DoesNotContain(heater, manager.GetAvailableLogicBlocks().Cast<CabinetBlocksDescription.LogicBlock>());
            Assert.Contains(manager.GetAllLogicBlocks().Single(b => b.Class == CabinetBlocksDescription.ELogicBlockClass.TemperatureDiagnosis),
                manager.GetAvailableLogicBlocks().Cast<CabinetBlocksDescription.LogicBlock>());

            // The second block's input is set to the temperature difference; after reloading it
            // reads as id -2.
            manager.UpdateBlockIO(second, CabinetBlocksDescription.TemperatureDifference, second.Output);
            string saved = manager.Save();
            CabinetBlocksManager read = new CabinetBlocksManager(saved);
            // The round trip must reproduce the saved text exactly.
            Assert.Equal(saved, read.Save());
            Assert.Same(heater, read.InstantiatedBlocks[1].Block);
            Assert.Equal(-2, read.InstantiatedBlocks[1].Input.Id);

            manager.DestroyBlockInstance(first);
            Assert.Contains(heater, manager.GetAvailableLogicBlocks().Cast<CabinetBlocksDescription.LogicBlock>());
        }
    }
}
