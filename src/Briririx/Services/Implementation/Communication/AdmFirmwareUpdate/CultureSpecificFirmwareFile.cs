/*
 * Pairs one parsed AdmFirmwareFile with the cultures it applies to. It is built either from a
 * semicolon-separated culture list plus the raw bytes, or from objects that already exist.
 */
using System.Collections.Generic;
using System.Globalization;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Logging;
using BrinoLin.Infrastructure.Exceptions;

namespace Briririx.Services.Implementation.Communication.AdmFirmwareUpdate
{
	public class CultureSpecificFirmwareFile
	{
		private readonly AdmFirmwareFile _file;
		private readonly List<CultureInfo> _cultures;

		public CultureSpecificFirmwareFile(string fileName, string cultureNames, byte[] data)
		{
			_cultures = new List<CultureInfo>();
			// Each name is trimmed, and a name that GetCultureInfo rejects is logged and skipped.
			foreach (string name in cultureNames.Split(';'))
			{
				CultureInfo ci = null;
				try
				{
					ci = CultureInfo.GetCultureInfo(name.Trim());
				}
				catch (System.Exception e)
				{
					Log.Warn(this, "Failed to parse culture name \"" + name + "\": ", e);
				}

				if (ci == CultureInfo.InvariantCulture)
				{
					// never use invariant culture in this context
					// since this would lead to falling back to
					// *any* other culture.
					Log.Warn(this, "Cannot use invariant culture here");
				}
				else if (ci != null)
				{
					_cultures.Add(ci);
				}
			}
			CoDIAException ex;
			// A failed parse rethrows the returned CoDIAException, and a null file raises
			// InvalidFirmwareFileException.
			_file = FirmwareUpdateHelper.GetSingleFirmwareFile(out ex, fileName, data);

			if (!ex.IsSuccess())
			{
				Log.Warn(this, "Failed to parse firmware file: ", ex);

				throw ex;
			}
			if ( _file == null )
			{
				Log.Warn(this, "Failed to parse firmware file");

				throw new InvalidFirmwareFileException("Failed to parse firmware file");

			}
		}

		/// <summary>
		/// A null cultures array becomes an empty list; otherwise the array is copied into a new
		/// list.
		/// </summary>
		public CultureSpecificFirmwareFile(CultureInfo[] cultures, AdmFirmwareFile file)
		{
			DbC.Require(this, file != null,
				"AdmFirmwareFile not given");

			_file = file;
			if (cultures == null)
			{
				_cultures = new List<CultureInfo>();
			}
			else
			{
				_cultures = new List<CultureInfo>(cultures);
			}
		}

		public CultureInfo[] GetCultureInfos()
		{
			// Returns a new array on each call, so callers cannot change the stored list through
			// it.
			return _cultures.ToArray();
		}

		public AdmFirmwareFile GetFirmwareFile()
		{
			return _file;
		}
	}
}
