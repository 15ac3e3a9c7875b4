/*
 * Converts objects between two parallel models of the same data: the ALVATECServer types, which
 * expose lowercase public fields and are filled field by field, and the AlleLix types, which are
 * read through PascalCase properties and built through constructors. Modbus requests and responses
 * are matched on their exact runtime type and rebuilt as the matching type on the other side.
 * Configuration, neighbour-discovery, scan, alarm and Hessian call data are converted by overloads
 * named for their direction, and nested values are handled by calling the overload for the element
 * type. The only reshaping is a flattening: each AlleLix port with its DMA list becomes one
 * ALVATECServer Config per DMA, and ConvertAlvatec2PF(Config[]) regroups those Configs into ports.
 * Every method is static and keeps no state, so calls can come in any order.
 */
using System;
using System.Collections;
using ALVATECServer;
using AlleLix;


namespace ALVATECServer
{
	/// <summary>
	/// Stateless holder for the conversion helpers. A null input gives a null result almost
	/// everywhere, and many array overloads also return null for an empty array, so callers must
	/// accept null where they might expect an empty array.
	/// </summary>
	public class ConvertAlleLix
	{
		/// <summary>
		/// Uses a chain of exact type tests rather than a virtual member, so every new request
		/// class needs its own branch here as well as in both request converters.
		/// </summary>
		public static MBFuncCode GetAlvatecFunctionCode(ALVATECServer.ModbusRequest req)
		{
			// Compares with == on System.Type, so a subclass of a listed request does not match
			// its base class and falls through to Unavailable.
			System.Type type = req.GetType();
			if (type == typeof(MBDiagnosticsReq))
			{
				return MBFuncCode.Diagnostics;
			}
			else if (type == typeof(MBReadEncapsulatedReq))
			{
				return MBFuncCode.EncapsulatedInterfaceTransport;
			}
			else if (type == typeof(MBReadExceptionStatusReq))
			{
				return MBFuncCode.ReadExceptionStatus;
			}
			else if (type == typeof(MBReadHoldingRegisterReq))
			{
				return MBFuncCode.ReadHoldingRegisters;
			}
			else if (type == typeof(MBReadInputRegisterReq))
			{
				return MBFuncCode.ReadInputRegisters;
			}
			else if (type == typeof(MBWriteMultipleRegisterReq))
			{
				return MBFuncCode.WriteMultipleRegisters;
			}
			else if (type == typeof(MBWriteSingleRegisterReq))
			{
				return MBFuncCode.WriteSingleRegisters;
			}
			else
			{
				return MBFuncCode.Unavailable;
			}
		}

		/// <summary>
		/// Builds an ALVATECServer request from an AlleLix one: the branch chosen by the concrete
		/// type copies that type's payload, then the shared header fields are copied once at the
		/// end.
		/// </summary>
		public static ALVATECServer.ModbusRequest GetAlvatecRequestObject(AlleLix.ModbusRequest source)
		{
			if (source == null)
			{
				return null;
			}
			System.Type type = source.GetType();

			ALVATECServer.ModbusRequest result = null;
			// Inside namespace ALVATECServer, an unqualified name resolves to the ALVATECServer
			// type when one exists. The plural names used below, such as
			// MBWriteMultipleRegistersReq, are read through PascalCase properties, which marks
			// them as the AlleLix side.
			if (type == typeof(AlleLix.MBReadExceptionStatusReq))
			{
				ALVATECServer.MBReadExceptionStatusReq target = new ALVATECServer.MBReadExceptionStatusReq();
				result = target;
			}
			else if (type == typeof(MBWriteMultipleRegistersReq))
			{
				ALVATECServer.MBWriteMultipleRegisterReq target = new ALVATECServer.MBWriteMultipleRegisterReq();
				MBWriteMultipleRegistersReq real = (MBWriteMultipleRegistersReq)source;
				target.quantity = real.Quantity;
				target.startingAddress = real.StartingAddress;
				// The register values go into a new array, so later changes to the source array do
				// not reach the target. The same is done for MEI data and diagnostics data below.
				target.registerValues = new ushort[real.RegisterValues.Length];
				real.RegisterValues.CopyTo(target.registerValues, 0);
				result = target;
			}
			else if (type == typeof(AlleLix.MBWriteSingleRegisterReq))
			{
				ALVATECServer.MBWriteSingleRegisterReq target = new ALVATECServer.MBWriteSingleRegisterReq();
				AlleLix.MBWriteSingleRegisterReq real = (AlleLix.MBWriteSingleRegisterReq)source;
				target.registerAddress = real.RegisterAddress;
				target.registerValue = real.RegisterValue;
				result = target;
			}
			else if (type == typeof(MBReadInputRegistersReq))
			{
				ALVATECServer.MBReadInputRegisterReq target = new ALVATECServer.MBReadInputRegisterReq();
				MBReadInputRegistersReq real = (MBReadInputRegistersReq)source;
				target.quantity = real.Quantity;
				target.startingAddress = real.StartingAddress;
				result = target;
			}
			else if (type == typeof(MBReadHoldingRegistersReq))
			{
				ALVATECServer.MBReadHoldingRegisterReq target = new ALVATECServer.MBReadHoldingRegisterReq();
				MBReadHoldingRegistersReq real = (MBReadHoldingRegistersReq)source;
				target.quantity = real.Quantity;
				target.startingAddress = real.StartingAddress;
				result = target;
			}
			else if (type == typeof(AlleLix.MBReadEncapsulatedReq))
			{
				ALVATECServer.MBReadEncapsulatedReq target = new ALVATECServer.MBReadEncapsulatedReq();
				AlleLix.MBReadEncapsulatedReq real = (AlleLix.MBReadEncapsulatedReq)source;
				target.meiType = real.MeiType;
				target.meiData = new byte[real.MeiData.Length];
				real.MeiData.CopyTo(target.meiData, 0);
				result = target;
			}
			else if (type == typeof(AlleLix.MBDiagnosticsReq))
			{		
				ALVATECServer.MBDiagnosticsReq target = new ALVATECServer.MBDiagnosticsReq();
				AlleLix.MBDiagnosticsReq real = (AlleLix.MBDiagnosticsReq)source;
				target.subFunction = real.SubFunction;
				target.data = new ushort[real.Data.Length];
				real.Data.CopyTo(target.data, 0);
				result = target;
			}
			// The header fields are copied only when a branch matched. An unknown request type
			// returns null, not a request with only its header filled.
			if (result != null)
			{
				result.maxRetries = source.MaxRetries;
				result.modbusAddress = source.ModbusAddress;
				result.reference = source.Reference;
			}
			return result;
		}


