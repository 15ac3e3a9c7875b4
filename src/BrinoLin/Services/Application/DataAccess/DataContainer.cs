namespace BrinoLin.Services.Application.DataAccess
{
	using System;
	using System.Text;
	using System.Collections;

	using BrinoLin.Services.Application;
	using BrinoLin.BasicDataTypes;

	/// <summary>
	/// Contains the data of a single variable from the OPC server.
	/// </summary>
	[Serializable()]
	public abstract class DataContainer : CustomHashDataServiceParameterBase
	{
	  #region Fields ...

    /// <summary>
    /// Represents the Value of a DataContainer.
    /// </summary>
    public readonly CoDIAValue Value;

    /// <summary>
    /// Represents the ClientReference of a DataContainer.
    /// </summary>
    public readonly int ClientReference;

    /// <summary>
    /// Represents the Flags of a DataContainer.
    /// </summary>
    public readonly IBasicDataObjectFlagsValue Flags;

    /// <summary>
    /// Represents the Name of a DataContainer.
    /// </summary>
    public readonly string Name;
	  #endregion Fields ...

	  #region Constructors ...

    /// <summary>
    /// Constructor of DataContainer.
    /// </summary>
    /// <param name="flags">The flags of a value.</param>
    /// <param name="clientReference">The ClientReference of a value.</param>
    /// <param name="value">The value.</param>
    /// <param name="name">The name of a value.</param>
    protected DataContainer(IBasicDataObjectFlagsValue flags, int clientReference,
      CoDIAValue value, string name)
		{
      // Name is stored but takes no part in the hash data and is not printed by ToString.
      Name = name;
      Flags = flags;
      ClientReference = clientReference;

      // The container keeps a clone of the value, so later changes to the caller's object do not
      // show up here. A null value stays null.
      if (value != null)
      {
        Value = (CoDIAValue)value.Clone();
      }
      else
      {
        Value = null;
      }
		}
	  #endregion Constructors ...

	  #region Functions ...
	  #region Public ...

    /// <summary>
    /// Name is left out of this text, so two containers that differ only in name print the same.
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("ClientReference: ");
      sb.Append(ClientReference);
      sb.Append(", Value: ");
      sb.Append(Value);
      sb.Append(", Flags: ");
      sb.Append(Flags);
      return sb.ToString();
    }
	  #endregion Public ...

	  #region Protected ...

    /// <summary>
    /// Called when the hash data has to be calculated.
    /// </summary>
    /// <param name="customHashFields">The list the hash relevant fields are added to.</param>
    protected override void OnGetHashData(ArrayList customHashFields)
    {
      // The hash covers value, flags and client reference in this order. Name is not part of it.
      customHashFields.Add(Value);
      customHashFields.Add(Flags);
      customHashFields.Add(ClientReference);
    }
	  #endregion Protected ...
	  #endregion Functions ...







	}
}
