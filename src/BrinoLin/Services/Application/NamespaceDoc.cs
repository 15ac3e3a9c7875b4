/*
 * Holds an empty public class whose only member is a parameterless constructor.
 */
namespace BrinoLin.Services.Application
{
    public class NamespaceDoc
    {
        public NamespaceDoc()
        {
        }
    }
}
