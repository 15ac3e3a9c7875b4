/*
 * Reference-type value containers built on GenericValueBase<T>, which holds one non-null cloneable
 * object, exposes it boxed, adds it to the hash data and offers a copy made through Clone.
 * CultureInfoValue persists a culture by its name. GenericValue<T> and PersistentGenericValue<T>
 * wrap any cloneable type that has a parameterless constructor, and the latter hands XML
 * persistence to the wrapped object itself. Each concrete Clone wraps a clone of the content in a
 * new container instead of sharing the stored object.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes
{
  [Serializable]
  public abstract class GenericValueBase<T> :
    CoDIAValue
    where T : class, ICloneable
  {
    private readonly T _value;


    protected GenericValueBase(T value)
    {
      // Rejects null, so for instances built through this constructor Value and BoxedValue never
      // return null.
      DbC.RequireParameterNotNull(this, value);

      _value = value;
    }

    public T Value
    {
      get { return _value; }
    }

    override public Object BoxedValue
    {
      get { return _value; }
    }


    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      customHashFields.Add(_value);
    }

    /// <summary>
    /// How deep the copy goes is decided by T's Clone.
    /// </summary>
    protected T CloneInternal()
    {
      T value = _value;
      return (T) value.Clone();
    }
  }


  [Serializable]
  public class CultureInfoValue : GenericValueBase<CultureInfo>, IPersistenceSerializer
  {
    private static readonly CultureInfo DefaultValue = CultureInfo.InvariantCulture;

    public static readonly CultureInfoValue DefaultInstance = new CultureInfoValue(DefaultValue);

    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public CultureInfoValue()
      : base(DefaultValue)
    {
    }

    public CultureInfoValue(CultureInfo value)
      : base(value)
    {
    }

    /// <summary>
    /// new CultureInfo(lcid) throws ArgumentOutOfRangeException for a negative identifier and
    /// CultureNotFoundException for an unknown one.
    /// </summary>
    public CultureInfoValue(int lcid)
      : base(new CultureInfo(lcid))
    {
    }

    public CultureInfoValue(string name)
      : base(new CultureInfo(name))
    {
    }

    public int LCID
    {
      get { return Value.LCID; }
    }

    public void Serialize(XmlElement e)
    {
      // Stores only the culture name, such as "de-DE", which Deserialize turns back into a culture
      // through new CultureInfo; a name unknown on the reading machine throws
      // CultureNotFoundException.
      e.InnerText = Value.Name;
    }

    public object Deserialize(XmlElement e)
    {
      return new CultureInfoValue(e.InnerText);
    }

    public override object Clone()
    {
      return new CultureInfoValue(CloneInternal());
    }
  }


  [Serializable]
  public sealed class GenericValue<T> :
    GenericValueBase<T>
    where T : class, ICloneable, new()
  {
    /// <summary>
    /// A static field exists once per closed generic type, so each T gets one default object;
    /// DefaultInstance wraps that same object, not a copy.
    /// </summary>
    public static T DefaultValue = Activator.CreateInstance<T>();

    public static readonly GenericValue<T> DefaultInstance = new GenericValue<T>(DefaultValue);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    public GenericValue()
      : base(DefaultValue)
    {
    }

    public GenericValue(T value)
      : base(value)
    {
    }

    public override object Clone()
    {
      return new GenericValue<T>(CloneInternal());
    }
  }

  [Serializable]
  public sealed class PersistentGenericValue<T> :
    GenericValueBase<T>,
    IPersistenceSerializer
    where T : class, ICloneable, IPersistenceSerializer, new()
  {
    /// <summary>
    /// Besides serving as the default, this object receives the T.Deserialize call made by
    /// Deserialize below.
    /// </summary>
    public static T DefaultValue = Activator.CreateInstance<T>();

    public static readonly PersistentGenericValue<T> DefaultInstance = new PersistentGenericValue<T>(DefaultValue);

    [Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public PersistentGenericValue()
      : base(DefaultValue)
    {
    }

    public PersistentGenericValue(T value)
      : base(value)
    {
    }

    public void Serialize(XmlElement e)
    {
      T value = Value;
      // Writes straight into e with no wrapper element, so T alone decides the XML layout.
      value.Serialize(e);
    }

    public object Deserialize(XmlElement e)
    {
      // If T.Deserialize returns something other than a T, the as-cast gives null, and the base
      // constructor's not-null requirement rejects it.
      T element = DefaultValue.Deserialize(e) as T;
      return new PersistentGenericValue<T>(element);
    }

    public override object Clone()
    {
      return new PersistentGenericValue<T>(CloneInternal());
    }
  }
}
