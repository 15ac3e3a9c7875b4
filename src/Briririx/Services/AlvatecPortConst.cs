/*
 * Holds a string constant, nested under FunctionIdentifiers, naming a function.
 */
namespace Briririx.Services
{
  public static class AlvatecPortConst
  {

    public class FunctionIdentifiers
    {
      public const string Online = "AlvatecPortOnlineGui";
      }
  }
}
