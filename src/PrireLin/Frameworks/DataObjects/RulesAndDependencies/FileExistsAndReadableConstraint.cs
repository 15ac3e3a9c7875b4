using System;
using System.IO;
using BrinoLin.Infrastructure.DesignByContract;

namespace PrireLin.Frameworks.DataObjects.RulesAndDependencies
{
	/// <summary>
	/// Holds when the value of a string data object names a file that exists and can be opened for
	/// reading.
	/// </summary>
	public class FileExistsAndReadableConstraint : ConstraintBase
	{
		public override void PerformDbCChecks()
		{
			DbC.Require(this, DataObject is StringDataObject, "FileExistsAndReadableConstraint needs a StringDataObject");
		}

		public override bool Calculate()
		{
			string path = ((StringDataObject)DataObject).Value;
			if (string.IsNullOrEmpty(path) || !File.Exists(path))
			{
				return false;
			}
			try
			{
				using (File.OpenRead(path))
				{
					return true;
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
			{
				return false;
			}
		}
	}
}
