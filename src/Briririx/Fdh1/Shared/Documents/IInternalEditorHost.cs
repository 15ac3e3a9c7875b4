/*
 * Services a host gives an IInternalEditor: a resources path, temp file names, persistent string
 * settings, and save and close requests.
 */
namespace Briririx.Fdh1.Shared.Documents
{
    public interface IInternalEditorHost
    {
        string HostResourcesPath { get; }

        string GetTempFile(string fileName);

        string GetPersistentSetting(string key);
        void SetPersistentSetting(string key, string value);

        void Save(IInternalEditor sender);

        void Close(IInternalEditor sender);
    }
}
