/*
 * Wraps a Boolean as a value that is stored as the text of an XML element and read back from it.
 * Serialize writes one of two fixed words. Deserialize is called on any instance, such as
 * DefaultInstance, and returns a new BooleanValue without changing the receiver.
 */
using System;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using System.ComponentModel;

namespace BrinoLin.BasicDataTypes
{
	[Serializable]
	public class BooleanValue : GenericNumericTypeBase<System.Boolean>
	{
        /// <summary>
        /// Storage uses exactly these lowercase words; Deserialize accepts no other spelling or
        /// case.
        /// </summary>
        private const string TrueString = "true";
        private const string FalseString = "false";

        /// <summary>
        /// Callers get only a warning for using this constructor, and DefaultInstance itself is
        /// built with it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!")]
        public BooleanValue()
        {
        }

        public static readonly BooleanValue DefaultInstance = new BooleanValue();

        public BooleanValue(Boolean initial) : base(initial)
        {
        }
		#region IPersistenceSerializer Members

        /// <summary>
        /// Setting InnerText replaces whatever the element held before.
        /// </summary>
        public override void Serialize(XmlElement e)
        {
            if(Value)
            {
                e.InnerText = TrueString;
            }
            else
            {
                e.InnerText = FalseString;
            }
        }

        public override object Deserialize(XmlElement e)
        {
            // The comparison is exact, so "True" or " true" reaches the failure path.
            if(e.InnerText == TrueString)
            {
                return new BooleanValue(true);
            }
            else if (e.InnerText == FalseString)
            {
                return new BooleanValue(false);
            }
            
            // Any other text fails the contract; null is returned if the failure does not throw.
            DbC.Fail(this, "Cannot deserialize entry: "+e.InnerText);
            return null;
        }
		#endregion
	}
}
