using System;
using System.Collections.Generic;
using PrireLin.Services.Application.DataAccess;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// The path of a data object in the device model, its names joined by points
    /// ("DgwScan.DgwList"). A leading "^" names the parent of the path it is appended to
    /// ("A.B" + "^.C" = "A.C"); a leading "$" starts again from the top.
    /// </summary>
    [Serializable]
    public class DataPath
    {
        /// <summary>The path with no names.</summary>
        public static readonly DataPath Empty = new DataPath(string.Empty);

        private readonly string[] _names;

        /// <summary>The path with no names (as Empty).</summary>
        public DataPath()
            : this(string.Empty)
        {
        }

        public DataPath(string path)
        {
            _names = string.IsNullOrEmpty(path) ? new string[0] : path.Split('.');
        }

        public DataPath(string[] names)
        {
            _names = names;
        }

        /// <summary>The name at the index.</summary>
        public string this[int index]
        {
            get { return _names[index]; }
        }

        /// <summary>The number of names in the path.</summary>
        public int Length
        {
            get { return _names.Length; }
        }

        /// <summary>This path followed by the given one, the given one's "^" and "$" resolved.</summary>
        public bool IsEmpty
        {
            get { return _names.Length == 0; }
        }

        /// <summary>The path with the names of the parts ("^." stands for "^") put in at the index.</summary>
        public DataPath Insert(int index, params string[] parts)
        {
            List<string> names = new List<string>(_names);
            List<string> inserted = new List<string>();
            foreach (string part in parts)
            {
                inserted.AddRange(new DataPath(part.TrimEnd('.'))._names);
            }
            names.InsertRange(index, inserted);
            return new DataPath(names.ToArray());
        }

        /// <summary>Appends the paths (each a dotted path text) one after the other.</summary>
        public DataPath Append(params string[] paths)
        {
            DataPath result = this;
            foreach (string path in paths)
            {
                result = result.Append(new DataPath(path));
            }
            return result;
        }

        public DataPath Append(DataPath path)
        {
            List<string> names = new List<string>(_names);
            foreach (string name in path._names)
            {
                if (name == AttributeNames.DataPathParent)
                {
                    if (names.Count > 0 && names[names.Count - 1] != AttributeNames.DataPathParent)
                    {
                        names.RemoveAt(names.Count - 1);
                    }
                    else
                    {
                        names.Add(name);
                    }
                }
                else if (name == AttributeNames.DataPathTop)
                {
                    names.Clear();
                }
                else
                {
                    names.Add(name);
                }
            }
            return new DataPath(names.ToArray());
        }

        /// <summary>The path with its "^" and "$" resolved.</summary>
        public DataPath GetResolvedPath()
        {
            return Empty.Append(this);
        }

        /// <summary>The path as the data access service names a data object.</summary>
        public BrinoLin.BasicDataTypes.DataObjectReferenceValue GetDataObjectReferenceValue()
        {
            return new BrinoLin.BasicDataTypes.DataObjectReferenceValue(ToString());
        }

        public override string ToString()
        {
            return string.Join(".", _names);
        }
    }
}
