using System.Windows.Forms;

namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>
    /// Shows a page setup dialog; where no printer is installed (no default page settings can be
    /// had) it tells so instead of failing.
    /// </summary>
    public static class PageSetupDialogHelper
    {
        public static DialogResult ShowDialog(PageSetupDialog dialog)
        {
            try
            {
                return dialog.ShowDialog();
            }
            catch (System.Drawing.Printing.InvalidPrinterException ex)
            {
                MessageBox.Show(ex.Message, "Page setup", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Cancel;
            }
        }
    }
}
