using BrinoLin.Infrastructure.Exceptions;

namespace PrireLin.Services.Infrastructure
{
	/// <summary>
	/// Public interface for a concrete implementation of a service module failure.
	/// The concrete client implementation has to implement one of the following methods:
	/// - for client notifications: FatalErrorNotification
	/// </summary>
	public interface IModuleFailureClient
	{
        /// <summary>
        /// Delivers a fatal module error as a one-way notification; no response is expected.
        /// </summary>
        void FatalErrorNotification(CoDIAException fatalError);
    }
}
