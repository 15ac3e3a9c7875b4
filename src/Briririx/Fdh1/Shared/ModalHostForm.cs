/*
 * Dialog-style form that opens centred on its parent at a fixed initial size, without control box,
 * visible icon or taskbar entry, and carries the host and function instance handle given to its
 * public constructor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PrireLin.Components.StandAloneHost;
using BrinoLin.Services.Application.UserInteraction.FunctionExecutionService;

namespace Briririx.Fdh1.Shared
{
    public class ModalHostForm : Form
    {
        private System.ComponentModel.IContainer components;
        public readonly IHost Host;
        public readonly FunctionInstanceHandle FunctionInstanceHandle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ModalHostForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(853, 653);
            this.ControlBox = false;
            this.Name = "ModalHostForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ModalHostForm";
            this.ResumeLayout(false);

        }

        protected ModalHostForm()
        {
            InitializeComponent();
            // Takes the executable's associated icon; ShowIcon is false, so the title bar does not
            // show it.
            this.Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
        }

        public ModalHostForm(IHost host, FunctionInstanceHandle functionInstanceHandle)
            : this()
        {
            this.Host = host;
            this.FunctionInstanceHandle = functionInstanceHandle;
        }
    }
}
