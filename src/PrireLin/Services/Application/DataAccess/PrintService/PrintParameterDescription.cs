using System;
using BrinoLin.BasicDataTypes;
using System.Collections;

namespace PrireLin.Services.Application.DataAccess.PrintService
{
    [Serializable]
    public class PrintParameterDescription : CustomHashDataServiceParameterBase
    {
        public readonly string Label;
        /// <summary>
        /// The unit for the parameter.
        /// </summary>
        public readonly string Unit;
        /// <summary>
        /// help text.
        /// </summary>
        public readonly string Help;

        /// <summary>
        /// The range min for the function parameter.
        /// </summary>
        public readonly CoDIAValue RangeMin;

        /// <summary>
        /// The range max for the function parameter.
        /// </summary>
        public readonly CoDIAValue RangeMax;

        /// <summary>
        /// The initial value of the function parameter.
        /// </summary>
        public readonly CoDIAValue Value;

        /// <summary>
        /// No check is made that RangeMin is at most RangeMax or that Value lies between them.
        /// </summary>
        public PrintParameterDescription(string label, string unit, string help, CoDIAValue rangeMin, CoDIAValue rangeMax, CoDIAValue value)
        {
            Label = label;
            Unit = unit;
            Help = help;
            RangeMin = rangeMin;
            RangeMax = rangeMax;
            Value = value;
        }

		#region		Methods for handling newly created CoDIAVariable instances

		/// <summary>
		/// Method to add object data to the array-list whose fields 
		/// will be used in the comparison process.
		/// 
		/// NOTE: this method must be overridden by inheriting classes
		/// to include anything relevant. 
		/// 
		/// NOTE: all value types (integer, floating pt etc.) are automatically 
		/// compared as are those objects containing only such. However, all
		/// other object-types must be added using this method.
		/// </summary>
		/// <param name="customHashFields"></param>
		protected override void OnGetHashData(ArrayList customHashFields) 
		{
            // All six fields are reference types, so each must be listed here to be part of
            // comparison.
            customHashFields.Add(Label);
            customHashFields.Add(Unit);
            customHashFields.Add(Help);
            customHashFields.Add(RangeMin);
            customHashFields.Add(RangeMax);
            customHashFields.Add(Value);
		}

		#endregion Methods for handling newly created CoDIAVariable instances
    }
}
