using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace PrireLin.Components.StandAloneHost
{
    /// <summary>
    /// Keeps the place, size and state of a program's main window in the registry between runs: a
    /// value named after the program under the key, "left,top,width,height,state".
    /// </summary>
    internal static class Win32Environment
    {
        public static void SaveWindowState(Form form, RegistryKey root, string keyPath, string valueName)
        {
            Rectangle bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
            using (RegistryKey key = root.CreateSubKey(keyPath))
            {
                key.SetValue(valueName, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                    bounds.Left, bounds.Top, bounds.Width, bounds.Height, (int)form.WindowState));
            }
        }

        /// <summary>
        /// Puts the window where it was saved; a window never saved (or saved minimized) keeps its
        /// place, or opens normal.
        /// </summary>
        public static void RestoreWindowState(Form form, RegistryKey root, string keyPath, string valueName)
        {
            string saved;
            using (RegistryKey key = root.OpenSubKey(keyPath))
                saved = key == null ? null : key.GetValue(valueName) as string;
            if (saved == null)
                return;
            string[] parts = saved.Split(',');
            if (parts.Length != 5)
                return;
            int[] values = Array.ConvertAll(parts, part => int.Parse(part, CultureInfo.InvariantCulture));
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(values[0], values[1], values[2], values[3]);
            FormWindowState state = (FormWindowState)values[4];
            form.WindowState = state == FormWindowState.Minimized ? FormWindowState.Normal : state;
        }
    }
}
