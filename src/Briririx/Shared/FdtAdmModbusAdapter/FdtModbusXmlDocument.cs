/*
 * Loads FDT Modbus communication XML documents and validates them against schemas read from
 * embedded assembly resources. The constructor hands the document text, the Modbus schema URI, the
 * shared schema collection and the prefix map to FdtXmlDocument. ModbusSchemas builds that
 * collection on first use under a lock, and every later instance reuses it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;

using BrinoLin.Infrastructure.Localization;
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Services.Extensions.Fdt.Helper;
using PrireLin.Infrastructure.Helper;
using System.Reflection;


namespace Briririx.Shared.FdtAdmModbusAdapter
{
    public class FdtModbusXmlDocument : FdtXmlDocument
    {
        /// <summary>
        /// Process-wide cache that ModbusSchemas fills on its first call; it stays null until then.
        /// </summary>
        private static XmlSchemaCollection _schemas;

        public FdtModbusXmlDocument(string doc)
            : base(doc, "x-schema:FDTAdmModbusCommunicationSchema.xml", ModbusSchemas,
                        GetPrefixes())
        {
        }

        /// <summary>
        /// Builds a new map on each call that binds the "fdt" prefix to the same data-types schema
        /// URI that ModbusSchemas registers.
        /// </summary>
        private static IDictionary<string, string> GetPrefixes()
        {
            Dictionary<string, string> prefixes = new Dictionary<string, string>();
            prefixes.Add("fdt", "x-schema:FDTDataTypesSchema.xml");

            return prefixes;
        }

        public static XmlSchemaCollection ModbusSchemas
        {
            get
            {
                // The lock makes sure that concurrent first callers build the collection only once
                // and that none of them sees it half filled.
                lock (typeof(FdtModbusXmlDocument))
                {
                    if (_schemas == null)
                    {
                        Type type = typeof(FdtModbusXmlDocument);
                        // With this namespace, the Modbus schema resource name resolves to
                        // "Briririx.Shared.FdtAdmModbusAdapter.Resources.FDTAdmModbusCommunicationSchema.xml".
                        string url = type.Namespace + ".Resources";

                        // This resolver is given to the Modbus schema's Add call, so any external
                        // schema references in it are read from the FdtSchemas assembly's
                        // resources rather than from files.
                        EmbeddedResourceXmlResolver res = new EmbeddedResourceXmlResolver();
                        res.AddSource(Assembly.GetAssembly(typeof(FdtSchemas)), "PrireLin.Services.Extensions.Fdt.Resources");

                        _schemas = new XmlSchemaCollection();
                        // The data-types schema is added first, before the Modbus schema is
                        // compiled into the collection.
                        _schemas.Add("x-schema:FDTDataTypesSchema.xml",
                            new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(typeof(FdtSchemas), "PrireLin.Services.Extensions.Fdt.Resources.FDTDataTypesSchema.xml")));
                        _schemas.Add("x-schema:FDTAdmModbusCommunicationSchema.xml",
                            new XmlTextReader(ResourceManager.GetEmbeddedResourceFromAssembly(type, url + ".FDTAdmModbusCommunicationSchema.xml")),
                            res);
                    }
                }
                return _schemas;
            }
        }
    }
}
