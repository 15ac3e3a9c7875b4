/*
 * A flat set of host operations keyed by plain values: file names, GUI names, an LCID and function
 * names. It covers load and save, GUI handling, language and progress.
 */
using PrireLin.DataTypes;

namespace PrireLin.Components.StandAloneHost
{
	public interface IHostRemoting
	{
		string[] GetOpenGuiList();
		void Load(string fileName);
		void Save(string fileName);
		void BringGuiFront(string name);
		void SetCommunicationAllowed(bool allowed);
		bool SetLanguage(int lcid);
		void SetUserCapabilities(EUserCapabilities caps);
		void CloseVisibleGui();
		int GetProgress();
		void ExecuteFunction(string name);
		void ProvokeFatalError();
	}
}
