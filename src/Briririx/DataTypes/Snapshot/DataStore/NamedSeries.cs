using System.Collections.Generic;

namespace Briririx.DataTypes.Snapshot.DataStore
{
	/// <summary>
	/// Finds and replaces the named entries of a report's lists (value series and quality limits),
	/// which the data stores show as properties.
	/// </summary>
	internal static class NamedSeries
	{
		internal static CTNumericValues Get(List<CTNumericValues> list, string name)
		{
			return list.Find(item => item.Name == name);
		}

		internal static CTQualityValues Get(List<CTQualityValues> list, string name)
		{
			return list.Find(item => item.Name == name);
		}

		internal static CTQualifiedVar Get(List<CTQualifiedVar> list, string name)
		{
			return list.Find(item => item.name == name);
		}

		/// <summary>Puts the series in place of the one of that name; null removes it.</summary>
		/// <summary>The named series with count empty samples, replacing one of that name.</summary>
		internal static CTNumericValues CreateNumeric(List<CTNumericValues> list, string name, int count)
		{
			list.RemoveAll(item => item.Name == name);
			CTNumericValues series = new CTNumericValues();
			series.Name = name;
			series.Value = new CTNumericValue[count];
			for (int i = 0; i < count; i++)
				series.Value[i] = new CTNumericValue();
			list.Add(series);
			return series;
		}

		/// <summary>The named series with count empty samples, replacing one of that name.</summary>
		internal static CTQualityValues CreateQuality(List<CTQualityValues> list, string name, int count)
		{
			list.RemoveAll(item => item.Name == name);
			CTQualityValues series = new CTQualityValues();
			series.Name = name;
			series.Value = new CTQualityValue[count];
			for (int i = 0; i < count; i++)
				series.Value[i] = new CTQualityValue();
			list.Add(series);
			return series;
		}

		/// <summary>A yes/no series with count empty samples.</summary>
		internal static CTBooleanValues CreateBoolean(int count)
		{
			CTBooleanValues series = new CTBooleanValues();
			series.Value = new CTBooleanValue[count];
			for (int i = 0; i < count; i++)
				series.Value[i] = new CTBooleanValue();
			return series;
		}

		internal static void Set(List<CTQualityValues> list, string name, CTQualityValues value)
		{
			list.RemoveAll(item => item.Name == name);
			if (value != null)
			{
				value.Name = name;
				list.Add(value);
			}
		}

		/// <summary>Puts the limits in place of the ones of that name; null removes them.</summary>
		internal static void Set(List<CTQualifiedVar> list, string name, CTQualifiedVar value)
		{
			list.RemoveAll(item => item.name == name);
			if (value != null)
			{
				value.name = name;
				list.Add(value);
			}
		}
	}
}
