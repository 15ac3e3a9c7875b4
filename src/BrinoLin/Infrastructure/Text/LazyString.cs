using System.Text;

namespace BrinoLin.Infrastructure.Text
{
  /// <summary>
  /// This class ensures that a string is built only when some disabled logging or if-test fails.
  /// </summary>
  public class LazyString
  {
    private readonly object[] _parts;

    public LazyString(params object[] parts)
    {
      _parts = parts;
    }

    public LazyString(string[] parts)
    {
      _parts = parts;
    }

    public override string ToString()
    {
      var builder = new StringBuilder(_parts.Length);
      for (int i = 0; i < _parts.Length; i++)
      {
        // Null parts are skipped, not rendered as text.
        if (_parts[i] != null)
        {
          builder.Append(_parts[i].ToString());
        }
      }

      return builder.ToString();
    }
  }
}
