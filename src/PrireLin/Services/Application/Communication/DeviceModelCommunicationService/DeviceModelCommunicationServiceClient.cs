/*
 * Parameter objects for opening, closing and aborting a device model communication. Each is marked
 * serializable and carries an IDictionary context. ToString and OnGetHashData include the context,
 * and the open parameters also include MayFail.
 */
using System;
using System.Collections;
using BrinoLin.Services.Application.Communication.CommunicationManagementService;
using BrinoLin.Services.Infrastructure.Base;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

namespace PrireLin.Services.Application.Communication.DeviceModelCommunicationService
{
    [Serializable]
    public class DeviceModelCommunicationOpenRequestParameters : OpenRequestParameters
    {
        /// <summary>
        /// Both fields are readonly and set once in the constructor.
        /// </summary>
        public readonly IDictionary Context;
        public readonly bool        MayFail;
        
        /// <summary>
        /// MayFail defaults to false.
        /// </summary>
        public DeviceModelCommunicationOpenRequestParameters(IDictionary context) : this( context, false ) {}

        /// <summary>
        /// The base receives an empty string; context is stored as given, and null is allowed.
        /// </summary>
        public DeviceModelCommunicationOpenRequestParameters(IDictionary context, bool mayFail) : base( string.Empty )
        {
            this.Context = context;
            this.MayFail = mayFail;
        }

        public override string ToString()
        {
            // Context is concatenated through its own ToString; with a null context only MayFail
            // is shown.
            if( Context != null ) return "DeviceModelCommunicationOpenRequestParameters: " + Context + ", MayFail: " + MayFail;
            else return "DeviceModelCommunicationOpenRequestParameters: MayFail: " + MayFail;
        }

        /// <summary>
        /// Appends Context, then MayFail, with a null Context added as a null entry. Unlike the
        /// close and abort classes, it does not call the base method first.
        /// </summary>
        protected override void OnGetHashData( ArrayList customHashFields )
        {
            customHashFields.Add( Context );
            customHashFields.Add( MayFail );
        }
    }

    [Serializable]
    public class DeviceModelCommunicationCloseRequestParameters : CloseRequestParameters
    {
        public readonly IDictionary Context;
        
        public DeviceModelCommunicationCloseRequestParameters(IDictionary context) : base( )
        {
            this.Context = context;
        }

        public override string ToString()
        {
            // Without a context the base text is returned.
            if( Context != null ) return "DeviceModelCommunicationCloseRequestParameters: " + Context;
            else return base.ToString();
        }

        /// <summary>
        /// Keeps the base's fields and appends Context after them.
        /// </summary>
        protected override void OnGetHashData( ArrayList customHashFields )
        {
            base.OnGetHashData( customHashFields );
            customHashFields.Add( Context );
        }
    }

    [Serializable]
    public class DeviceModelCommunicationAbortRequestParameters : AbortRequestParameters
    {
        public readonly IDictionary Context;
        
        public DeviceModelCommunicationAbortRequestParameters(IDictionary context) : base( )
        {
            this.Context = context;
        }

        public override string ToString()
        {
            if( Context != null ) return "DeviceModelCommunicationAbortRequestParameters: " + Context;
            else return base.ToString();
        }

        /// <summary>
        /// Same order as the close parameters: base fields first, then Context.
        /// </summary>
        protected override void OnGetHashData( ArrayList customHashFields )
        {
            base.OnGetHashData( customHashFields );
            customHashFields.Add( Context );
        }
    }
}
