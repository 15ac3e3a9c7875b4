// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Rendering.ScriptGenerator): builds
// the script code of a report template. The stand-in's templates hold no scripts, so the script is an empty
// namespace named after the document. Callers reach "scriptDOM" and the shared compiled "scripts" table by
// reflection, as with the library.
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;
using Microsoft.CSharp;
using PerpetuumSoft.Reporting.DOM;

namespace PerpetuumSoft.Reporting.Rendering
{
    public class ScriptGenerator
    {
        private static Hashtable scripts = new Hashtable();

        private readonly Document document;
        private CodeCompileUnit scriptDOM;

        public ScriptGenerator(Document document)
        {
            this.document = document;
        }

        public void GenerateScript()
        {
            scriptDOM = new CodeCompileUnit();
            scriptDOM.Namespaces.Add(new CodeNamespace("ReportScript_" + document.DocumentGuid.ToString("N")));
        }

        public void WriteScript(TextWriter writer)
        {
            if (scriptDOM == null)
                GenerateScript();
            new CSharpCodeProvider().GenerateCodeFromCompileUnit(scriptDOM, writer, new CodeGeneratorOptions());
        }
    }
}
