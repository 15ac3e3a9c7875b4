using System;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients.Infrastructure;
using BrinoLin.Services.Infrastructure;
using BrinoLin.Services.Infrastructure.Base;

namespace BrinoLin.Services.Implementation.Clients.Infrastructure.Base
{
   /// <summary>
   /// This class defines response classes for the <see cref="TimerService"/>.
   /// </summary>
   public sealed class TimerClientData
   {
      #region Constructors

      /// <summary>
      /// Private constructor: the class only groups the response types and is never instantiated.
      /// </summary>
      private TimerClientData()
      { }

      #endregion
      
      /// <summary>
      /// This defines the response received from <see cref="TimerService"/> for the <see cref="TimerService.ITimerServer.StartTimerRequest(int)"/> method.
      /// </summary>
      public class StartTimerResponse : ServiceClientBaseData
      {
         #region Public members

         /// <summary>
         /// Returns the <see cref="TimerServer.TimerId">Id</see> of the generated timer instance.
         /// This is valid only if<see cref="ServiceClientBaseData.Result">Result</see> is <see langword="null"/>.
         /// </summary>
         public readonly int TimerId;
			#endregion

         #region Constructors

         /// <summary>
         /// Initiates an instance of the class.
         /// </summary>
         /// <param name="requestId">The request identifier this response is generated for.</param>
         /// <param name="result">The result of a service executed. <see langword="null"/> in the case of successful execution.</param>
         /// <param name="timerId">The <see cref="TimerServer.TimerId">Id</see> of the generated timer instance. This is valid only if
         ///  result parameter is <see langword="null"/>.</param>
         public StartTimerResponse( int requestId, CoDIAException result, int timerId ) : base( requestId, result )
         {
            // The value is meaningful only when result is null; on failure callers must not use
            // it.
            TimerId = timerId;
         }
			#endregion
		}

      /// <summary>
      /// Response to a stop request; a null result means success, and there is no payload besides
      /// the request id.
      /// </summary>
      public class StopTimerResponse : ServiceClientBaseData
      {
			public StopTimerResponse(int requestId, CoDIAException result) : base(requestId, result)
			{
			}
      }

      /// <summary>
      /// This defines the response received from <see cref="TimerService"/> for the <see cref="TimerService.ITimerServer.DelayRequest(int, TimeSpan)"/> method.
      /// </summary>
      public class DelayResponse : ServiceClientBaseData
      {
         #region Constructors

         /// <summary>
         /// Initiates an instance of the class.
         /// </summary>
         /// <param name="requestId">The request identifier this response is generated for.</param>
         /// <param name="result">The result of a service executed. <see langword="null"/> in the case of successful execution.</param>
         public DelayResponse( int requestId, CoDIAException result ) : base( requestId, result )
         {
         }

         #endregion
      }
      
      /// <summary>
      /// This defines the response received from <see cref="TimerService"/> for the <see cref="TimerServer.SynchronizeRequest(int)"/> method.
      /// </summary>
      public class SynchronizeResponse : ServiceClientBaseData
      {
         #region Constructors

         /// <summary>
         /// Initiates an instance of the class.
         /// </summary>
         /// <param name="requestId">The request identifier this response is generated for.</param>
         /// <param name="result">The result of a service executed. <see langword="null"/> in the case of successful execution.</param>
         public SynchronizeResponse( int requestId, CoDIAException result ) : base( requestId, result )
         {}

         #endregion
      }
   }

}
