namespace Briririx.Shared.Gui.ProjectBuilder.Parser
{
  /*
 * Class: ParserBase
 * Abstract base class for parsers.
 */
  public abstract class ParserBase
  {
    /// <summary>
    /// Protected so only derived parsers can be constructed.
    /// </summary>
    protected ParserBase()
    {
    }
  }
}
