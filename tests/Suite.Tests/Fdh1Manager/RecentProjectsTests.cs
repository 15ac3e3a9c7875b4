using System;
using System.Windows.Forms;
using Briririx.Fdh1.Shared;
using Microsoft.Win32;
using Xunit;

namespace Suite.Tests.Fdh1Manager
{
    /// <summary>
    /// The host form's recently opened projects (068 MRUList under its settings key): a project
    /// opened again moves to the top without pushing another out, and the program's next start
    /// reads the same list, the last project first (the one it opens without an argument).
    /// </summary>
    public class RecentProjectsTests
    {
        [Fact]
        public void AProjectOpenedAgainComesFirstAndTheNextStartReadsTheSameList()
        {
            string keyName = @"SOFTWARE\Suite.Tests\" + Guid.NewGuid().ToString("N");
            try
            {
                using (RegistryKey settings = Registry.CurrentUser.CreateSubKey(keyName, RegistryKeyPermissionCheck.ReadWriteSubTree))
                {
                    MRUList recent = new MRUList(settings, new ToolStripMenuItem().DropDownItems);
                    recent.Add("/p/a.fdh1");
                    recent.Add("/p/b.fdh1");
                    recent.Add("/P/A.fdh1");
                    ToolStripMenuItem menu = new ToolStripMenuItem();
                    MRUList restarted = new MRUList(settings, menu.DropDownItems);
                    Assert.Equal(new[] { "/P/A.fdh1", "/p/b.fdh1" }, restarted.Entries);
                    Assert.Equal("/P/A.fdh1", restarted.MostCurrentEntry);
                    Assert.Equal(2, menu.DropDownItems.Count);
                }
            }
            finally
            {
                Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            }
        }
    }
}
