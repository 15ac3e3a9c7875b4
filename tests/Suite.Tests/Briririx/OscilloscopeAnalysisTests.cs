/*
 * Builds oscilloscope records as XML text, runs OscilloscopeImageCreator's analysis on them, and
 * checks that edges are found at pulse boundaries but not at a small spike, and that a lone edge
 * yields no analysis. Record and Pulse also build the records for the report tests.
 */
using System.Globalization;
using System.Linq;
using System.Xml;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class OscilloscopeAnalysisTests
    {
        internal static string Record(double sampleInterval, params double[] samples)
        {
            // Samples are written with the invariant culture, so decimal points stay dots on any
            // locale; Amplitude is fixed at 4.
            return string.Format(CultureInfo.InvariantCulture, "<OscilloscopeData SampleInterval=\"{0}\" Amplitude=\"4\"><Samples>{1}</Samples></OscilloscopeData>",
                sampleInterval, string.Join(" ", samples.Select(s => s.ToString(CultureInfo.InvariantCulture))));
        }

        // low, one high pulse, low again; every sample 0.01 ms
        internal static double[] Pulse(int low, int high, int lowAfter)
        {
            // Levels are -0.5 and 0.5 around 0; for example, Pulse(10, 10, 10) is 30 samples with
            // the high part at indexes 10 to 19.
            return Enumerable.Repeat(-0.5, low).Concat(Enumerable.Repeat(0.5, high)).Concat(Enumerable.Repeat(-0.5, lowAfter)).ToArray();
        }

        private static OscilloscopeImageCreator Creator(string record)
        {
            var document = new XmlDocument();
            document.LoadXml(record);
            var creator = new OscilloscopeImageCreator(OscilloscopeTheme.DefaultPrintingTheme(96, 96), null);
            creator.DataStore = new OscilloscopeDataStore(new OscilloscopeData(document));
            creator.AnalyzeData();
            return creator;
        }

        [Fact]
        public void Analysis_FindsThePulseEdges_NotTheNoiseOnALevel()
        {
            double[] samples = Pulse(10, 10, 10);
            // a spike on the low level just over the middle (0 V), within a tenth of the swing
            samples[4] = 0.08;
            var creator = Creator(Record(0.01, samples));

            var markers = creator.AnalysisData[AnalysisLayer.Markers].Elements;
            // At 0.01 ms a sample, edges at samples 10 and 20 lie at 0.1 and 0.2 ms; rounding
            // removes floating point error.
            Assert.Equal(new[] { 0.1, 0.2 }, markers.Select(m => System.Math.Round(m.Start, 6)));
            Assert.Equal("1", creator.AnalysisData[AnalysisLayer.Payload].Elements.Single().Text);
        }

        [Fact]
        public void Analysis_OfASingleEdge_FindsNoSignal()
        {
            Assert.Null(Creator(Record(0.01, -0.5, -0.5, 0.5, 0.5)).AnalysisData);
        }
    }
}
