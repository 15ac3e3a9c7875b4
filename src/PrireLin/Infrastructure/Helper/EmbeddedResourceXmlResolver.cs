using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Reflection;
using System.Xml;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.Logging;

namespace PrireLin.Infrastructure.Helper
{
    /// <summary>
    /// Helper class to find an embedded resource in multiple assemblies.
    /// </summary>
    public class EmbeddedResourceXmlResolver : XmlSecureResolver
    {
        /// <summary>
        /// The wrapped resolver that actually looks up resources; kept so AddSource can reach it
        /// after the secure wrapper has been built.
        /// </summary>
        private readonly EmbeddedResourceXmlResolverImpl _impl;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedResourceXmlResolver"/> class.
        /// </summary>
        public EmbeddedResourceXmlResolver ()
            : this(new EmbeddedResourceXmlResolverImpl())
        {
        }

        /// <summary>
        /// The base wrapper receives the same instance that is stored here, so sources added later
        /// are seen by lookups through the wrapper.
        /// </summary>
        private EmbeddedResourceXmlResolver (EmbeddedResourceXmlResolverImpl impl) 
			: base(impl, string.Empty)
		{
            _impl = impl;
        }

        /// <summary>
        /// Add a new source to scan for embedded resources.
        /// </summary>
        /// <param name="assy"></param>
        /// <param name="baseNamespace"></param>
        public void AddSource (Assembly assy, string baseNamespace)
        {
            _impl.AddSource(assy, baseNamespace);
        }
    }

    /// <summary>
    /// Helper class to find an embedded resource in multiple assemblies.
    /// </summary>
    internal class EmbeddedResourceXmlResolverImpl : XmlResolver
    {
        /// <summary>
        /// Searched in insertion order; the first assembly that has a matching resource wins.
        /// </summary>
        private readonly ArrayList _sources;

        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedResourceXmlResolverImpl"/> class.
        /// </summary>
        public EmbeddedResourceXmlResolverImpl ()
		{
            this._sources = new ArrayList();
        }

        /// <summary>
        /// Add a new source to scan for embedded resources.
        /// </summary>
        /// <param name="assy"></param>
        /// <param name="baseNamespace"></param>
        public void AddSource (Assembly assy, string baseNamespace)
        {
            DbC.RequireParameterNotNull(this, assy);
            DbC.RequireParameterNotNull(this, baseNamespace);
            // A dot is appended so the base namespace joins the path as "Namespace.path".
            this._sources.Add(new Source(assy, baseNamespace + "."));
        }

        /// <summary>
        /// Maps a URI to an object that contains the actual resource.
        /// </summary>
        /// <param name="absoluteUri">The URI returned from <see cref="M:System.Xml.XmlResolver.ResolveUri(System.Uri,System.String)"/>.</param>
        /// <param name="role">The current version does not use this parameter when resolving URIs. This is provided for future extensibility purposes. </param>
        /// <param name="ofObjectToReturn">The type of object to return. The current version only returns <see cref="T:System.IO.Stream"/> objects.</param>
        /// <returns>
        /// A <see cref="T:System.IO.Stream"/> object or null if a type other than stream is specified.
        /// </returns>
        public override object GetEntity (Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            // LocalPath starts with a slash; dropping the first character turns "/Schema.xsd" into
            // "Schema.xsd" for the resource name.
            string localPath = absoluteUri.LocalPath.Remove(0, 1);

            foreach (Source source in this._sources)
            {
                Stream stream = ResourceManager.GetEmbeddedResourceFromAssembly(source.Assy, source.BaseNamespace + localPath);
                if (stream != null)
                    return stream;
            }

            // Null when no registered source contains the resource, including when no source has
            // been added.
            return null;
        }

        /// <summary>
        /// When overridden in a derived class, returns a <see cref="T:System.Uri"/> object representing the XML resource.
        /// </summary>
        /// <param name="baseUri">The base URI of the XML resource. This parameter is specified for internal use and users should generally pass null (Nothing in Visual Basic).</param>
        /// <param name="relativeUri">The URI of the XML resource.</param>
        /// <returns>
        /// A <see cref="T:System.Uri"/> representing the XML resource.
        /// </returns>
        /// <PreCondition>
        /// The PreCondition <c>relativeUri != null</c> must be valid.
        /// </PreCondition>
        /// <PostCondition>
        /// The PostCondition <c>true</c> must be valid.
        /// </PostCondition>
        public override Uri ResolveUri (Uri baseUri, string relativeUri)
        {
            DbC.RequireParameterNotNull(this, relativeUri);

            LogTrace.Method.Enter(this, "ResolveUri", baseUri, relativeUri);

            // Every relative reference is made absolute against a fixed placeholder base, so
            // GetEntity only uses the path part and the original base URI is ignored.
            return new Uri(new Uri("assembly://unknown"), relativeUri);
        }

        /// <summary>
        /// Sets credentials used to authenticate web requests.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Net.ICredentials"/> object.
        /// </returns>
        /// <PreCondition>
        /// The PreCondition <c>value != null</c> must be valid.
        /// </PreCondition>
        public override ICredentials Credentials
        {
            set
            {
                // Setting credentials is not supported; any assignment ends in a contract failure.
                DbC.Assert(this, value != null, "Value cannot be null", null);
                DbC.Fail(this, "not implemented", null);
            }
        }
    }
}
