/*
 * Contract for an embedded editor that receives a host, label and raw bytes, tracks a dirty flag
 * with a change event, and returns edited bytes.
 */
using System.ComponentModel;
using BrinoLin.Infrastructure.Localization;

namespace Briririx.Fdh1.Shared.Documents
{
    public interface IInternalEditor
    {
        void Initialize(IInternalEditorHost host, IResourceManager resourceManager, string label, byte[] data);

        bool IsDirty { get; }

        event System.EventHandler DirtyChanged;

        byte[] GetData(bool resetDirtyFlag);

        void Closing(CancelEventArgs e);

        void Close();
    }
}
