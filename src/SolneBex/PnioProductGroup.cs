/*
 * Adds PROFINET IO details to a PFDCP device as custom values. Static reading is staged: stage 0
 * requests the capability flags, stage 1 stores them and, if Basic is set, requests the instance
 * count and the first instance's identifiers, and stage 2 requests identifiers for the remaining
 * instances. ProcessStaticVariables then removes the entries it added before and adds fresh ones,
 * using the device stored by Initialize, so Initialize must run before it. No dynamic values are
 * read.
 */
namespace SolneBex
{
	using LORVINOR.FT.Communication;
	using LORVINOR.FT.Communication.Pfdcp;

	/// <summary>
	/// Product group extension for PROFINET IO.
	/// </summary>
	internal class PnioProductGroup : PfdcpProductGroupBase, IPfdcpCustomValuesAddin
	{
		/// <summary>
		/// Registered under this string; the registry lowercases keys, so a device group such as
		/// "pnio" also matches.
		/// </summary>
		public const string ProductGroupString = "PNIO";

		private const string CustomValuesGroup = "PFDCP - Profinet IO";

		private PfdcpDevice device;
		/// <summary>
		/// Read in stage 1 and used by stage 2 and ProcessStaticVariables; a derived class may
		/// preset it in its constructor.
		/// </summary>
		protected PfdcpPnioCapabilities capabilities;

		/// <summary>
		/// Does not register with a device, leaving that to the derived constructor.
		/// </summary>
		protected PnioProductGroup()
		{
			// used by derived classes
		}
        
		public PnioProductGroup(PfdcpDevice device)
		{
			// The constructor only registers; the device field is set later by Initialize.
			device.AddCustomValuesAddin(this);
		}

		#region IPfdcpProductGroupAddin Members

		/// <summary>
		/// Gets the product group string.
		/// </summary>
		public override string ProductGroup
		{
			get
			{
				return ProductGroupString;
			}
		}

		/// <summary>
		/// Called when the addin should get initialized.
		/// </summary>
		/// <param name="device">The device.</param>
		public void Initialize(PfdcpDevice device)
		{
			this.device = device;
		}

		/// <summary>
		/// Called after a static variables read to add product group specific keys to read for the next stage
		/// if more information should be acquired.
		/// </summary>
		/// <param name="stage">The stage number.</param>
		/// <param name="readStaticTask">The read task indending to work on the read static variables.</param>
		public virtual void ConfigureReadStaticTask(int stage, PfdcpDevice.CommTaskReadOptimizedStatic readStaticTask)
		{
			if (stage == 0)
			{
				readStaticTask.RootKeysToRead.Add("PnioCapabilities");
			}
			else if (stage == 1)
			{
				// Stored because the later stage and ProcessStaticVariables need it after this
				// read task's data.
				this.capabilities = (PfdcpPnioCapabilities)PfdcpCommunicationBaseClass.ReadUint32Value(this, readStaticTask.VariablesRead, "PnioCapabilities", true, 0);                
				if ((this.capabilities & PfdcpPnioCapabilities.Basic) != 0)
				{
					readStaticTask.RootKeysToRead.Add("PnioNumInstances");
					readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.DeviceId());
					readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.LocalIndex());
					readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.ManufacturerId());
				}
			}
			else if (stage == 2)
			{
				if ((this.capabilities & PfdcpPnioCapabilities.Basic) != 0)
				{
					uint numInstances = PfdcpCommunicationBaseClass.ReadUint32Value(this, readStaticTask.VariablesRead, "PnioNumInstances", false, 0);
					// E.g. 3 instances add keys for indices 1 and 2; the keys without an index
					// were requested in stage 1, and a count of 0 or 1 adds nothing.
					if (numInstances > 1)
					{
						for (uint ix = 1; ix < numInstances; ix++)
						{
							readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.DeviceId(ix));
							readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.LocalIndex(ix));
							readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.ManufacturerId(ix));
						}
					}
				}
			}
		}

		public void ConfigureReadDynamicTask(PfdcpDevice.CommTaskReadOptimizedDynamic readDynamicTask)
		{
			// Nothing really
		}

		public void ProcessStaticVariables(PfdcpVariableList deviceData)
		{
			// Remove custom values, if existing
			PfdcpCustomValue cv = device.DataInternal.CustomValues_["PnioCapabilities"];
			if (cv != null)
			{
				// The earlier PnioNumInstances entry tells how many per-instance entries to
				// remove, so a smaller new count leaves none behind; removal is tried only when
				// the capabilities entry exists.
				device.DataInternal.CustomValues_.Remove("PnioCapabilities");

				cv = device.DataInternal.CustomValues_["PnioNumInstances"];
				if (cv != null)
				{
					// The unboxing cast relies on the entry having been added with a uint value.
					uint numInstances = (uint)cv.Value;
					device.DataInternal.CustomValues_.Remove("PnioNumInstances");

					for (uint ix = 0; ix < numInstances; ix++)
					{
						device.DataInternal.CustomValues_.Remove(PfdcpKeys.Pnio.ManufacturerId(ix));
						device.DataInternal.CustomValues_.Remove(PfdcpKeys.Pnio.DeviceId(ix));
						device.DataInternal.CustomValues_.Remove(PfdcpKeys.Pnio.LocalIndex(ix));
					}
				}
			}

			// Add our custom values
			if (this.capabilities != 0)
			{
				device.DataInternal.CustomValues_.Add(new PfdcpCustomValue("PnioCapabilities", "PnioCapabilities", CustomValuesGroup, this.capabilities));

				// Only add additional properties if the device has the basic capability
				if ((this.capabilities & PfdcpPnioCapabilities.Basic) != 0)
				{
					uint numInstances = PfdcpCommunicationBaseClass.ReadUint32Value(this, deviceData, "PnioNumInstances", false, 0);
					device.DataInternal.CustomValues_.Add(new PfdcpCustomValue("PnioNumInstances", "PnioNumInstances", CustomValuesGroup, numInstances));

					// Each instance gives three entries, e.g. a count of 2 adds six; a missing
					// count reads as 0 and adds none.
					for (uint ix = 0; ix < numInstances; ix++)
					{
						device.DataInternal.CustomValues_.Add(new PfdcpCustomValue(PfdcpKeys.Pnio.ManufacturerId(ix), PfdcpKeys.Pnio.ManufacturerId(ix), CustomValuesGroup,
							PfdcpCommunicationBaseClass.ReadUint32Value(this, deviceData, PfdcpKeys.Pnio.ManufacturerId(ix), false, 0)));

						device.DataInternal.CustomValues_.Add(new PfdcpCustomValue(PfdcpKeys.Pnio.DeviceId(ix), PfdcpKeys.Pnio.DeviceId(ix), CustomValuesGroup,
							PfdcpCommunicationBaseClass.ReadUint32Value(this, deviceData, PfdcpKeys.Pnio.DeviceId(ix), false, 0)));

						device.DataInternal.CustomValues_.Add(new PfdcpCustomValue(PfdcpKeys.Pnio.LocalIndex(ix), PfdcpKeys.Pnio.LocalIndex(ix), CustomValuesGroup,
							PfdcpCommunicationBaseClass.ReadUint32Value(this, deviceData, PfdcpKeys.Pnio.LocalIndex(ix), false, 0)));
					}
				}
			}
		}

		/// <summary>
		/// Nothing dynamic is tracked, so this never reports a change.
		/// </summary>
		public void ProcessDynamicVariables(PfdcpVariableList deviceData, out bool dataChanged)
		{
			dataChanged = false;
		}

		#endregion
	}
}
