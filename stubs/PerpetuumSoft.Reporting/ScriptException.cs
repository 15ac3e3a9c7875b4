// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.ScriptException): report scripts
// that did not compile, with the compiler's results.
using System;
using System.CodeDom.Compiler;

namespace PerpetuumSoft.Reporting
{
    public class ScriptException : Exception
    {
        public ScriptException(CompilerResults results)
            : base("The report script does not compile.")
        {
            CompilerResults = results;
        }

        public CompilerResults CompilerResults { get; private set; }
    }
}
