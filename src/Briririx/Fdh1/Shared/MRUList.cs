/*
 * Keeps a list of up to six recently used file names, newest first, stored in the registry and
 * shown as menu items. The constructor loads the saved names and builds the menu right away. Add
 * and Remove change the in-memory list, write it back to the registry, and then rebuild the menu.
 * Clicking a menu item raises EntryClicked with that item's text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Briririx.Fdh1.Shared
{
    public class MRUList
    {
        private const string MruRegSubkey = "MRU";
        /// <summary>
        /// Caps both the in-memory list and the registry value names, which run "1" through "6".
        /// </summary>
        private const int MaxCount = 6;

        private readonly ToolStripItemCollection uiList;
        private readonly RegistryKey settingsKey;
        public event EventHandler<MruListItemClickedEventArgs> EntryClicked;
        
        readonly List<string> entries = new List<string>(MaxCount);

        public MRUList(RegistryKey settingsKey, ToolStripItemCollection uiList)
        {
            this.settingsKey = settingsKey;
            this.uiList = uiList;
            Load();
        }

        public string[] Entries
        {
            get { return entries.ToArray(); }
        }

        public int IndexOf(string filename)
        {
            for (int i = 0; i < entries.Count; i++)
                if (entries[i].ToLowerInvariant() == filename.ToLowerInvariant()) return i;
            return -1;
        }

        public string MostCurrentEntry
        {
            get
            {
                if (entries.Count > 0) return entries[0];
                return null;
            }
        }

        public void Add(string filename)
        {
            int index = IndexOf(filename);
            // Removing an existing match before inserting moves it to the front instead of adding
            // a duplicate.
            if (index >= 0) entries.RemoveAt(index);
            while (entries.Count >= MaxCount) entries.RemoveAt(entries.Count - 1);
            // The trim above leaves at most five entries, so after this insert there are at most
            // six, with the newest at index 0.
            entries.Insert(0, filename);

            Save();
            UpdateUIList();
        }

        public void Remove(string filename)
        {
            int index = IndexOf(filename);
            if (index >= 0)
            {
                entries.RemoveAt(index);
                Save();
                UpdateUIList();
            }
        }

        private void Load()
        {
            entries.Clear();
            // CreateSubKey opens the subkey or creates it, so a first run reads an empty subkey.
            var settings = settingsKey.CreateSubKey(MruRegSubkey, RegistryKeyPermissionCheck.ReadSubTree);
            for (int i = 1; i < MaxCount + 1; i++)
            {
                var entry = settings.GetValue(i.ToString()) as string;
                // Missing or empty values are skipped, so gaps close up and later names move
                // toward the front.
                if (!(string.IsNullOrEmpty(entry))) entries.Add(entry);
            }
            settings.Close();
            UpdateUIList();
        }

        private void Save()
        {
            var settings = settingsKey.CreateSubKey(MruRegSubkey, RegistryKeyPermissionCheck.ReadWriteSubTree);
            for (int i = 0; i < MaxCount; i++)
            {
                string regName = (i + 1).ToString();
                if (i < entries.Count) settings.SetValue(regName, entries[i]);
                else settings.DeleteValue(regName, false);
            }
            settings.Close();
        }

        private void UpdateUIList()
        {
            // The menu is rebuilt from scratch, so its order always matches the order of entries.
            uiList.Clear();
            for (int i = 0; i < entries.Count; i++)
            {
                var item = new ToolStripMenuItem(entries[i]);
                item.Click += mruItem_Click;
                uiList.Add(item);
            }
        }

        private void mruItem_Click(object sender, EventArgs e)
        {
            if (EntryClicked != null) EntryClicked(this, new MruListItemClickedEventArgs((sender as ToolStripMenuItem).Text));
        }
    }
}
