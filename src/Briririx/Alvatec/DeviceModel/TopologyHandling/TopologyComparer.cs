using System;
using System.Collections;

using Briririx.DataTypes.ALVATECTopology;

namespace Briririx.Alvatec.DeviceModel.TopologyHandling
{
	/// <summary>
	/// Compares an original and a new layout by Id. Elements are collected as found, so one port or
	/// module can appear in more than one list.
	/// </summary>
	public class TopologyComparer
	{
		private readonly ArrayList _changedElements;
		public ArrayList changedElements
		{
			get { return _changedElements; }
		}
		private readonly ArrayList _addedElements;
		public ArrayList addedElements
		{
			get { return _addedElements; }
		}
		private readonly ArrayList _removedElements;
		public ArrayList removedElements
		{
			get { return _removedElements; }
		}
		public TopologyComparer(TEAlvatec origTop, TEAlvatec newTop)
		{
			_changedElements = new ArrayList();
			_addedElements = new ArrayList();
			_removedElements = new ArrayList();

			// A changed device tag reports the whole new layout as changed.
			if(origTop.Tag != newTop.Tag)
				_changedElements.Add(newTop);

			//Ports find removed and changed elements
			foreach(TEPort port in origTop.Ports)
			{
				TEPort newPort = newTop.FindPort(port.Id);
				if(newPort != null)
				{
					// Modules are only compared when the two ports are unequal, so an equal port
					// pair contributes no module changes.
					if(!port.Equals(newPort))
					{
						if(!newPort.Address.Equals(port.Address) ||
							newPort.Tag != port.Tag)
						_changedElements.Add(newPort);

						//compare ADM-list
						foreach(TEAdm adm in port.ADMs)
						{
							TEAdm briririx = newPort.FindAdm(adm.Id);
							if(briririx != null)
							{
								if(!adm.Equals(briririx))
									_changedElements.Add(briririx);
							}
							else
								_removedElements.Add(adm);
						}
					}
				}
				else
				{
					// A removed port also removes all of its modules.
					_removedElements.Add(port);	
					//Alle ADMs diesen Ports müssen auch als gelöscht gekennzeichnet werden
					foreach(TEAdm adm in port.ADMs)
						_removedElements.Add(adm);
				}
			}

			//Ports find added eleements
			foreach(TEPort port in newTop.Ports)
			{
				TEPort origPort = origTop.FindPort(port.Id);
				if(origPort == null)
				{
					_addedElements.Add(port);
					// Every module under a new port counts as added; one moved here from another
					// port is listed as removed there as well.
					foreach(TEAdm adm in port.ADMs)
						_addedElements.Add(adm);
				}
				else
				{
					foreach(TEAdm adm in port.ADMs)
					{
						TEAdm origAdm = origPort.FindAdm(adm.Id);
						if(origAdm == null)
							_addedElements.Add(adm);
					}
				}
			}
		}
	}
}
