// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Rendering.IRenderSite):
// what a report slot tells about its rendering (progress, errors, the finished document).
using System;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Rendering
{
    public interface IRenderSite
    {
        event EventHandler CancelRender;

        void DocumentCompleted(Document document);

        void HandleException(Exception e);

        /// <summary>True: the site handled the error and rendering goes on; false: it is thrown.</summary>
        bool HandleRenderingException(Exception e);

        void NotifyCancelRendering();

        void ProgressStart();

        void ProgressEnd();

        void ShowError(Exception e);

        void ShowProgress(string state, string subState);
    }
}
