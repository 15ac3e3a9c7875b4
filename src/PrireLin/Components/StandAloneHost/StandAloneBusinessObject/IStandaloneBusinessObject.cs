/*
 * Contract for the business object behind a stand-alone host. Control modules are keyed by
 * FunctionInstanceHandle: CreateControlInfo registers one and GetControlInfo looks it up.
 * Sequence_AllocateControlPort and Sequence_CloseControlPort manage its port, and
 * CloseControlModule ends it. Other members cover function execution and cancellation, service
 * request and release by port alias, communication, and language and user settings.
 */
using System;

using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Services.AbstractService;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

using PrireLin.DataTypes;
using PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types;

namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject
{
	public interface IStandaloneBusinessObject : IDisposable
	{
		ControlInformation CreateControlInfo( string moduleName, string functionName, FunctionInstanceHandle handle );
		void CloseControlModule( FunctionInstanceHandle handle );
		ControlInformation GetControlInfo( FunctionInstanceHandle handle );
		void Sequence_AllocateControlPort( SequenceContext context, ControlInformation controlInformation, FunctionIdentifier functionName, FunctionInstanceHandle handle, FunctionParameters parameter );
		void Sequence_CloseControlPort( SequenceContext context, ControlInformation controlInfo );
		void Sequence_ExecuteFunction( SequenceContext context, string name );
		void Sequence_CancelFunctionAndWaitFinished( SequenceContext context, FunctionInstanceHandle handle );
		object GetModuleInitializationData();
		void SetCommEnabled( bool enabled );
		/// <summary>
		/// The supported and initial language queries take HostRuntimeInformation, so their answer
		/// can depend on what the host reports; GetLanguage and SetLanguage need no such input.
		/// </summary>
		int[] GetSupportedLanguages( HostRuntimeInformation hostRuntimeInformation );
		int GetInitialLanguage( HostRuntimeInformation hostRuntimeInformation );
		int GetLanguage();
		void SetLanguage( int lcid );
		EPrivateDialogSetting PrivateDialogSetting { get; set; }
		EUserCapabilities UserCapabilities { get; set; }
		void Sequence_RequestService( SequenceContext context, string portAliasName, Type requiredService, IAbstractClient serviceClient );
		void Sequence_ReleaseService( SequenceContext context, string portAliasName, Type requiredService );
	}
}
