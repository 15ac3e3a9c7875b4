// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Export.ExtraParameters): further
// settings of an export filter (the stand-in's filters use none).
namespace PerpetuumSoft.Reporting.Export
{
    public class ExtraParameters
    {
    }
}
