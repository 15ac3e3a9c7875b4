/*
 * Derived service parameter types must supply their own Equals and GetHashCode; the base versions
 * call DbC.Fail and, if that returns, give object's reference-based result.
 */
using System;

using BrinoLin.Infrastructure.DesignByContract;

namespace BrinoLin.BasicDataTypes
{
	/// <summary>
	/// Base class for service parameters.
	/// </summary>
	[Serializable]
	public abstract class ServiceParameterBase
	{
        public override bool Equals(object obj)
        {
            DbC.Fail(this, "ServiceParameters must override Equals!");
            return base.Equals (obj);
        }

        public override int GetHashCode()
        {
            DbC.Fail(this, "ServiceParameters must override GetHashCode!");
            return base.GetHashCode ();
        }
	}
}
