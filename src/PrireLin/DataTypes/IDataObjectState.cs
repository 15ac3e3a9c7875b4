using System;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
    /// <summary>
    /// This structure summarizes interesting state information given by the CONL.
    /// </summary>
    public interface IDataObjectState : IBasicDataObjectState
    {
        /// <summary>
        /// Gets a flag signaling, if the data object is insecure. 
        /// Can be set by a container manually, if this seems necessary.
        /// </summary>
        /// <value><c>true</c> if the state of the data object is insecure; otherwise, <c>false</c>.</value>
        bool IsInsecure { get; }

        /// <summary>
        /// Gets a flag signaling, if the current data object is in a valid Modified state, so I s conform to
        /// the date in device or dataset. If so, it would (should) overwrite the counterpart in device or dataset,
        /// when executing an Apply-operation.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if modified; otherwise, <c>false</c>.
        /// </value>
        bool IsSessionModified { get; }

        /// <summary>
        /// Gets a flag signaling, if all constraints are satisfied, or if some of the constraints is violated.
        /// </summary>
        /// <remarks>
        /// It means: is the the Data Object consistent according to its constraints, or invalid.
        /// </remarks>
        /// <value><c>true</c> if all constraints are satisfied; otherwise, <c>false</c>.</value>
        bool AreConstraintsSatisfied { get; }
    }
}
