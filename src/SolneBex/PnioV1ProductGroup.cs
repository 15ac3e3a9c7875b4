namespace SolneBex
{
	using LORVINOR.FT.Communication;
	using LORVINOR.FT.Communication.Pfdcp;

	/// <summary>
	/// Product group extension for PROFINET IO V1.
	/// </summary>
	internal class PnioV1ProductGroup : PnioProductGroup
	{
		public const string ProductGroupString = "PNIO_V1";

		public PnioV1ProductGroup(PfdcpDevice device)
		{
			// A device that also advertises PNIO is handled by that group, so this instance is not
			// registered and its capabilities stay zero.
			foreach (string productGroupString in device.DataInternal.ProductGroup_)
			{
				if (productGroupString.ToLowerInvariant() == PnioProductGroup.ProductGroupString.ToLowerInvariant())
				{
					// Device advertises the newer PNIO product group. Ignore the old one.
					return;
				}
			}

			// V1 devices do not report capabilities, so these are assumed.
			this.capabilities = PfdcpPnioCapabilities.SingleInstanceFixed | PfdcpPnioCapabilities.Basic;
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
		/// Called after a static variables read to add product group specific keys to read for the next stage
		/// if more information should be acquired.
		/// </summary>
		/// <param name="stage">The stage number.</param>
		/// <param name="readStaticTask">The read task indending to work on the read static variables.</param>
		public override void ConfigureReadStaticTask(int stage, PfdcpDevice.CommTaskReadOptimizedStatic readStaticTask)
		{
			if (stage == 0)
			{
				// V1 reads the count and the instance 0 keys directly in stage 0, one stage
				// earlier than PNIO.
				readStaticTask.RequiredKeysToRead.Add("PnioNumInstances");
				readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.DeviceId());
				readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.LocalIndex());
				readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.ManufacturerId());
			}
			else if (stage == 1)
			{
				uint numInstances = PfdcpCommunicationBaseClass.ReadUint32Value(this, readStaticTask.VariablesRead, "PnioNumInstances", false, 0);
				if (numInstances > 1)
				{
					// Adds instances 1 to count-1; instance 0 was requested in stage 0.
					for (uint ix = 1; ix < numInstances; ix++)
					{
						readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.DeviceId(ix));
						readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.LocalIndex(ix));
						readStaticTask.RequiredKeysToRead.Add(PfdcpKeys.Pnio.ManufacturerId(ix));
					}
				}
			}
		}

		#endregion
	}
}
