/*
 * Represents the request to close a connection. It has no fields of its own, so the only custom
 * hash entry it contributes is its own type.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;

namespace BrinoLin.Services.Application.Communication.CommunicationManagementService
{
    /// <summary>
    /// Defines parameters to close a communications.
    /// </summary>
    [Serializable]
    public class CloseRequestParameters : ConnectionParametersBase
    {
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The Type object is the same for every instance, so all close requests add an
            // identical entry.
            customHashFields.Add(typeof (CloseRequestParameters));
        }
    }

}//CoDIA.Services.Application.Communication.CommunicationManagementService
