#region Using Directives


using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;

using PrireLin.Services.Application.DataAccess.PrintService;

#endregion

namespace PrireLin.Services.Implementation.Application.DataAccess.PrintService
{
    /// <summary>
    /// <Font color=red><Font size=+2>Don't edit this file - it will be overwritten by the CoDIA tooling!</Font></Font>
    /// Implementation class for service data of the service PrintClient and its service interface IPrintClient.
    /// </summary>
    public sealed class PrintClientData
    {
        #region Constructors
        /// <summary>
        /// Create a new instance of <see cref="PrintClientData"/> class.
        /// </summary>
        private PrintClientData()
        {
        }

        #endregion Constructors

        #region GetPrintDataResponse
        /// <summary>
        /// Service class for service parameters of method GetPrintDataResponse of interface 
        ///             <see cref="PrireLin.Services.Application.DataAccess.PrintService.IPrintClient"/>.
        /// </summary>
        public sealed class GetPrintDataResponse : ServiceClientBaseData
        {
            #region Fields

            /// <summary>
            /// Root of the print tree; readonly, fixed at construction and reachable by the resumed
            /// sequence.
            /// </summary>
            public readonly PrintTreenode RootNode;

            #endregion

            #region Constructors

            /// <summary>
            /// Create a new instance of <see cref="GetPrintDataResponse"/> class.
            /// </summary>
            public GetPrintDataResponse(int requestId
            	, CoDIAException result
            	, PrintTreenode rootNode
                )
				: base(requestId, result)
            {
                // The reference is stored and not copied, so later changes to the tree are visible
                // here.
                this.RootNode = rootNode;
            }

            #endregion Constructors
        }

        #endregion GetPrintDataResponse
    }
}
