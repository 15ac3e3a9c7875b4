// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.ReportingExceptionBuilder): the
// library's errors for a viewer without a report.
using System;

namespace PerpetuumSoft.Reporting
{
    public static class ReportingExceptionBuilder
    {
        public static Exception SourceIsNotDefined()
        {
            return new InvalidOperationException("The report source is not defined.");
        }

        public static Exception DocumentIsEmpty()
        {
            return new InvalidOperationException("The report document is empty.");
        }
    }
}
