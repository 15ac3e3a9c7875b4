/*
 * Extends a device parameter description with the value read or written and the outcome of that
 * access. The four-argument constructor defaults the result to CoDIAException.Success. ToString
 * shows the data on success and the error otherwise. OnGetHashData appends Result and then Data
 * after the base entries.
 */
using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
    /// <summary>
    /// A device parameter including its data, its request and result.
    /// </summary>
    [Serializable()]
    public class DeviceParameterValue : DeviceParameterDescription
    {
        public readonly CoDIAValue Data;
        /// <summary>
        /// Through the four-argument constructor, this holds CoDIAException.Success.
        /// </summary>
        public readonly CoDIAException Result;

        public DeviceParameterValue(string deviceParameterName, IDictionary context,
				int clientId, CoDIAValue data) : this(deviceParameterName, context, clientId, data,
                CoDIAException.Success)
        {
        }

        /// <summary>
        /// Name, context and client id go to DeviceParameterDescription. Data and Result are stored
        /// as passed.
        /// </summary>
        public DeviceParameterValue(string deviceParameterName, IDictionary context,
				int clientId, CoDIAValue data, CoDIAException result)
			: base(deviceParameterName, context, clientId)
        {
            Data = data;
            Result = result;
        }

        public override string ToString()
        {
            return base.ToString() + (Result.IsSuccess()
                                          ? " Data=" + Data
                                          : " Error: " + Result);
        }

		protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
		{
			// The base entries come first, so the order is always the description fields, then
			// Result, then Data.
			base.OnGetHashData (customHashFields);
			// A null member is skipped rather than added, so a value with no Data contributes one
			// entry fewer.
			if (Result != null)
			{
				customHashFields.Add (Result);
			}
			if (Data != null)
			{
				customHashFields.Add (Data);
			}
		}
    }

}//PrireLin.Services.Application.Communication.DeviceModelCommunicationService
