using System.Runtime.InteropServices;
using System.Windows.Forms;
using Jigfdt.Fdt100;

namespace CoDIA.Components.Hosts.FDT12Host.DTMTransparentProxy
{
	/// <summary>
	/// The FDT 1.2 user interface of a DTM: the control class a frame creates from the CLSID the
	/// DTM names in GetActiveXGuid and embeds; Init binds it to the DTM and the function to show,
	/// whose control it then holds, filling it.
	/// </summary>
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class GUITransparentProxy : UserControl, IDtmActiveXControl
	{
		private Control _functionControl;

		/// <inheritdoc />
		public bool Init(IDtm dtm, string functionCall)
		{
			DTMTransparentProxyBase proxy = dtm as DTMTransparentProxyBase;
			if (proxy == null || _functionControl != null)
				return false;
			_functionControl = proxy.CreateFunctionControl(functionCall);
			if (_functionControl == null)
			{
				IDtmEvents events = proxy.Frame as IDtmEvents;
				if (events != null)
					events.OnErrorMessage(proxy.SystemTag, "The DTM '" + proxy.DtmName + "' cannot show " + functionCall);
				return false;
			}
			Form form = _functionControl as Form;
			if (form != null)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			_functionControl.Dock = DockStyle.Fill;
			Controls.Add(_functionControl);
			_functionControl.Show();
			return true;
		}

		/// <inheritdoc />
		public bool PrepareToRelease()
		{
			if (_functionControl != null)
			{
				Controls.Remove(_functionControl);
				_functionControl.Dispose();
				_functionControl = null;
			}
			return true;
		}
	}
}
