using System;
using System.Reflection;

namespace PrireLin.Infrastructure.Exceptions
{
  public static class ExceptionHelper
  {
    /// <summary>
    /// Since the original Exception cannot be thrown after catching because the full stack is
    /// logged (the stack of the throw call instead of the full original exception stack),
    /// we anounce the original exception
    /// </summary>
    public static void PreserveFullStackTrace(this Exception ex)
    {
      var type = typeof (Exception);
      var pInfo = type.GetMethod("InternalPreserveStackTrace",
        BindingFlags.Instance | BindingFlags.NonPublic);
      pInfo.Invoke(ex, null);
    }

    /// <summary>
    /// ex must not be null. An exception with no inner exception is returned as is.
    /// </summary>
    public static Exception GetInnermostException(this Exception ex)
    {
      while (ex.InnerException != null)
      {
        ex = ex.InnerException;
      }
      return ex;
    }
  }
}