		/// <summary>
		/// Reverse of GetAlvatecRequestObject: each AlleLix request is built through its
		/// constructor, which receives the header fields (address, reference, retries) first and
		/// then the payload.
		/// </summary>
		public static AlleLix.ModbusRequest GetPFRequestObject(ALVATECServer.ModbusRequest source)
		{
			if (source == null)
			{
				return null;
			}
			System.Type type = source.GetType();

			AlleLix.ModbusRequest result = null;
			if (type == typeof(MBReadExceptionStatusReq))
			{
				// Read exception status carries no payload, so only the three header values are
				// passed.
				AlleLix.MBReadExceptionStatusReq target = new AlleLix.MBReadExceptionStatusReq(source.modbusAddress, source.reference, source.maxRetries);
				result = target;
			}
			else if (type == typeof(MBWriteMultipleRegisterReq))
			{
				MBWriteMultipleRegisterReq real = (MBWriteMultipleRegisterReq)source;
				// The array field is passed as is, with no copy made here. Argument order differs
				// between types: for writes the values come before the address, and for reads the
				// starting address comes before the quantity. Keep these orders when editing.
				AlleLix.MBWriteMultipleRegistersReq target = new AlleLix.MBWriteMultipleRegistersReq(real.modbusAddress, real.reference, real.maxRetries, real.registerValues, real.startingAddress);
				result = target;
			}
			else if (type == typeof(MBWriteSingleRegisterReq))
			{
				MBWriteSingleRegisterReq real = (MBWriteSingleRegisterReq)source;
				AlleLix.MBWriteSingleRegisterReq target = new AlleLix.MBWriteSingleRegisterReq(real.modbusAddress, real.reference, real.maxRetries, real.registerValue, real.registerAddress);
				result = target;
			}
			else if (type == typeof(MBReadInputRegisterReq))
			{
				MBReadInputRegisterReq real = (MBReadInputRegisterReq)source;
				AlleLix.MBReadInputRegistersReq target = new AlleLix.MBReadInputRegistersReq(real.modbusAddress, real.reference, real.maxRetries, real.startingAddress, real.quantity);
				result = target;
			}
			else if (type == typeof(MBReadHoldingRegisterReq))
			{
				MBReadHoldingRegisterReq real = (MBReadHoldingRegisterReq)source;
				AlleLix.MBReadHoldingRegistersReq target = new AlleLix.MBReadHoldingRegistersReq(real.modbusAddress, real.reference, real.maxRetries, real.startingAddress, real.quantity);
				result = target;
			}
			else if (type == typeof(MBReadEncapsulatedReq))
			{
				MBReadEncapsulatedReq real = (MBReadEncapsulatedReq)source;
				AlleLix.MBReadEncapsulatedReq target = new AlleLix.MBReadEncapsulatedReq(real.modbusAddress, real.reference, real.maxRetries, real.meiType, real.meiData);
				result = target;
			}
			else if (type == typeof(MBDiagnosticsReq))
			{		
				MBDiagnosticsReq real = (MBDiagnosticsReq)source;
				AlleLix.MBDiagnosticsReq target = new AlleLix.MBDiagnosticsReq(real.modbusAddress, real.reference, real.maxRetries, real.subFunction, real.data);
				result = target;
			}
			return result;
		}

