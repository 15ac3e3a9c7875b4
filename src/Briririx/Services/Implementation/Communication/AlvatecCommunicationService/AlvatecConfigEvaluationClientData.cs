/*
 * Holds the data that the config evaluation client passes to a resumed coroutine. The nested
 * CheckConfigurationResponse adds the check action and the configuration to the request id and
 * result that ServiceClientBaseData takes. The outer class has no members of its own beyond an
 * empty constructor and only groups this type.
 */
using Briririx.Services.Communication.AlvatecCommunicationService;
using Briririx.Services.Implementation.Communication.AlvatecCommunicationService;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Implementation.Clients;
using AlleLix;
namespace Briririx.Services.Implementation.Communication.AlvatecCommunicationService
{
	#region Client CheckConfiguration
	public class AlvatecConfigEvaluationClientData
	{
		public AlvatecConfigEvaluationClientData()
		{
		}

		public sealed class CheckConfigurationResponse : ServiceClientBaseData
		{
			private enumCheckConfigAction _checkConfigAction;
			public enumCheckConfigAction CheckConfigAction
			{
				get { return _checkConfigAction; }
				set { _checkConfigAction = value; }
			}

			private ALVATECConfig _checkConfigNewConfig;
			public ALVATECConfig CheckConfigNewConfig
			{
				get { return _checkConfigNewConfig; }
				set { _checkConfigNewConfig = value; }
			}

			/// <summary>
			/// The request id and result go to the base constructor, while the action and
			/// configuration are stored as given and can still be replaced later through the
			/// property setters.
			/// </summary>
			public CheckConfigurationResponse(int requestId, CoDIAException result, enumCheckConfigAction checkConfigAction, ALVATECConfig checkConfigNewConfig)
				: base(requestId, result)
			{
				_checkConfigAction = checkConfigAction;
				_checkConfigNewConfig = checkConfigNewConfig;
			}
		}
		#endregion
	}
}
