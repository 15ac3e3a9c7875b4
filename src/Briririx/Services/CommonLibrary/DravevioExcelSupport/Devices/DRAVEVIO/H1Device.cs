/*
 * Represents a named device item that holds no children and stores its bus address as text in the
 * BusAddress property under the FF Management aspect. Reading Address parses that text as an
 * integer and returns -1 when the value is empty or cannot be parsed. Writing Address rejects
 * negative numbers, then stores the decimal text together with the aspect name and column title.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO
{
    public class H1Device : NamedDravevioItem
    {
        public const string FFManagementAspectColumnTitle = "FF Management/FF Management.AspectName";
        public const string FFManagementAspectColumnValue = "FF Management";
        public const string AddressPropertyColumnTitle = "BusAddress";
        public static readonly Regex ObjectTypeRegex = new Regex(@"^.+\.FF H1 Device Library\..+$");


        public H1Device(String[] typeStructure, String path, AspectPropertyCollection properties)
            : base(typeStructure, path, properties)
        {
        }

        public H1Device(XmlNode serializedXmlData)
            : base(serializedXmlData)
        {
        }



        public override bool IsContainerItem
        {
            get
            {
                return false;
            }
        }

        public int Address
        {
            get
            {
                string addressString = GetPropertyValue(AddressPropertyColumnTitle, FFManagementAspectColumnValue);

                if (!String.IsNullOrEmpty(addressString))
                {
                    try
                    {
                        // NumberStyles.Integer allows whitespace around the number and a leading
                        // sign, so " 12 " gives 12 and "-5" is returned as -5. Any failure, such
                        // as "12a" or an overflow, is swallowed and the getter returns -1.
                        return int.Parse(addressString, NumberStyles.Integer);
                    }
                    catch
                    {
                    }
                }

                return -1;
            }

            set
            {
                if (value < 0)
                {
                    throw new ArgumentException("Address has to be >= 0!", "Address");
                }

                SetPropertyValue(AddressPropertyColumnTitle, value.ToString(), FFManagementAspectColumnValue, FFManagementAspectColumnTitle);
            }
        }
    }
}