		/// <summary>
		/// Converts an ALVATECServer response to AlleLix. correspondingRequest is used only by the
		/// exception branch, which needs the function code of the request that failed. Any response
		/// type not listed returns null.
		/// </summary>
		public static AlleLix.ModbusResponse GetModbusResponseObject(ALVATECServer.ModbusResponse source, AlleLix.ModbusRequest correspondingRequest)
		{
			if (source == null)
			{
				return null;
			}
			System.Type type = source.GetType();

			AlleLix.ModbusResponse result = null;
			if (type == typeof(MBReadExceptionStatusRes))
			{
				MBReadExceptionStatusRes real = (MBReadExceptionStatusRes)source;
				AlleLix.MBReadExceptionStatusRes target = new AlleLix.MBReadExceptionStatusRes(real.modbusAddress, real.reference, real.outputData);
				result = target;
			}
			else if (type == typeof(MBWriteMultipleRegisterRes))
			{
				MBWriteMultipleRegisterRes real = (MBWriteMultipleRegisterRes)source;
				AlleLix.MBWriteMultipleRegistersRes target = new AlleLix.MBWriteMultipleRegistersRes(real.modbusAddress, real.reference, real.startingAddress, real.quantityRegisters);
				result = target;
			}
			else if (type == typeof(MBWriteSingleRegisterRes))
			{
				MBWriteSingleRegisterRes real = (MBWriteSingleRegisterRes)source;
				AlleLix.MBWriteSingleRegisterRes target = new AlleLix.MBWriteSingleRegisterRes(real.modbusAddress, real.reference, real.startingAddress, real.registerValue);
				result = target;
			}
			else if (type == typeof(MBReadInputRegisterRes))
			{
				MBReadInputRegisterRes real = (MBReadInputRegisterRes)source;
				AlleLix.MBReadInputRegistersRes target = new AlleLix.MBReadInputRegistersRes(real.modbusAddress, real.reference, real.inData);
				result = target;
			}
			else if (type == typeof(MBReadHoldingRegisterRes))
			{
				MBReadHoldingRegisterRes real = (MBReadHoldingRegisterRes)source;
				AlleLix.MBReadHoldingRegistersRes target = new AlleLix.MBReadHoldingRegistersRes(real.modbusAddress, real.reference, real.inData);
				result = target;
			}
			else if (type == typeof(MBReadEncapsulatedRes))
			{
				MBReadEncapsulatedRes real = (MBReadEncapsulatedRes)source;
				AlleLix.MBReadEncapsulatedRes target = new AlleLix.MBReadEncapsulatedRes(real.modbusAddress, real.reference, real.meiType, real.meiData);
				result = target;
			}
			else if (type == typeof(MBDiagnosticsRes))
			{		
				MBDiagnosticsRes real = (MBDiagnosticsRes)source;
				AlleLix.MBDiagnosticsRes target = new AlleLix.MBDiagnosticsRes(real.modbusAddress, real.reference, real.inData, real.subFunction);
				result = target;
			}
			else if (type == typeof(MBExceptionRes))
			{		
				MBExceptionRes real = (MBExceptionRes)source;
				// Unavailable (0) is used as the function code when no request is supplied.
				AlleLix.MBFuncCode functionCode = AlleLix.MBFuncCode.Unavailable;
				if (correspondingRequest != null)
				{
					functionCode = correspondingRequest.FunctionCode;
				}
				AlleLix.MBExceptionRes target;
				// lockedBy is nullable. When it has a value, it is unwrapped with a cast and the
				// constructor overload that takes it is used; when it is null, the shorter
				// overload is called so no value is invented.
				if (real.error.lockedBy != null)
				{
					target = new AlleLix.MBExceptionRes(real.modbusAddress, real.reference, real.error.errorCode, real.error.exceptionCode, real.error.meiType, (uint)real.error.lockedBy, functionCode);
				}
				else
				{
					target = new AlleLix.MBExceptionRes(real.modbusAddress, real.reference, real.error.errorCode, real.error.exceptionCode, real.error.meiType, functionCode);
				}
				result = target;
			}
			return result;
		}

		/// <summary>
		/// Converts an AlleLix response to ALVATECServer. This overload takes one parameter, which
		/// tells it apart from the two-parameter one above. Each branch also sets functionCode,
		/// because the ALVATECServer object carries it as a plain field and the code is fixed by
		/// the response type.
		/// </summary>
		public static ALVATECServer.ModbusResponse GetModbusResponseObject(AlleLix.ModbusResponse source)
		{
			if (source == null)
			{
				return null;
			}
			System.Type type = source.GetType();

			ALVATECServer.ModbusResponse result = null;
			if (type == typeof(AlleLix.MBReadExceptionStatusRes))
			{
				AlleLix.MBReadExceptionStatusRes real = (AlleLix.MBReadExceptionStatusRes)source;
				ALVATECServer.MBReadExceptionStatusRes target = new ALVATECServer.MBReadExceptionStatusRes();
				target.functionCode = MBFuncCode.ReadExceptionStatus;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.outputData = real.OutputData;
				result = target;
			}
			else if (type == typeof(MBWriteMultipleRegistersRes))
			{
				AlleLix.MBWriteMultipleRegistersRes real = (AlleLix.MBWriteMultipleRegistersRes)source;
				ALVATECServer.MBWriteMultipleRegisterRes target = new ALVATECServer.MBWriteMultipleRegisterRes();
				target.functionCode = MBFuncCode.WriteMultipleRegisters;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.startingAddress = real.StartingAddress;
				target.quantityRegisters = real.QuantityRegisters;
				result = target;
			}
			else if (type == typeof(AlleLix.MBWriteSingleRegisterRes))
			{
				AlleLix.MBWriteSingleRegisterRes real = (AlleLix.MBWriteSingleRegisterRes)source;
				ALVATECServer.MBWriteSingleRegisterRes target = new ALVATECServer.MBWriteSingleRegisterRes();
				target.functionCode = MBFuncCode.WriteSingleRegisters;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.startingAddress = real.StartingAddress;
				target.registerValue = real.RegisterValue;
				result = target;
			}
			else if (type == typeof(MBReadInputRegistersRes))
			{
				MBReadInputRegistersRes real = (MBReadInputRegistersRes)source;
				ALVATECServer.MBReadInputRegisterRes target = new ALVATECServer.MBReadInputRegisterRes();
				target.functionCode = MBFuncCode.ReadInputRegisters;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				// Register data is copied into a freshly sized array. For example, an InData of
				// length 3 produces a new ushort[3] holding the same three values.
				target.inData = new ushort[real.InData.Length];
				real.InData.CopyTo(target.inData, 0);
				result = target;
			}
			else if (type == typeof(MBReadHoldingRegistersRes))
			{
				MBReadHoldingRegistersRes real = (MBReadHoldingRegistersRes)source;
				ALVATECServer.MBReadHoldingRegisterRes target = new ALVATECServer.MBReadHoldingRegisterRes();
				target.functionCode = MBFuncCode.ReadHoldingRegisters;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.inData = new ushort[real.InData.Length];
				real.InData.CopyTo(target.inData, 0);
				result = target;
			}
			else if (type == typeof(AlleLix.MBReadEncapsulatedRes))
			{
				AlleLix.MBReadEncapsulatedRes real = (AlleLix.MBReadEncapsulatedRes)source;
				ALVATECServer.MBReadEncapsulatedRes target = new ALVATECServer.MBReadEncapsulatedRes();
				target.functionCode = MBFuncCode.EncapsulatedInterfaceTransport;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.meiType = real.MeiType;
				target.meiData = new byte[real.MeiData.Length];
				real.MeiData.CopyTo(target.meiData, 0);
				result = target;
			}
			else if (type == typeof(AlleLix.MBDiagnosticsRes))
			{		
				AlleLix.MBDiagnosticsRes real = (AlleLix.MBDiagnosticsRes)source;
				ALVATECServer.MBDiagnosticsRes target = new ALVATECServer.MBDiagnosticsRes();
				target.functionCode = MBFuncCode.Diagnostics;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.inData = new ushort[real.InData.Length];
				real.InData.CopyTo(target.inData, 0);
				target.subFunction = real.SubFunction;
				result = target;
			}
			else if (type == typeof(AlleLix.MBExceptionRes))
			{
				AlleLix.MBExceptionRes real = (AlleLix.MBExceptionRes)source;
				ALVATECServer.MBExceptionRes target = new ALVATECServer.MBExceptionRes();
				// Exception responses are tagged ModbusException here, whatever request caused
				// them; the original request's code is not kept in this direction.
				target.functionCode = MBFuncCode.ModbusException;
				target.modbusAddress = real.ModbusAddress;
				target.reference = real.Reference;
				target.error = new ALVATECServer.MBError();
				target.error.errorCode = real.Error.ErrorCode;
				target.error.exceptionCode = real.Error.ExceptionCode;
				target.error.meiType = real.Error.MeiType;
				target.error.lockedBy = real.Error.LockedBy;
				// The Specified flag is always set to true, so lockedBy counts as present even
				// when it was copied with no value.
				target.error.lockedBySpecified = true;		
				result = target;
			}
			return result;
		}

