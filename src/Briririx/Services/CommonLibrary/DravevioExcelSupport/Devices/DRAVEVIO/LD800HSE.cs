/*
 * Represents a named device item that holds at most four H1Link children, each with an ordinal
 * link ID from 0 to 3. ValidateAddItem accepts only H1Link items and refuses the item that would
 * be a fifth child. SortLinks reorders the child list by ID, and the lookup methods search the
 * list by ID or by name, returning null when nothing matches.
 */
using System;
using System.Xml;
using System.Text.RegularExpressions;

namespace Briririx.Services.CommonLibrary.DravevioExcelSupport.Devices.DRAVEVIO
{
    public class LD800HSE : NamedDravevioItem
    {
        public static readonly Regex ObjectTypeRegex = new Regex(@"^.+\.DRAVEVIO LD800HSE$");

        public const int LinkCount = 4;
        public const int MinLinkID = 0;
        public const int MaxLinkID = 3;
        public const string ObjectType = "DRAVEVIO LD800HSE";
        private static readonly String[] DefaultTypeStructure = new String[] { "Object Types", "FFLibraries", "FF HSE Device Library", "DRAVEVIO", "DRAVEVIO LD800HSE" };


        /// <summary>
        /// A null typeStructure is replaced by the default path that ends in "DRAVEVIO LD800HSE";
        /// any other array is passed on as it is.
        /// </summary>
        public LD800HSE(String[] typeStructure, String path, AspectPropertyCollection properties)
            : base((typeStructure != null ? typeStructure : DefaultTypeStructure), path, properties)
        {
        }

        public LD800HSE(XmlNode serializedXmlData)
            : base(serializedXmlData)
        {
        }



        /// <summary>
        /// Works backwards from ID 3 to ID 0 and moves the first link with each ID to the front, so
        /// the result starts with IDs 0, 1, 2, 3 and other children follow in their old order. For
        /// example, [2, 0, 3] becomes [3, 2, 0], then [2, 3, 0], then [0, 2, 3]. Only the first
        /// link with a given ID is moved.
        /// </summary>
        public void SortLinks()
        {
            for (int iID = 3; iID >= 0; iID--)
            {
                for (int iIndex = 0; iIndex < Items.Count; iIndex++)
                {
                    if (Items[iIndex] is H1Link && (Items[iIndex] as H1Link).OrdinalLinkId == iID)
                    {
                        DravevioItem linkTemp = Items[iIndex];
                        Items.RemoveAt(iIndex);
                        Items.Insert(0, linkTemp);
                        break;
                    }
                }
            }
        }

        public H1Link GetLinkByOrdinalLinkID(int linkID)
        {
            // An ID outside the range 0 to 3 returns null without searching.
            if (linkID >= MinLinkID && linkID <= MaxLinkID)
            {
                for (int iIndex = 0; iIndex < Items.Count; iIndex++)
                {
                    if (Items[iIndex] is H1Link && (Items[iIndex] as H1Link).OrdinalLinkId == linkID)
                    {
                        return Items[iIndex] as H1Link;
                    }
                }
            }

            return null;
        }

        public H1Link GetLinkByName(string linkName)
        {
            for (int iIndex = 0; iIndex < Items.Count; iIndex++)
            {
                if (Items[iIndex] is H1Link && (Items[iIndex] as H1Link).Name == linkName)
                {
                    return Items[iIndex] as H1Link;
                }
            }

            return null;
        }

        public bool OrdinalLinkIdsPresent()
        {
            for (int iIndex = 0; iIndex < Items.Count; iIndex++)
            {
                // A negative OrdinalLinkId counts as not set, so the method is true only if some
                // H1Link child has an ID of zero or more.
                if (Items[iIndex] is H1Link && (Items[iIndex] as H1Link).OrdinalLinkId >= 0)
                {
                    return true;
                }
            }

            return false;
        }


        protected override void ValidateAddItem(DravevioItem newItem)
        {
            if (!(newItem is H1Link))
            {
                throw new InvalidOperationException(String.Format("'LD800HSE' objects may only have 'H1Link' objects as childs! It was tried to add '{0}'.", newItem.GetType().ToString()));
            }
            else if (Items.Count >= LinkCount)
            {
                throw new InvalidOperationException(String.Format("'LD800HSE' objects only support up to {0} 'H1Link' objects as childs!", LinkCount));
            }

            base.ValidateAddItem(newItem);
        }
    }
}
