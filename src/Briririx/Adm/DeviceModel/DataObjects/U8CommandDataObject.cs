/*
 * Adds a command data object whose string argument is read as an unsigned byte. It has a shared
 * static template whose Default attribute is a notification-only command. A subclass also sets
 * FreezeBeforeWrite once prototype creation has finished.
 */
using System;

using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;

using Briririx.DataTypes;

namespace Briririx.Adm.DeviceModel.DataObjects
{
	/// <summary>
	/// Command data object with an unsigned 8 bit argument.
	/// </summary>
	public class U8CommandDataObject : CommandDataObject
	{
		public U8CommandDataObject() : base()
		{
			this._value = CommandValue.DefaultInstance;
		}

      public U8CommandDataObject(PrireLin.DataTypes.Command value) : base( value )
      {
      }

		public override DataObjectTemplate StaticTemplate
		{
			get { return GetStaticTemplate; }
		}

		public static DataObjectTemplate GetStaticTemplate
		{
			get { return Template.Instance(); }
		}

		/// <summary>
		/// Returns false and finishes the command with an error when the argument is not a whole
		/// number from 0 to 255. For example, "255" yields 255, "256" overflows, and "abc" fails to
		/// parse; on failure, value is left at 0.
		/// </summary>
		public bool GetU8Argument( out byte value )
		{
			value = 0;
			try
			{
				value = byte.Parse( this.Argument );
			}
			catch( System.FormatException )
			{
				ExecutionFinishedWithError();
				return false;
			}
			catch( System.OverflowException )
			{
				ExecutionFinishedWithError();
				return false;
			}
			return true;
		}

		private class Template : DataObjectTemplate
		{
			private Template()
				: base()
			{
				this.Parent = DataObjectBase.GetStaticTemplate;
				this.Name = "U8CommandDataObjectStaticTemplate";
        this.AddAttribute("Default", new U8CommandDataObject(new Command(ECommandState.NotificationOnly)));
			}
			private static Template _instance;
			/// <summary>
			/// Built on the first call and reused on every later call.
			/// </summary>
			public static DataObjectTemplate Instance()
			{
				if( _instance == null)
					_instance = new Template();
				return _instance;
			}
		}
	}

	public class SessionFreezingU8CommandDataObject : U8CommandDataObject
	{
		public SessionFreezingU8CommandDataObject() : base()
		{
		}
      public SessionFreezingU8CommandDataObject(PrireLin.DataTypes.Command value) : base( value )
      {
      }
		public override void PrototypeCreationFinished()
		{
			base.PrototypeCreationFinished ();
			// Set after the base call so it applies to the finished prototype.
			this.FreezeBeforeWrite = true;
		}
	}
}
