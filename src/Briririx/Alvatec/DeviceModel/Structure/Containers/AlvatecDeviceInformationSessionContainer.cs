/*
 * Holds a session-level TAG string whose template comes from ParameterTemplates and whose regex
 * check is attached as a constraint.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

#pragma warning disable 1591
namespace Briririx.Alvatec.DeviceModel.Structure.Containers
{
#pragma warning restore 1591
    public class AlvatecDeviceInformationSessionContainer : DataObjectContainerBase
    {
        /// <summary>
        /// The regex allows letters, digits, parentheses, underscore, hyphen and dollar sign.
        /// </summary>
        [Constraint(typeof(StringRegexValidationMatchWhenSessionModifiedConstraint), Usage = EConstraintDependencyUsage.On)]
        [ConstantStringValidationRegex("[A-Za-z0-9()_\\-$]*", 1, 32)]
        [Like(typeof(ParameterTemplates), "AlvatecTag")]
        public StringDataObject TAG;
    }
}
