// Stand-in for the PerpetuumSoft Reporting library (PerpetuumSoft.Reporting.Components.ReportSlot):
// a report template and its rendering. The stand-in renderer does no layout or scripting: the
// document lists the template's lines, each "[name]" in them replaced by the text of the manager's
// data source of that name ("[name.Member...]": of that member path on it); a line whose path passes
// through a list to a member its elements have (a data band) stands once for each of its elements
// (none for an empty list or none there), a list met further on the path within it once for each
// of that list's elements; a line "[Subreport name]" stands for the lines of the manager's report
// of that name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using PerpetuumSoft.Reporting.DOM;
using PerpetuumSoft.Reporting.Rendering;

namespace PerpetuumSoft.Reporting.Components
{
    public abstract class ReportSlot
    {
        /// <summary>The manager whose Reports hold the slot (its data sources fill the template).</summary>
        public ReportManager Manager { get; internal set; }

        public string ReportName { get; set; }

        public object StyleSheet { get; set; }

        /// <summary>The document the last Prepare rendered, null before.</summary>
        public Document Document { get; private set; }

        /// <summary>The template's lines; a slot without a template throws.</summary>
        protected abstract string[] LoadTemplate();

        public Document RenderDocument(IRenderSite site)
        {
            if (site != null)
                site.ProgressStart();
            try
            {
                string[] template = LoadTemplate();
                List<string> lines = new List<string>();
                foreach (string line in template)
                    lines.AddRange(FillIn(line));
                Document document = new Document(ReportName, lines);
                if (site != null)
                    site.DocumentCompleted(document);
                return document;
            }
            catch (Exception e)
            {
                if (site == null || !site.HandleRenderingException(e))
                    throw;
                return null;
            }
            finally
            {
                if (site != null)
                    site.ProgressEnd();
            }
        }

        /// <summary>Renders the document that a viewer of the slot shows.</summary>
        public void Prepare()
        {
            Document = RenderDocument(null);
        }

        /// <summary>Renders the document and hands it to the viewers showing this slot.</summary>
        public void RenderDocument()
        {
            try
            {
                Prepare();
            }
            catch (Exception e)
            {
                if (ExceptionMode != ExceptionMode.ShowExceptionText)
                    throw;
                Document = new Document(ReportName, new[] { e.Message });
            }
            if (Rendered != null)
                Rendered(this, EventArgs.Empty);
        }

        /// <summary>The template as a document (its lines as they stand, nothing filled in).</summary>
        public Document LoadReport()
        {
            return new Document(ReportName, LoadTemplate());
        }

        /// <summary>What a rendering error does: thrown, or shown as the document's text.</summary>
        public ExceptionMode ExceptionMode { get; set; }

        internal event EventHandler Rendered;

        /// <summary>The stand-in has no report designer.</summary>
        public void DesignTemplate()
        {
            throw new NotSupportedException("The reporting stand-in has no report designer.");
        }

        /// <summary>The line filled in: once, or once for each element of the lists its paths pass through.</summary>
        private IEnumerable<string> FillIn(string line)
        {
            if (Manager == null || Manager.DataSources == null)
                return new[] { line };
            Match subreport = Regex.Match(line, @"^\[Subreport (\w+)\]$");
            ReportSlot slot = subreport.Success ? Manager.Reports.FirstOrDefault(r => r.ReportName == subreport.Groups[1].Value) : null;
            if (slot != null)
                return slot.LoadTemplate().SelectMany(l => slot.FillIn(l)).ToList();
            return FillIn(line, new List<int>());
        }

        /// <summary>The line filled in with the elements chosen of the first lists its paths pass through, once for each element of the next.</summary>
        private IEnumerable<string> FillIn(string line, List<int> elements)
        {
            List<int> counts = new List<int>();
            string once = FillIn(line, elements, counts);
            if (counts.Count == 0)
                return new[] { once };
            List<string> lines = new List<string>();
            for (int element = 0; element < counts.Max(); element++)
                lines.AddRange(FillIn(line, new List<int>(elements) { element }));
            return lines;
        }

        /// <summary>
        /// The line with each "[name...]" replaced; the n-th list on a path to a member of its elements
        /// gives its element of the n-th index (none there: empty), or, past the indexes, adds its count to counts.
        /// </summary>
        private string FillIn(string line, List<int> elements, List<int> counts)
        {
            // "[name]" is the data source's text, "[name.Member.Member]" that of a property or field
            // path on it; a name that is no data source stays as it is.
            return Regex.Replace(line, @"\[([^\[\].]+)((\.\w+)*)\]", delegate(Match m)
            {
                if (Array.IndexOf(Manager.DataSources.Names, m.Groups[1].Value) < 0)
                    return m.Value;
                object value = Manager.DataSources[m.Groups[1].Value];
                int depth = 0;
                // where a member holds nothing, the path goes on by the members' types: a band on it has no elements
                Type type = null;
                foreach (string member in m.Groups[2].Value.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (value != null)
                        type = value.GetType();
                    // a member that the list itself has not is one of its elements (a data band)
                    if (type != null && type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type) && type.GetProperty(member, Type.EmptyTypes) == null && type.GetField(member) == null)
                    {
                        List<object> items = value == null ? new List<object>() : ((IEnumerable)value).Cast<object>().ToList();
                        if (depth == elements.Count)
                        {
                            counts.Add(items.Count);
                            return string.Empty;
                        }
                        value = elements[depth] < items.Count ? items[elements[depth]] : null;
                        depth++;
                        type = value != null ? value.GetType() : type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : null;
                    }
                    PropertyInfo property = type == null ? null : type.GetProperty(member, Type.EmptyTypes);
                    FieldInfo field = property == null && type != null ? type.GetField(member) : null;
                    if (property == null && field == null && value != null)
                        throw new InvalidOperationException("The report's data source has no member " + m.Value + ".");
                    type = property != null ? property.PropertyType : field != null ? field.FieldType : null;
                    value = value == null ? null : property != null ? property.GetValue(value, null) : field.GetValue(value);
                }
                return value == null ? string.Empty : value.ToString();
            });
        }
    }
}
