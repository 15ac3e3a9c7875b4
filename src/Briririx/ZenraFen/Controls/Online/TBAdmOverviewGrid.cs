using System.Windows.Forms;
using System.ComponentModel;
namespace Briririx.ZenraFen.Controls.Online
{
    /// <summary>
    /// Tranducer block grid.
    /// </summary>
    public class TBAdmOverviewGrid : TransducerBlockGrid
	{
        #region Private Fields
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Construct a new TBAdmOverviewGrid instance.
        /// </summary>
        public TBAdmOverviewGrid()
        {
            // The base constructor has already built the grid, and that build reads OnlyAdmTBs, so
            // the override below takes effect there, before this runs.
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposable.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.Name = "TBAdmOverviewGrid";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Gets a boolean value, if only ADM Transducerblock instances should be visible or not.
        /// </summary>
        protected override bool OnlyAdmTBs
        {
            get
            {
                // Hides the IO transducer block row; only the 16 ADM blocks are listed.
                return true;
            }
        }

        #endregion
    }
}
