using System;

namespace Briririx.Services.CommonLibrary.Excel
{
	// http://msdn.microsoft.com/en-us/library/microsoft.office.interop.excel.workbooks_members.aspx
	
	/// <summary>
	/// Represents the collection of Workbook objects in the application.
	/// </summary>
	public class Workbooks : ExcelComObject
	{
		/// <summary>
		/// Wraps the application's Workbooks COM object; each returned workbook is parented to the
		/// application, not to this collection.
		/// </summary>
		internal Workbooks(object instance, ExcelComObject parent) : base(instance, parent) {
		}

		public Workbook this[object index] {
			get {
				if (index == null)
					throw new ArgumentNullException("index");

				EnsureNotDisposed();
				// The index is passed through to the COM Item property, so it may be a 1-based
				// position or a workbook name.
				object wb = ComWrapper.GetProperty(Instance, "Item", index);
				if (wb != null)
					return new Workbook(wb, this.Application);
				return null;
			}
		}
		
		public int Count {
			get {
				EnsureNotDisposed();
				// The unboxing cast throws if COM returns anything other than a boxed int.
				return (int) ComWrapper.GetProperty(Instance, "Count");
			}
		}

		/// <summary>
		/// Creates a new workbook.
		/// </summary>
		public Workbook Add () {
			EnsureNotDisposed();
			
			object wb = ComWrapper.InvokeMethod(Instance, "Add");
			if (wb != null)
				return new Workbook(wb, this.Application);
			return null;
		}

		/// <summary>
		/// Creates a new workbook.
		/// </summary>
		/// <param name="template">The filename of the template that is used to create the new workbook.</param>
		public Workbook Add (string template) {
			EnsureNotDisposed();
			object wb = ComWrapper.InvokeMethod(Instance, "Add", template);
			if (wb != null)
				return new Workbook(wb, this.Application);
			return null;
		}

		/// <summary>
		/// Opens a workbook.
		/// </summary>
		/// <param name="file">The file to open.</param>
		/// <returns>The opened workbook.</returns>
		public Workbook Open (string file) {
			EnsureNotDisposed();
			object wb = ComWrapper.InvokeMethod(Instance, "Open", file);
			if (wb != null)
				return new Workbook(wb, this.Application);
			return null;
		}

		/// <summary>
		/// Close this collection of Workbook objects.
		/// </summary>
		public void Close () {
			EnsureNotDisposed();
			ComWrapper.InvokeMethod(Instance, "Close");
			// Disposes the child wrappers after the COM close, so they cannot be used afterwards.
			DisposeAllChildren();
		}
	}
}