		// conversions
		public static DmaHandle ConvertPF2Alvatec(AlleLix.DmaHandle dma)
		{
			// Copies the scalar DMA fields one to one. The four node segments go through the
			// Node[] overload, which turns an empty segment into null.
			if (dma == null)
				return null;

			DmaHandle dest = new DmaHandle();
			dest.dmaAddress = dma.DmaAddress;
			dest.tag = dma.Tag;
			dest.tagSeg1 = dma.TagSeg1;
			dest.tagSeg2 = dma.TagSeg2;
			dest.tagSeg3 = dma.TagSeg3;
			dest.tagSeg4 = dma.TagSeg4;
			dest.nodesSeg1 = ConvertPF2Alvatec(dma.NodesSeg1);
			dest.nodesSeg2 = ConvertPF2Alvatec(dma.NodesSeg2);
			dest.nodesSeg3 = ConvertPF2Alvatec(dma.NodesSeg3);
			dest.nodesSeg4 = ConvertPF2Alvatec(dma.NodesSeg4);
			return dest;
		}

		public static PortHandle ConvertPF2Alvatec(AlleLix.PortHandle port)
		{
			if (port == null)
				return null;

			PortHandle dest = new PortHandle();
			dest.name = port.Name;
			dest.tag = port.Tag;
			
			return dest;
		}

		public static Node ConvertPF2Alvatec(AlleLix.Node node)
		{
			if (node == null)
				return null;

			Node dest = new Node();
			dest.address = node.Address;
			dest.tag = node.Tag;
			dest.devId = node.DevId;
			dest.flags = node.Flags;
			return dest;
		}

		public static Node[] ConvertPF2Alvatec(AlleLix.Node[] nodes)
		{
			// Both null and empty input give null. The reverse overload keeps an empty array
			// empty, so an empty segment does not come back the same after a round trip.
			if (nodes == null || nodes.Length == 0)
				return null;

			Node[] dest = new Node[nodes.Length];
			for (int i = 0; i< nodes.Length; i++)
			{
				dest[i] = ConvertPF2Alvatec(nodes[i]);
			}
			return dest;
		}

		/// <summary>
		/// Flattens one port into Config entries, one per DMA, each repeating the port. For
		/// example, a port with DMAs d1 and d2 yields [port/d1, port/d2].
		/// </summary>
		public static Config[] ConvertPF2Alvatec(AlleLix.ConfigPort port)
		{
			if (port == null)
				return null;

			ArrayList destList = new ArrayList();
			AlleLix.PortHandle pfPort = port.Port;

			// A port with no DMAs still yields one entry, with a null dmaHandle, so the port is
			// not lost.
			if (port.Dmas == null || port.Dmas.Length == 0)
			{
				Config destConfig = new Config();
				destConfig.dmaHandle = null;
				destConfig.portHandle = ConvertPF2Alvatec(pfPort);
				destList.Add(destConfig);
			}
			else
			{
				foreach (AlleLix.DmaHandle dma in port.Dmas)
				{
					Config destConfig = new Config();
					destConfig.dmaHandle = ConvertPF2Alvatec(dma);
					// The port is converted again for each entry, so every Config gets its own
					// PortHandle instance rather than one shared instance.
					destConfig.portHandle = ConvertPF2Alvatec(pfPort);
					destList.Add(destConfig);
				}
			}
			// ToArray with the element type is needed to get a typed Config[] from the untyped
			// ArrayList.
			return (Config[])destList.ToArray(typeof(Config));
		}

