/*
 * Identifies a connection by a non-empty name and a client reference, both fixed at construction
 * and exposed as readonly fields. Both values go into the hash data, and ToString appends them to
 * the base text, for example "... Name: Bus1 (Client Reference: 3)".
 */
using System;
using System.Collections;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.BasicDataTypes;

namespace BrinoLin.Services.Application.Communication
{
  [Serializable]
  public class ConnectionHandle : CustomHashDataServiceParameterBase
  {
    public readonly string ConnectionName;
    public readonly int ClientReference;

    public ConnectionHandle(string connectionName, int clientReference)
    {
      DbC.RequireParameterNotNull(this, connectionName);
      DbC.Require(this, connectionName != String.Empty,
          "Connection name cannot be empty");
      // Zero is accepted as a client reference; only negative values are rejected.
      DbC.Require(this, clientReference >= 0, "Wrong client reference found");

      ConnectionName = connectionName;
      ClientReference = clientReference;
    }

    public override string ToString()
    {
      return base.ToString() + " Name: " + ConnectionName + " (Client Reference: " + ClientReference + ")";
    }

    protected override void OnGetHashData(System.Collections.ArrayList customHashFields)
    {
      customHashFields.Add(ConnectionName);
      customHashFields.Add(ClientReference);
    }
  }
}
