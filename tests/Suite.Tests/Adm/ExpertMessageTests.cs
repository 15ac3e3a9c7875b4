using Briririx.Adm.DeviceModel.Algorithms.Snapshot;
using Briririx.Adm.DeviceModel.DataObjects;
using Briririx.DataTypes.Snapshot;
using Briririx.DataTypes.Snapshot.QualityAnalyser;
using Xunit;

namespace Suite.Tests.Adm
{
    /// <summary>
    /// The ADM's expert system messages: the word a device reports decoded to rule, argument and
    /// quality (the rule through the rules table), and the diagnosis list they keep.
    /// </summary>
    public class ExpertMessageTests
    {
        [Fact]
        public void AnExpertMessageWordNamesItsRuleArgumentAndQuality()
        {
            // rule 5, argument 3 (RL), quality 4 (maintenance required): 0x8C05
            ExpertSystemRuleResult result = SnapshotRawData.TranslateExpertMessage(new byte[] { 0x8C, 0x05 });
            Assert.Equal(5, result.PhenomenonId);
            Assert.Equal(RulesDescription.EArgument.RL, result.Argument);
            Assert.Equal(STEQuality.MaintenanceRequired, result.Quality);
            Assert.Equal("Rule5.Phenomenon", result.Phenomenon.Id);
            Assert.False(result.Outdated);

            // rule number 0 is an empty slot
            Assert.Null(SnapshotRawData.TranslateExpertMessage(new byte[] { 0xE0, 0x00 }));
        }

        [Fact]
        public void AMessageNoLongerReportedStaysOutdatedUntilCleared()
        {
            ExpertSystemRuleResult first = SnapshotRawData.TranslateExpertMessage(new byte[] { 0x40, 0x07 });
            ExpertSystemRuleResult second = SnapshotRawData.TranslateExpertMessage(new byte[] { 0x40, 0x09 });
            DiagnosisAnalysisResultArrayDataObject list = new DiagnosisAnalysisResultArrayDataObject();

            list.UpdateExpertSystemMessages(new[] { first });
            list.UpdateExpertSystemMessages(new[] { second });
            Assert.Equal(2, list.Value.Length);
            Assert.Equal(9, list.Value[0].ResultIdentifier);
            Assert.False(list.Value[0].IsOutdated);
            Assert.Equal(7, list.Value[1].ResultIdentifier);
            Assert.True(list.Value[1].IsOutdated);

            list.ClearOutdatedMessages();
            Assert.Single(list.Value);
            Assert.Equal(9, list.Value[0].ResultIdentifier);
        }
    }
}