		/// <summary>
		/// Does the same flattening as the single-port overload across all ports, keeping the port
		/// order and then the DMA order. ConvertAlvatec2PF(Config[]) relies on this grouping to rebuild
		/// the ports.
		/// </summary>
		public static Config[] ConvertPF2Alvatec(AlleLix.ConfigPort[] ports)
		{
			// Example: ports A with DMAs d1 and d2 and B with none give [A/d1, A/d2, B/null]. All
			// entries for a port stay next to each other, which the regrouping relies on.
			if (ports == null)
				return null;

			ArrayList destList = new ArrayList();
			foreach (AlleLix.ConfigPort port in ports)
			{
				AlleLix.PortHandle pfPort = port.Port;

				if (port.Dmas == null || port.Dmas.Length == 0)
				{
					Config destConfig = new Config();
					destConfig.dmaHandle = null;
					destConfig.portHandle = ConvertPF2Alvatec(pfPort);
					destList.Add(destConfig);
				}
				else
				{
					foreach (AlleLix.DmaHandle dma in port.Dmas)
					{
						Config destConfig = new Config();
						destConfig.dmaHandle = ConvertPF2Alvatec(dma);
						destConfig.portHandle = ConvertPF2Alvatec(pfPort);
						destList.Add(destConfig);
					}
				}
			}
			return (Config[])destList.ToArray(typeof(Config));
		}

		public static ALVATECConfig ConvertPF2Alvatec(AlleLix.ALVATECConfig pfConfig)
		{
			if (pfConfig == null)
				return null;

			ALVATECConfig dest = new ALVATECConfig();
			// The revision and tag are copied directly. The port list is flattened through the
			// ConfigPort[] overload.
			dest.nConfigRevision = pfConfig.ConfigRevision;
			dest.tagALVATEC = pfConfig.AlvatecTag;
			dest.nConfigType = (uint)pfConfig.ConfigType; // workerparam doesn't accept enums it seems
			// The Specified flag is set with the value so that nConfigType counts as present.
			dest.nConfigTypeSpecified = true;
			dest.pArrConfig = ConvertPF2Alvatec(pfConfig.Config);
			return dest;
		}

		public static FindNeighboursStatus ConvertPF2Alvatec(AlleLix.FindNeighboursStatus pfFns)
		{
			if (pfFns == null)
				return null;

			FindNeighboursStatus dest = new FindNeighboursStatus();
			// The subnets go through the NeighboursNet[] overload, so an empty subnet list arrives
			// as null.
			dest.result = pfFns.Result;
			dest.subnets = ConvertPF2Alvatec(pfFns.Subnets);
			return dest;
		}

		public static NeighboursNet[] ConvertPF2Alvatec(AlleLix.NeighboursNet[] nets)
		{
			if (nets == null || nets.Length == 0)
				return null;

			NeighboursNet[] dest = new NeighboursNet[nets.Length];
			for (int i = 0; i < nets.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(nets[i]);
			}
			return dest;
		}

		public static NeighboursNet ConvertPF2Alvatec(AlleLix.NeighboursNet pfNn)
		{
			if (pfNn == null)
				return null;

			NeighboursNet dest = new NeighboursNet();
			dest.status = pfNn.Status;
			dest.name = pfNn.Name;
			dest.isLocal = pfNn.IsLocal;
			dest.diagGateways = ConvertPF2Alvatec(pfNn.DiagGateways);
			return dest;
		}

		public static DiagGateway[] ConvertPF2Alvatec(AlleLix.DiagGateway[] dgws)
		{
			if (dgws == null || dgws.Length == 0)
				return null;

			DiagGateway[] dest = new DiagGateway[dgws.Length];
			for (int i = 0; i < dgws.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(dgws[i]);
			}
			return dest;
		}

		public static DiagGateway ConvertPF2Alvatec(AlleLix.DiagGateway pfDgw)
		{
			if (pfDgw == null)
				return null;

			DiagGateway dest = new DiagGateway();
			dest.ipv4address = pfDgw.Ipv4address;  
			dest.ipv4netmask = pfDgw.Ipv4netmask;   
			dest.ipv4gw = pfDgw.Ipv4gw;        
			dest.dhcpv4Enabled = pfDgw.Dhcpv4Enabled;    
			dest.serial = pfDgw.Serial;        
			dest.tag = pfDgw.Tag;           
			dest.swRevision = pfDgw.SwRevision;    
			dest.ipv4LockedBy = pfDgw.Ipv4LockedBy;   
			dest.macAddress = pfDgw.MacAddr;      
			dest.ipv4AdrSource = pfDgw.Ipv4AdrSource; 
			dest.unicastOK = pfDgw.UnicastOK;      
			dest.productGroup = pfDgw.ProductGroup;   
			dest.productType = pfDgw.ProductType;    
			return dest;
		}

		public static ScanPortSettings[] ConvertPF2Alvatec(AlleLix.ScanPortSettings[] settings)
		{
			if (settings == null || settings.Length == 0)
				return null;

			ScanPortSettings[] dest = new ScanPortSettings[settings.Length];
			for (int i = 0; i < settings.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(settings[i]);
			}
			return dest;
		}

		public static ScanPortSettings ConvertPF2Alvatec(AlleLix.ScanPortSettings pfSettings)
		{
			if (pfSettings == null)
				return null;
			ScanPortSettings dest = new ScanPortSettings();
			dest.portHandle = ConvertPF2Alvatec(pfSettings.Port);
			dest.startAddress = pfSettings.StartAddress;
			dest.endAddress = pfSettings.EndAddress;
			return dest;
		}

		public static HessianObject[] ConvertPF2Alvatec(AlleLix.HessianObject[] objs)
		{
			if (objs == null || objs.Length == 0)
				return null;

			HessianObject[] dest = new HessianObject[objs.Length];
			for (int i = 0; i < objs.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(objs[i]);
			}
			return dest;			
		}
		/// <summary>
		/// The payload is copied into a new byte array of the same length, so the result does not
		/// share the source's buffer.
		/// </summary>
		public static HessianObject ConvertPF2Alvatec(AlleLix.HessianObject pfHObj)
		{
			if (pfHObj == null)
				return null;

			HessianObject dest = new HessianObject();
			dest.dataType = pfHObj.DataType;
			dest.data = new byte[pfHObj.Data.Length];
			pfHObj.Data.CopyTo(dest.data, 0);
			return dest;
		}

