/*
 * Static store for user settings in the registry key held by RegistryPath, which must be set
 * before any other member is used. Browsable public properties of objects are saved and restored
 * by reflection under a subkey named after the object's type. The dock layout is kept as a binary
 * value, and the main form's window state as an integer.
 */
namespace Briririx.Shared.Gui.ProjectBuilder.Settings
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Reflection;
	using Microsoft.Win32;
	using BrinoLin.Infrastructure.DesignByContract;
	using System.IO;

	/// <summary>
	/// This Class holds all persistent data on the different modules and application itself
	/// </summary>
	public class Settings
	{
		static Settings()
		{
		}

		protected Settings()
		{
		}

		static private RegistryKey _registryPath;

		///<summary>
		/// Gets/Sets the registry path of the setting provider
		/// </summary>
		static public RegistryKey RegistryPath
		{
			get {return _registryPath;}
			set {_registryPath = value;}
		}

		/// <summary>
		/// Saves every public property not marked Browsable(false), including properties that have
		/// no such attribute. A property that fails is reported through DbC.Fail and skipped. All
		/// messages are gathered and thrown together as one exception at the end.
		/// </summary>
		static public void SaveBrowsableProperties(Object obj)
		{
			string errorMessage = string.Empty;
			try
			{
				PropertyInfo[] properties = obj.GetType().GetProperties();
				RegistryKey settings = Settings.RegistryPath.CreateSubKey(obj.GetType().FullName);
				foreach(PropertyInfo p in properties)
				{
					try
					{
						if(p.IsSpecialName)
							continue;

						// check if browserable attribute is set
						System.Object[] attrs = p.GetCustomAttributes(typeof(BrowsableAttribute),false);
						if(attrs.Length == 1)
						{
							// check attribute browserable value
							BrowsableAttribute browserable = (BrowsableAttribute)attrs[0];
							if(browserable.Browsable != true)
								continue;
						}

						object value = p.GetValue(obj, null);
						settings.SetValue(p.Name,value);
					}
					catch(Exception ex)
					{
						DbC.Fail(obj, "Error storing value in registry!", ex);
						errorMessage += ex.Message;
					}
				}
			}
			catch(Exception exc)
			{
				errorMessage += exc.Message;
			}

			if(errorMessage.Length > 0)
				throw new Exception("Error saving Properties." + Environment.NewLine + errorMessage);
		}

		/// <summary>
		/// Returns quietly when the type's subkey is missing. Enums are parsed from their stored
		/// name, and other values are converted with Convert.ChangeType. A value that fails to
		/// convert or set is ignored, so the property keeps its current value.
		/// </summary>
		static public void LoadBrowsableProperties(Object obj)
		{
			PropertyInfo[] properties = obj.GetType().GetProperties();
			RegistryKey settings = Settings.RegistryPath.OpenSubKey(obj.GetType().FullName);
			if(settings == null)
				return;
			foreach(PropertyInfo p in properties)
			{
				if(p.IsSpecialName)
					continue;

				// check if browserable attribute is set
				System.Object[] attrs = p.GetCustomAttributes(typeof(BrowsableAttribute),false);
				if(attrs.Length == 1)
				{
					// check attribute browserable value
					BrowsableAttribute browserable = (BrowsableAttribute)attrs[0];
					if(browserable.Browsable != true)
						continue;
				}

				object val = settings.GetValue(p.Name);
				if (val != null)
				{
					try 
					{
						if (p.PropertyType.IsEnum) 
						{
							val = System.Enum.Parse(p.PropertyType, (string) val);
						} 
						else 
						{
							val = System.Convert.ChangeType(val, p.PropertyType);
						}
						p.SetValue(obj, val, null);
					} 
					catch 
					{
					}
				}
			}
		}

		/// <summary>
		/// stream stays null when nothing is stored or reading fails.
		/// </summary>
		static public void LoadDockLayout(out System.IO.MemoryStream stream)
		{
			stream = null;
			try
			{
				RegistryKey settings = Settings.RegistryPath;
				object value = settings.GetValue("DockLayout");
				if (value == null)
					return;
				byte[] blob = (byte[]) value;
				stream = new System.IO.MemoryStream(blob);
			}
			catch (Exception exc)
			{
				DbC.Fail(null, "Error loading Dock Layout", exc);
			}
		}

		static public void SaveDockLayout(System.IO.MemoryStream stream)
		{
			try
			{
				RegistryKey settings = Settings.RegistryPath;
				byte[] blob = stream.ToArray();
				settings.SetValue("DockLayout",(object)blob);
			}
			catch (Exception exc)
			{
				DbC.Fail(null, "Error saving DockLayout", exc);
			}
		}

		/// <summary>
		/// Only WindowState is stored; size and location are not.
		/// </summary>
		static public void SaveWindowPosition(Form form)
		{
			RegistryPath.SetValue("WindowState",(int)form.WindowState);
		}

		/// <summary>
		/// With no stored value the form is maximized.
		/// </summary>
		static public void RestoreWindowPosition(Form form)
		{
			if(RegistryPath.GetValue("WindowState") == null)
				form.WindowState = FormWindowState.Maximized;
			else
				form.WindowState = (FormWindowState)(int)RegistryPath.GetValue("WindowState");
			EnsureFormVisible(form);
		}

		/// <summary>
		/// Moves the form to the top edge of its screen when it reaches outside vertically. Moves
		/// it to the left edge when fewer than 60 pixels stay on screen horizontally. On a screen
		/// from x=0 to 1920, a form at Left 1870 gives 1870+60=1930 &gt; 1920, so it is moved to
		/// Left 0.
		/// </summary>
		static protected void EnsureFormVisible(Form form)
		{
			Screen target = Screen.FromHandle(form.Handle);
			if (form.Top < target.Bounds.Top || form.Top + form.Height > target.Bounds.Top + target.Bounds.Height)
				form.Top = target.Bounds.Top;
			
			if (form.Left + form.Width - 60 < target.Bounds.Left || form.Left + 60 > target.Bounds.Left + target.Bounds.Width)
				form.Left = target.Bounds.Left;
		}
	}
}
