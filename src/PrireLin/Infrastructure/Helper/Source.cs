using System.Reflection;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Represents an source definitions for the <see cref="EmbeddedResourceXmlResolverImpl"/> class.
    /// </summary>
    /// <PostCondition>
    /// The PostCondition <c>result.BaseNamespace == baseNamespace</c> must be valid.
    /// </PostCondition>
    /// <PostCondition>
    /// The PostCondition <c>result.Assy == assy</c> must be valid.
    /// </PostCondition>
    internal class Source
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Source"/> class.
        /// </summary>
        /// <param name="assy">The assy.</param>
        /// <param name="baseNamespace">The base namespace.</param>
        public Source (Assembly assy, string baseNamespace)
        {
            // Both values are required because the resolver combines them into a resource name on
            // every lookup.
            DbC.RequireParameterNotNull(this, assy);
            DbC.RequireParameterNotNull(this, baseNamespace);
            
            this._assy = assy;
            // The namespace is stored as given; the caller supplies the trailing dot.
            this._baseNamespace = baseNamespace;
        }

        private readonly string _baseNamespace;

        /// <summary>
        /// Gets the base namespace.
        /// </summary>
        /// <value>The base namespace.</value>
        public string BaseNamespace
        {
            get
            {
                return this._baseNamespace;
            }
        }

        private readonly Assembly _assy;

        /// <summary>
        /// Gets the assy.
        /// </summary>
        /// <value>The assy.</value>
        public Assembly Assy
        {
            get
            {
                return this._assy;
            }
        }
    }
}
