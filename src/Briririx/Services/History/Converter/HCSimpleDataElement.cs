/*
 * Writes a simple history data element as text. Either its tag or its single value is written,
 * always followed by the separator, and the element counts as length one.
 */
using System.Text;

using Briririx.Services.History.Reader;
using Briririx.Services.History.Converter.BoardConditionedDataElements;

namespace Briririx.Services.History.Converter
{
  public class HCSimpleDataElement : HCCommonDataElement
  {
    #region Constructors

    public HCSimpleDataElement(string _name)
      : base(_name)
    {
    }

    public HCSimpleDataElement(string _name, string _tag)
      : base(_name, _tag)
    {
    }
    #endregion

    #region Wrapper
    public virtual string addTagToStream(string seperator)
    {
      StringBuilder sb = new StringBuilder();
      sb.Append(getTag());
      sb.Append(seperator);
      return sb.ToString();
    }

    public override string addValuesToStream(HCContext ctx, string seperator, HRDataElement element)
    {
      StringBuilder sb = new StringBuilder();
      // The element is read as an HRSimpleDataElement, and its Data is appended as text, so Data 5
      // with separator ";" yields "5;".
      HRSimpleDataElement simpleElement = element as HRSimpleDataElement;
      sb.Append(simpleElement.Data);
      sb.Append(seperator);
      return sb.ToString();
    }

    public override uint getLength()
    {
      return 1;
    }
    #endregion
  }
}
