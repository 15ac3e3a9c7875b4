namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    using System;
    using System.ComponentModel;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    
    
    /// <summary>
    /// This attribute can be attached to a type or a field (property).
    /// The related data object of the type or field will get the specified rule.
    /// This attribute depends an the <see cref="ApplicableAndDeviceAccessIfArgumentsAreApplicableDependency"/> 
    /// to determine wether the data objects are applicable and device access to a data object is enabled or not.
    /// 
    /// </summary>
    [AttributeUsage(AttributeTargets.Class
                                | AttributeTargets.Field
                                , AllowMultiple = false)]
    public sealed class ApplicableAndDeviceAccessIfArgumentsAreApplicableAttribute : DependencyAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApplicableAndDeviceAccessIfArgumentsAreApplicableAttribute"/> class.
        /// </summary>
        /// <param name="argumentDataObjects">Paths to argument data objects.</param>
        public ApplicableAndDeviceAccessIfArgumentsAreApplicableAttribute(params string[] argumentDataObjects)
            : base(typeof(ApplicableAndDeviceAccessIfArgumentsAreApplicableDependency), argumentDataObjects)
        {
        }
    }
#pragma warning restore 1591
} //Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