		public static HessianCallData[] ConvertPF2Alvatec(AlleLix.HessianCallData[] calls)
		{
			if (calls == null || calls.Length == 0)
				return null;
			HessianCallData[] dest = new HessianCallData[calls.Length];
			for (int i = 0; i < calls.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(calls[i]);
			}
			return dest;
		}

		public static HessianCallData ConvertPF2Alvatec(AlleLix.HessianCallData pfCalls)
		{
			if (pfCalls == null)
				return null;

			HessianCallData dest = new HessianCallData();
			dest.functionName = pfCalls.FunctionName;
			// Parameters go through the HessianObject[] overload, so a call with no parameters
			// gets null, not an empty array.
			dest.parameters = ConvertPF2Alvatec(pfCalls.Parameters);
			return dest;
		}

		public static HessianCallResponseData[] ConvertPF2Alvatec(AlleLix.HessianCallResponseData[] pfCallResponses)
		{
			if (pfCallResponses == null || pfCallResponses.Length == 0)
				return null;
			HessianCallResponseData[] dest = new HessianCallResponseData[pfCallResponses.Length];
			for (int i = 0; i < pfCallResponses.Length; ++i)
			{
				dest[i] = ConvertPF2Alvatec(pfCallResponses[i]);
			}
			return dest;
		}

		public static HessianCallResponseData ConvertPF2Alvatec(AlleLix.HessianCallResponseData pfCallResponse)
		{
			if (pfCallResponse == null)
				return null;

			HessianCallResponseData dest = new HessianCallResponseData();
			dest.result = pfCallResponse.Result;
			// The response object goes through the single HessianObject overload, so a null
			// response object stays null.
			dest.responseObject = ConvertPF2Alvatec(pfCallResponse.ResponseObject);
			return dest;
		}


		// Reverse conversions
		public static AlleLix.Revision ConvertAlvatec2PF(Revision revision)
		{
			// Uses a nullable local instead of an early return, but the effect is the same: null
			// in, null out.
			AlleLix.Revision dest = null;
			if (revision != null)
			{
				dest = new AlleLix.Revision(revision.protocolRevision, revision.protocolSubRevision, revision.swRevision, revision.name);
			}
			return dest;
		}

		public static AlleLix.DmaHandle ConvertAlvatec2PF(ALVATECServer.DmaHandle dma)
		{
			if (dma == null)
				return null;

			byte dmaAddress = dma.dmaAddress;
			string s = dma.tag;
			// The four segment tags are packed into one string array in segment order 1 to 4, and
			// the four node arrays are converted separately in the same order.
			return new AlleLix.DmaHandle(dmaAddress, s,
				new string[]{dma.tagSeg1, dma.tagSeg2, dma.tagSeg3, dma.tagSeg4},
				ConvertAlvatec2PF(dma.nodesSeg1), ConvertAlvatec2PF(dma.nodesSeg2), ConvertAlvatec2PF(dma.nodesSeg3), ConvertAlvatec2PF(dma.nodesSeg4));
		}

		public static AlleLix.PortHandle ConvertAlvatec2PF(ALVATECServer.PortHandle port)
		{
			if (port == null)
				return null;

			return new AlleLix.PortHandle(port.name, port.tag);
		}

		public static AlleLix.PortHandle[] ConvertAlvatec2PF(ALVATECServer.PortHandle[] ports)
		{
			if (ports == null)
				return null;

			// The length is kept and null entries stay null, so an empty input gives an empty
			// array.
			AlleLix.PortHandle[] dest = new AlleLix.PortHandle[ports.Length];
			for (int i = 0; i < ports.Length; i++)
			{
				dest[i] = ConvertAlvatec2PF(ports[i]);
			}
			return dest;
		}

		public static AlleLix.Node ConvertAlvatec2PF(Node node)
		{
			if (node == null)
				return null;

			return new AlleLix.Node(node.address, node.tag, node.devId, node.flags);
		}

		public static AlleLix.Node[] ConvertAlvatec2PF(Node[] nodes)
		{
			if (nodes == null)
				return null;

			// Only null maps to null here. An empty node array stays empty, unlike the forward
			// overload.
			AlleLix.Node[] dest = new AlleLix.Node[nodes.Length];
			for (int i = 0; i < nodes.Length; i++)
			{
				dest[i] = ConvertAlvatec2PF(nodes[i]);
			}
			return dest;
		}

		public static AlleLix.Alarm ConvertAlvatec2PF(ALVATECServer.Alarm alarm)
		{
			AlleLix.Alarm dest = null;
			if (alarm != null)
			{
				// The segment last-alarm times and error info are passed without conversion. Port,
				// DMA and segment failures go through their own overloads.
				dest = new AlleLix.Alarm(ConvertAlvatec2PF(alarm.portHandle), ConvertAlvatec2PF(alarm.dmaHandle), alarm.status, ConvertAlvatec2PF(alarm.segmentFailures), alarm.segmentLastAlarmTimes, alarm.errorInfo);
			}
			return dest;
		}

		public static AlleLix.Alarm[] ConvertAlvatec2PF(ALVATECServer.Alarm[] alarms)
		{
			if (alarms == null)
				return null;
			AlleLix.Alarm[] dest = new AlleLix.Alarm[alarms.Length];
			for (int i = 0; i < alarms.Length; i++)
			{
				dest[i] = ConvertAlvatec2PF(alarms[i]);
			}
			return dest;
		}

