// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.View.Zoom): a viewer's zoom, a
// scale or a fit mode. The stand-in's text view has no page size, so a fit mode shows at scale 1.
namespace PerpetuumSoft.Reporting.View
{
    public struct Zoom
    {
        private readonly double scale;
        private readonly ZoomMode mode;

        public Zoom(double scale)
        {
            this.scale = scale;
            mode = ZoomMode.Scale;
        }

        public Zoom(ZoomMode mode)
        {
            scale = 1.0;
            this.mode = mode;
        }

        public double Scale
        {
            get { return mode == ZoomMode.Scale && scale > 0 ? scale : 1.0; }
        }

        public ZoomMode Mode
        {
            get { return mode; }
        }
    }
}
