/*
 * Holds history reader results as read-only text values keyed by a tag: the abstract base keeps
 * the tag, and the derived element adds actual, minimum, maximum and unit strings. Either class
 * can be built from given strings or from a DataRow whose columns are read by name.
 */
using System;

namespace Briririx.Services.History.Reader
{
  #region HRDataElement

  public abstract class HRDataElement
  {
    private readonly string _tag;

    public string Tag
    {
      get { return _tag; }
    }

    protected HRDataElement(string tag)
    {
      _tag = tag;
    }

    protected HRDataElement(System.Data.DataRow dataRow)
    {
      // The row must have a "Tag" column; a DBNull cell turns into an empty string through
      // ToString.
      _tag = dataRow["Tag"].ToString();
    }
  }

  #endregion HRDataElement

  #region HRComplexDataElement

  public class HRComplexDataElement : HRDataElement
  {
    private readonly string _act;
    private readonly string _min;
    private readonly string _max;
    private readonly string _unit;

    #region public properties

    public string Act
    {
      get { return _act; }
    }

    public string Min
    {
      get { return _min; }
    }

    public string Max
    {
      get { return _max; }
    }

    public string Unit
    {
      get { return _unit; }
    }

    #endregion public properties

    #region constructors

    /// <summary>
    /// Uses one fill value for all four fields, so defStr "-" gives Act, Min, Max and Unit all "-".
    /// </summary>
    public HRComplexDataElement(string tag, string defStr)
      : base(tag)
    {
      _act = defStr;
      _min = defStr;
      _max = defStr;
      _unit = defStr;
    }

    public HRComplexDataElement(string tag)
      : base(tag)
    {
      _act = String.Empty;
      _min = String.Empty;
      _max = String.Empty;
      _unit = String.Empty;
    }

    public HRComplexDataElement(System.Data.DataRow dataRow)
      : base(dataRow)
    {
      // Besides "Tag", the row must also have "Act", "Min", "Max" and "Unit" columns.
      _act = dataRow["Act"].ToString();
      _min = dataRow["Min"].ToString();
      _max = dataRow["Max"].ToString();
      _unit = dataRow["Unit"].ToString();
    }

    #endregion constructors

  }
  #endregion HRComplexDataElement
}
