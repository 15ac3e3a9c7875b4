using System;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>Marks a control as one whose use the application's licence covers (or not).</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class ApplicationControlLicensedAttribute : Attribute
    {
        public ApplicationControlLicensedAttribute(bool licensed)
        {
            Licensed = licensed;
        }

        public bool Licensed { get; private set; }
    }
}
