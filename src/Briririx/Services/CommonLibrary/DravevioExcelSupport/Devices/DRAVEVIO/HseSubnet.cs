/*
 * Represents a named item whose type name ends in "HSE Subnet" and which accepts only LD800HSE
 * items as children. ValidateAddItem throws for any other type before the base check runs.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO
{
    public class HseSubnet : NamedDravevioItem
    {
        public static readonly Regex ObjectTypeRegex = new Regex(@"^.+HSE Subnet$");


        public HseSubnet(String[] typeStructure, String path, AspectPropertyCollection properties)
            : base(typeStructure, path, properties)
        {
        }

        public HseSubnet(XmlNode serializedXmlData)
            : base(serializedXmlData)
        {
        }



        protected override void ValidateAddItem(DravevioItem newItem)
        {
            if (!(newItem is LD800HSE))
            {
                throw new InvalidOperationException(String.Format("'HseSubnet' objects may only have 'LD800HSE' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));
            }

            // The base class's own rules still run after the type test passes.
            base.ValidateAddItem(newItem);
        }
    }
}