		public static AlleLix.ESFailure ConvertAlvatec2PF(ALVATECServer.ESFailure failure)
		{
			AlleLix.ESFailure dest = null;
			if (failure != null)
			{
				// Only failures with no concerned elements can be converted; they get an empty
				// topology-element array. A failure that lists elements makes this method throw
				// ApplicationException.
				if (failure.concernedElements == null || failure.concernedElements.Length == 0)
				{
					dest = new AlleLix.ESFailure(failure.id, failure.rate, new AlleLix.ESMessage(failure.failureMsg.id, failure.failureMsg.text), new AlleLix.ESMessage(failure.instructionMsg.id, failure.instructionMsg.text), new AlleLix.ESTopologyElement[0]);
				}
				else
				{
					throw new ApplicationException("Cannot convert ESTopologyElements yet");
				}
			}
			return dest;
		}

		public static AlleLix.ESFailure[] ConvertAlvatec2PF(ALVATECServer.ESFailure[] failures)
		{
			if (failures == null)
				return null;
			AlleLix.ESFailure[] dest = new AlleLix.ESFailure[failures.Length];
			for (int i = 0; i < failures.Length; i++)
			{
				// An exception from one element is not caught here, so a single failure with
				// concerned elements stops conversion of the whole array.
				dest[i] = ConvertAlvatec2PF(failures[i]);
			}
			return dest;
		}

		/// <summary>
		/// Rebuilds ports from a flat Config list by grouping runs of entries that are next to each
		/// other and share a port name. Example: names A, A, B give ports A with two DMAs and B
		/// with one. A, B, A gives three ports, because grouping only looks at the previous entry.
		/// </summary>
		public static AlleLix.ConfigPort[] ConvertAlvatec2PF(ALVATECServer.Config[] dmas)
		{
			if (dmas == null)
				return null;

			ArrayList destList = new ArrayList();

			ArrayList currentDmaList = new ArrayList();
			string currentPortName = "";
			string currentPortTag = "";
			foreach (ALVATECServer.Config dma in dmas)
			{
				// A group is closed only when the name changes and something has been collected.
				// The Count check stops the first entry from closing an empty group under the
				// starting name.
				if (dma.portHandle.name != currentPortName && currentDmaList.Count > 0)
				{				
					AlleLix.PortHandle portHandle = new AlleLix.PortHandle(currentPortName, currentPortTag);
					AlleLix.ConfigPort destConfig = new AlleLix.ConfigPort(portHandle, (AlleLix.DmaHandle[])currentDmaList.ToArray(typeof(AlleLix.DmaHandle)));
					destList.Add(destConfig);
					currentDmaList.Clear();
				}
				currentPortName = dma.portHandle.name;
				// The tag is taken from the latest entry, so a group's port tag is that of its
				// last Config.
				currentPortTag = dma.portHandle.tag;
				// A Config whose dmaHandle is null converts to null and is still added. A port
				// flattened without DMAs therefore comes back with a one-element array holding
				// null.
				AlleLix.DmaHandle destDma = ConvertAlvatec2PF(dma.dmaHandle);
				currentDmaList.Add(destDma);
			}
			// After the loop, the last group has not been closed yet, so it is added here.
			if (currentDmaList.Count > 0)
			{				
				AlleLix.PortHandle portHandle = new AlleLix.PortHandle(currentPortName, currentPortTag);
				AlleLix.ConfigPort destConfig = new AlleLix.ConfigPort(portHandle, (AlleLix.DmaHandle[])currentDmaList.ToArray(typeof(AlleLix.DmaHandle)));
				destList.Add(destConfig);
			}
			return (AlleLix.ConfigPort[])destList.ToArray(typeof(AlleLix.ConfigPort));
		}

		public static AlleLix.ALVATECConfig ConvertAlvatec2PF(ALVATECServer.ALVATECConfig alvatecConfig)
		{
			if (alvatecConfig == null)
				return null;

			AlleLix.ConfigPort[] pfPorts = ConvertAlvatec2PF(alvatecConfig.pArrConfig);
			// Default is used when the numeric type is missing or is not a defined ConfigType
			// value. GetValueOrDefault turns a missing value into 0 before the check.
			AlleLix.ConfigType configType = AlleLix.ConfigType.Default;
			// Web service doesn't accept value type enums
			if (Enum.IsDefined(typeof(AlleLix.ConfigType), alvatecConfig.nConfigType.GetValueOrDefault()))
				configType = (AlleLix.ConfigType)alvatecConfig.nConfigType.GetValueOrDefault();
			return new AlleLix.ALVATECConfig(alvatecConfig.tagALVATEC, alvatecConfig.nConfigRevision, configType, pfPorts);
		}

		public static AlleLix.MBError ConvertAlvatec2PF(ALVATECServer.MBError err)
		{
			if (err == null)
				return null;

			AlleLix.MBError dest;
			if (err.lockedBy != null)
			{
				// Same nullable lockedBy handling as in GetModbusResponseObject: the longer
				// constructor is used only when a lock owner is present.
				dest = new AlleLix.MBError(err.errorCode, err.exceptionCode, err.meiType, (uint)err.lockedBy);
			}
			else
			{
				dest = new AlleLix.MBError(err.errorCode, err.exceptionCode, err.meiType);
			}
			return dest;
		}


		public static AlleLix.FindNeighboursStatus ConvertAlvatec2PF(ALVATECServer.FindNeighboursStatus alvatecFns)
		{
			if (alvatecFns == null)
				return null;

			// The subnets go through the array overload below, so an empty list becomes null.
			return new AlleLix.FindNeighboursStatus(alvatecFns.result, ConvertAlvatec2PF(alvatecFns.subnets));
		}

		/// <summary>
		/// Empty arrays become null in this direction as well, matching ConvertPF2Alvatec for neighbour
		/// nets.
		/// </summary>
		public static AlleLix.NeighboursNet[] ConvertAlvatec2PF(ALVATECServer.NeighboursNet[] nets)
		{
			if (nets == null || nets.Length == 0)
				return null;

			AlleLix.NeighboursNet[] dest = new AlleLix.NeighboursNet[nets.Length];
			for (int i = 0; i < nets.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(nets[i]);
			}
			return dest;
		}

