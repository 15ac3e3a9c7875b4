using System;

namespace BrinoLin.Infrastructure.Localization
{
   /// <summary>
   /// Describes an assembly containing ResX files.  You must use this attribute to
   /// specify the namespaces in an assembly through which the UI Library will scan 
   /// and export collections of strings from ResX files.
   /// </summary>
   /// <example>
   /// <c>[assembly: EmbeddedResX("ALVATEC.DcomWizard")]
   /// </c>
   /// </example>
   [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
   public sealed class EmbeddedResXAttribute : Attribute, IComparable
   {
      /// <summary>
      /// Namespace with strings for translating and localizing.
      /// </summary>
      public readonly string ResourceNamespace;

      /// <summary>
      /// Constructor for the EmbeddedResX custom attribute.
      /// </summary>
      /// <param name="resourceNamespace">Namespace with strings for translating and localizing.</param>
      public EmbeddedResXAttribute(string resourceNamespace)
      {
         ResourceNamespace = resourceNamespace;
      }

      #region IComparable Members

      ///<summary>
      /// Compares the two EmbeddedResXAttributes
      ///</summary>
      ///<param name="obj">the EmbeddedResXAttribute to compare to</param>
      public int CompareTo(object obj)
      {
         // A non-attribute argument makes the cast throw. A null argument sorts this attribute
         // before it.
         EmbeddedResXAttribute comp = (EmbeddedResXAttribute) obj;
         if(comp == null)
         {
            return -1;
         }
         // Ordinal culture-sensitive string comparison of the namespaces.
         return String.Compare(ResourceNamespace, comp.ResourceNamespace);
      }
      #endregion
   }
}
