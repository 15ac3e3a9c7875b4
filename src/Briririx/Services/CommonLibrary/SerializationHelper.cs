using System.IO;

using System.Runtime.Serialization.Formatters.Binary;

namespace Briririx.Services.CommonLibrary
{
  public class SerializationHelper
  {
    #region Serial Methods

    /// <summary>
    /// Serialize an object
    /// </summary>
    /// <param name="obj">the object which should be serialized</param>
    /// <returns>a base64 string which contains the serialized information</returns>
    public static string Serialize(object obj)
    {
      MemoryStream stream = new MemoryStream();
      BinaryFormatter fmt = new BinaryFormatter();
      fmt.Serialize(stream, obj);
      return System.Convert.ToBase64String(stream.ToArray());
    }

    /// <summary>
    /// Deserialize an object
    /// </summary>
    /// <param name="base64">a base64 string which contains an serialized object</param>
    /// <returns>the object</returns>
    public static object Deserialize(string base64)
    {
      byte[] bytes = System.Convert.FromBase64String(base64);
      MemoryStream memoryStream = new MemoryStream(bytes);
      BinaryFormatter fmt = new BinaryFormatter();
      return fmt.Deserialize(memoryStream);
    }

    #endregion // Serial Methods
  }
}