		public static AlleLix.NeighboursNet ConvertAlvatec2PF(ALVATECServer.NeighboursNet alvatecNn)
		{
			if (alvatecNn == null)
				return null;

			// The constructor takes name and status before the gateways, with isLocal last, which
			// is not the order the fields are read in.
			return new AlleLix.NeighboursNet(alvatecNn.name, alvatecNn.status, ConvertAlvatec2PF(alvatecNn.diagGateways), alvatecNn.isLocal);
		}

		public static AlleLix.DiagGateway[] ConvertAlvatec2PF(ALVATECServer.DiagGateway[] dgws)
		{
			if (dgws == null || dgws.Length == 0)
				return null;

			AlleLix.DiagGateway[] dest = new AlleLix.DiagGateway[dgws.Length];
			for (int i = 0; i < dgws.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(dgws[i]);
			}
			return dest;
		}

		public static AlleLix.DiagGateway ConvertAlvatec2PF(ALVATECServer.DiagGateway alvatecDgw)
		{
			if (alvatecDgw == null)
				return null;

			// The constructor starts with tag, serial and software revision, then the IPv4
			// settings, not the field order of the forward copy. Keep these positions when adding
			// fields.
			return new AlleLix.DiagGateway(alvatecDgw.tag, alvatecDgw.serial, alvatecDgw.swRevision, alvatecDgw.ipv4address, alvatecDgw.ipv4netmask, alvatecDgw.ipv4gw, alvatecDgw.dhcpv4Enabled, alvatecDgw.ipv4LockedBy, alvatecDgw.macAddress, alvatecDgw.ipv4AdrSource, alvatecDgw.unicastOK, alvatecDgw.productGroup, alvatecDgw.productType);
		}

		public static AlleLix.ScanPortResult[] ConvertAlvatec2PF(ScanPortResult[] res)
		{
			if (res == null || res.Length == 0)
				return null;

			AlleLix.ScanPortResult[] dest = new AlleLix.ScanPortResult[res.Length];
			for (int i = 0; i < res.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(res[i]);
			}
			return dest;
		}

		/// <summary>
		/// The scan result holds a single port, so the dmaConfig list is regrouped and only its
		/// first port is kept.
		/// </summary>
		public static AlleLix.ScanPortResult ConvertAlvatec2PF(ScanPortResult alvatecRes)
		{
			if (alvatecRes == null)
				return null;
			AlleLix.ConfigPort[] configPorts = ConvertAlvatec2PF(alvatecRes.dmaConfig);
			AlleLix.ConfigPort config;
			// The scan result keeps only the first rebuilt port. When dmaConfig is null, configPorts is
			// null and this dereference throws.
			if (configPorts.Length > 0)
				config = configPorts[0];
			else
				config = new AlleLix.ConfigPort(null, new AlleLix.DmaHandle[]{});

			return new AlleLix.ScanPortResult(alvatecRes.result, config);
		}

		public static AlleLix.HessianObject[] ConvertAlvatec2PF(HessianObject[] alvatec)
		{
			if (alvatec == null || alvatec.Length == 0)
				return null;

			AlleLix.HessianObject[] dest = new AlleLix.HessianObject[alvatec.Length];
			for (int i = 0; i < alvatec.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(alvatec[i]);
			}
			return dest;
		}

		public static AlleLix.HessianObject ConvertAlvatec2PF(HessianObject alvatec)
		{
			if (alvatec == null)
				return null;

			// A null payload stays null. Otherwise Clone gives the AlleLix object its own copy of
			// the bytes.
			byte[] xdata = null;
			if (alvatec.data != null)
				xdata = (byte[])alvatec.data.Clone();
			return new AlleLix.HessianObject(alvatec.dataType, xdata);
		}
		public static AlleLix.HessianCallData[] ConvertAlvatec2PF(HessianCallData[] alvatec)
		{
			if (alvatec == null || alvatec.Length == 0)
				return null;

			AlleLix.HessianCallData[] dest = new AlleLix.HessianCallData[alvatec.Length];
			for (int i = 0; i < alvatec.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(alvatec[i]);
			}
			return dest;
		}

		public static AlleLix.HessianCallData ConvertAlvatec2PF(HessianCallData alvatec)
		{
			if (alvatec == null)
				return null;

			// The parameters go through the HessianObject[] overload, so empty parameters arrive
			// as null.
			return new AlleLix.HessianCallData(alvatec.functionName, ConvertAlvatec2PF(alvatec.parameters));
		}

		public static AlleLix.HessianCallResponseData[] ConvertAlvatec2PF(HessianCallResponseData[] alvatec)
		{
			if (alvatec == null || alvatec.Length == 0)
				return null;

			AlleLix.HessianCallResponseData[] dest = new AlleLix.HessianCallResponseData[alvatec.Length];
			for (int i = 0; i < alvatec.Length; ++i)
			{
				dest[i] = ConvertAlvatec2PF(alvatec[i]);
			}
			return dest;
		}

		public static AlleLix.HessianCallResponseData ConvertAlvatec2PF(HessianCallResponseData alvatec)
		{
			if (alvatec == null)
				return null;

			return new AlleLix.HessianCallResponseData(alvatec.result, ConvertAlvatec2PF(alvatec.responseObject));

		}

		/// <summary>
		/// Returns the converted error only for exception responses. Any other response type, and
		/// null (for which the is test is false), gives null.
		/// </summary>
		public static AlleLix.MBError GetPFError(ALVATECServer.ModbusResponse res)
		{
			if (res is ALVATECServer.MBExceptionRes)
			{
				return ConvertAlvatec2PF(((ALVATECServer.MBExceptionRes)res).error);
			}
			return null;
		}

	}
}
