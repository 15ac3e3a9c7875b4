/*
 * Looks up file type information by internal document type, database item or file name, and opens
 * a document.
 */
using Briririx.Fdh1.Shared.Database;
using Briririx.Fdh1.Shared.Documents;

namespace Briririx.Fdh1.Shared.Interfaces
{
    public interface IDocumentManager
    {
        DocumentManager.FileTypeInfo GetFileTypeInfo(SqlDatabaseDef.Documents.Type_Values internalDocumentType);
        DocumentManager.FileTypeInfo GetFileTypeInfo(Fdh1DataBaseItem item);
        DocumentManager.FileTypeInfo GetFileTypeInfo(string file);

        void Open(Document document);
    }
}
