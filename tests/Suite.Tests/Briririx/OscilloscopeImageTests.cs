using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Xml;
using PrireLin.Components.GUI.NativeControls.Oscilloscope;
using Xunit;

namespace Suite.Tests.Briririx
{
    public class OscilloscopeImageTests
    {
        internal static string Record(double sampleInterval, params double[] samples)
        {
            return string.Format(CultureInfo.InvariantCulture, "<OscilloscopeData SampleInterval=\"{0}\" Amplitude=\"4\"><Samples>{1}</Samples></OscilloscopeData>",
                sampleInterval, string.Join(" ", samples.Select(s => s.ToString(CultureInfo.InvariantCulture))));
        }

        // low, one high pulse, low again; every sample 0.01 ms
        internal static double[] Pulse(int low, int high, int lowAfter, double noise = 0.0)
        {
            return Enumerable.Repeat(-0.5, low).Concat(Enumerable.Repeat(0.5, high)).Concat(Enumerable.Repeat(-0.5, lowAfter))
                .Select((s, i) => s + (i % 2 == 0 ? noise : -noise)).ToArray();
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
            var creator = Creator(Record(0.01, Pulse(10, 10, 10, noise: 0.08)));

            var markers = creator.AnalysisData[AnalysisLayer.Markers].Elements;
            Assert.Equal(new[] { 0.1, 0.2 }, markers.Select(m => System.Math.Round(m.Start, 6)));
            Assert.Equal("1", creator.AnalysisData[AnalysisLayer.Payload].Elements.Single().Text);
        }

        [Fact]
        public void Analysis_OfAFlatRecordOrOneEdge_FindsNoSignal()
        {
            Assert.Null(Creator(Record(0.01, 0.2, 0.2, 0.2, 0.2)).AnalysisData);
            Assert.Null(Creator(Record(0.01, -0.5, -0.5, 0.5, 0.5)).AnalysisData);
        }

        [Fact]
        public void Image_DrawsTheZoomedRangeAcrossTheWholeWidth()
        {
            var creator = Creator(Record(0.01, Pulse(10, 10, 10)));
            creator.AnalysisData.HideAll();
            creator.AnalysisData[AnalysisLayer.Markers].Visible = true;

            // 0.1 to 0.3 ms over 200 pixels: the edges at 0.1 and 0.2 ms fall on x = 0 and 100
            creator.ZoomManager.ZoomToRange(0.1, 0.3);
            using (Bitmap image = creator.CreateImage(new Size(200, 80), OscilloscopeElement.FULL))
            {
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(100, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), image.GetPixel(150, 5).ToArgb());
                // the signal: high (0.5 V of 4 V above the middle, y = 30) before the edge, low after
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(50, 30).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), image.GetPixel(150, 50).ToArgb());
            }
        }
    }
}
