using System;
using System.Collections;
using BrinoLin.BasicDataTypes;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;
using PrireLin.DataTypes;
using Briririx.DataTypes;
using static Briririx.Services.Implementation.Communication.DeviceModelCommunicationService.AlvatecCommunicationContext;

namespace Briririx.Alvatec.DeviceModel.OnlineHelperFunctions
{
    #region GetTopology

    /// <summary>
    /// Result of the GetTopology function.
    /// </summary>
    [Serializable()]
    public class GetTopologyResult : FunctionResult
    {
        /// <summary>
        /// ALVATEC configuration.
        /// </summary>
        public readonly AlvatecConfigValue Config;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="config"></param>
        public GetTopologyResult(AlvatecConfigValue config)
        {
            // The reference is stored as given; the field is readonly, so it cannot be reassigned
            // after construction.
            this.Config = config;
        }
         
        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The configuration is the only field that takes part in the hash, so two results
            // carrying equal configurations hash alike.
            customHashFields.Add(this.Config);
        }
    }
    #endregion

    #region SetTopology
    /// <summary>
    /// Parameters for SetTopology function.
    /// </summary>
    [Serializable()]
    public class SetTopologyParameters : FunctionParameters
    {
        /// <summary>
        /// ALVATEC configuration.
        /// </summary>
        public readonly AlvatecConfigValue AlvatecConfig;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="alvatecConfig">ALVATEC configuration.</param>
        public SetTopologyParameters(AlvatecConfigValue alvatecConfig)
        {
            // The configuration is stored as given and is the only field in the hash.
            this.AlvatecConfig = alvatecConfig;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.AlvatecConfig);
        }
    }
    #endregion

    #region ScanPortAndNeigh

    /// <summary>
    /// Result of ScanPortAndNeigh function.
    /// </summary>
    [Serializable()]
    public class ScanPortResult : FunctionResult
    {
        /// <summary>
        /// Scan port result.
        /// </summary>
        public readonly AlleLix.ALVATECConfig Result;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">Scan port result.</param>
        public ScanPortResult(AlleLix.ALVATECConfig result)
        {
            // The scan result is the only field that goes into the hash.
            this.Result = result;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Result);
        }

    }

    /// <summary>
    /// Parameters for ScanPortAndNeigh function.
    /// </summary>
    [Serializable()]
    public class ScanPortParameters : FunctionParameters
    {
        /// <summary>
        /// Scan port settings.
        /// </summary>
        public readonly ScanPortSettings[] Settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings"></param>
        public ScanPortParameters(ScanPortSettings[] settings)
        {
            // The array reference is stored as given; the readonly field stops reassignment of the
            // field but not changes to the array's elements.
            this.Settings = settings;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The whole array is added as one hash field, not element by element.
            customHashFields.Add(this.Settings);
        }

    }
    #endregion

    #region GetMaxRequestTimeout

    /// <summary>
    /// Parameters for GetMaxRequestTimeout function
    /// </summary>
    [Serializable()]
    public class GetMaxRequestTimeoutParameters : FunctionParameters
    {
        /// <summary>
        /// Settings.
        /// </summary>
        public readonly MaxRequestTimeoutSettings Settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings">Settings.</param>
        public GetMaxRequestTimeoutParameters(MaxRequestTimeoutSettings settings)
        {
            // The settings object is the only field that goes into the hash.
            this.Settings = settings;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Settings);
        }

    }

    /// <summary>
    /// Result for GetMaxRequestTimeout function.
    /// </summary>
    [Serializable()]
    public class GetMaxRequestTimeoutResult : FunctionResult
    {
        /// <summary>
        /// The maximum request timeout.
        /// </summary>
        public readonly uint[] MaxRequestTimeouts;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maxRequestTimeouts"></param>
        public GetMaxRequestTimeoutResult(uint[] maxRequestTimeouts)
        {
            // The array is stored as given; it may contain several timeouts, as the plural field
            // name shows.
            this.MaxRequestTimeouts = maxRequestTimeouts;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            // The whole array is added as one hash field.
            customHashFields.Add(this.MaxRequestTimeouts);
        }

    }
    

    #endregion

    #region FindNeighbours

    /// <summary>
    /// Parameters for FindNeighbours function.
    /// </summary>
    [Serializable()]
    public class FindNeighboursParameters : FunctionParameters
    {
        /// <summary>
        /// Settings.
        /// </summary>
        public readonly FindNeighboursSettings Settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings">Settings.</param>
        public FindNeighboursParameters(FindNeighboursSettings settings)
        {
            // The settings object is the only field that goes into the hash.
            this.Settings = settings;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Settings);
        }
    }

    /// <summary>
    /// Result of FindNeighbours function.
    /// </summary>
    [Serializable()]
    public class FindNeighboursResult : FunctionResult
    {
        /// <summary>
        /// FindNeighbours result.
        /// </summary>
        public readonly AlleLix.FindNeighboursStatus Result;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="result">FindNeighbours result.</param>
        public FindNeighboursResult(AlleLix.FindNeighboursStatus result)
        {
            // The neighbour status is the only field that goes into the hash.
            this.Result = result;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Result);
        }
    }
    #endregion

    #region LocateDiagGateways

    /// <summary>
    /// Parameters for LocateDiagGateways function.
    /// </summary>
    [Serializable()]
    public class LocateDiagGatewaysParameters : FunctionParameters
    {
        /// <summary>
        /// Settings.
        /// </summary>
        public readonly LocateDiagGatewaysSettings Settings;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settings"></param>
        public LocateDiagGatewaysParameters(LocateDiagGatewaysSettings settings)
        {
            // The settings object is the only field that goes into the hash.
            this.Settings = settings;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Settings);
        }
    }

    /// <summary>
    /// Result of LocateDiagGateways function.
    /// </summary>
    [Serializable()]
    public class LocateDiagGatewaysResult : FunctionResult
    {
        /// <summary>
        /// LocateDiagGateways result.
        /// </summary>
        public readonly uint[] Results;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="results">LocateDiagGateways result.</param>
        public LocateDiagGatewaysResult(uint[] results)
        {
            // The results array is stored as given, and the whole array is the hash field.
            this.Results = results;
        }

        /// <summary>
        /// Returns the custom hash data.
        /// </summary>
        /// <param name="customHashFields"></param>
        protected override void OnGetHashData(ArrayList customHashFields)
        {
            customHashFields.Add(this.Results);
        }
    }
    #endregion


}
