using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;


using BrinoLin.BasicDataTypes;
using BrinoLin.Infrastructure.AsynchronousExecution;
using BrinoLin.Infrastructure.DesignByContract;
using BrinoLin.Infrastructure.Exceptions;
using BrinoLin.Services.Application;
using BrinoLin.Services.Application.Communication;

using PrireLin;
using PrireLin.DataTypes;
using PrireLin.Infrastructure;

using PrireLin.Infrastructure.Helper;

using PrireLin.Frameworks.BaseModules;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.Communication;

using PrireLin.Services;
using PrireLin.Services.Application.Communication.DeviceModelCommunicationService;

using Briririx.Services.Exceptions;
using Briririx.Services.Implementation.Communication.DeviceModelCommunicationService;
using Briririx.Fdh1.DeviceModel.MeiHelper;
using Briririx.DataTypes.Fdh1;
using Briririx.DataTypes.Snapshot.DataStore;

using NvDirectory = Briririx.Fdh1.DeviceModel.MeiHelper.Fdh1NvMeiHelper.NvDirectory;
using EStorageType = Briririx.DataTypes.Fdh1.Fdh1NvDirectoryEnums.EStorageType;
using ESectionType = Briririx.DataTypes.Fdh1.Fdh1NvDirectoryEnums.ESectionType;

namespace Briririx.Fdh1.DeviceModel.Structure
{
	public class NvManagementContainer : DataObjectContainerBase
	{
		[NoConstraints]
		[DeviceParameter]
		public ByteArrayDataObject NV_DIRECTORY;

		[NoConstraints]
		[DeviceParameter]
		public ByteArrayDataObject NV_SECTIONDETAILS;

		[NoConstraints]
		[DeviceParameter]
		public ByteArrayDataObject NV_CHANGE_DIRECTORY;

		[NoConstraints]
		[DeviceParameter]
		public ByteArrayDataObject NV_READ_SECTION;

		private readonly CoRoutineMutex _dictionaryMutex = new CoRoutineMutex("DictionaryMutex");
        private PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer _moduleTimerServer;

        public override void Initialize(IDictionary initData)
        {
            base.Initialize(initData);
            _moduleTimerServer = initData["ModuleTimerServer"] as PrireLin.Services.Infrastructure.ModuleTimerService.IModuleTimerServer;
            BrinoLin.Infrastructure.DesignByContract.DbC.RequireMemberNotNull(this, _moduleTimerServer);
        }

#if COROUTINE_COMPILER_INPUT_FORM
        [Sequence]
		public void Sequence_ReadDirectory(SequenceContext context, IExplicitDataObjectCommunicationServer commServer, EStorageType storageType, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			NvDirectory nvDirectory = null;

			// WaitOne returns true when the mutex is held by another request; the sequence then
			// yields until it is granted. Every exit path below must call ReleaseMutex, or later
			// NV sequences on this container wait forever.
			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				context.Yield();
			}

			this.NV_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
			commServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_DIRECTORY);
			context.Yield();

			if (!context.ExecutionResult.IsSuccessful())
			{
				_dictionaryMutex.ReleaseMutex();
				return;
			}

			nvDirectory = Fdh1NvMeiHelper.ParseReadNvDirectoryMei(Fdh1GeneralMeiHelper.CreateReader(this.NV_DIRECTORY.Value), deviceMapping);
			// With no available sections no details are read and the directory is returned as
			// parsed.
			if (nvDirectory.AvailableSections.Length != 0)
			{
				Queue queue = new Queue();
				foreach (NvDirectory.MainSection mainSection in nvDirectory.AvailableSections)
				{
					queue.Enqueue(mainSection.SectionIndex);
					foreach (NvDirectory.ContinuationSection continuationSection in mainSection.ContinuationSections)
					{
						queue.Enqueue(continuationSection.SectionIndex);
					}
				}

				while (queue.Count > 0)
				{
					ArrayList sections = new ArrayList();
					// Section details are requested for at most four section indices per round
					// trip; main and continuation indices share one queue, so a batch can span two
					// main sections.
					for (int k = 0; (k < 4) && (queue.Count > 0); k++)
					{
						sections.Add(queue.Dequeue());
					}
					// The queue holds boxed bytes, so ToArray(typeof(byte)) yields a byte[] and
					// the "as" cast succeeds.
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.SectionList", sections.ToArray(typeof(byte)) as byte[]);
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
					commServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_SECTIONDETAILS);
					context.Yield();

					if (!context.ExecutionResult.IsSuccessful())
					{
						_dictionaryMutex.ReleaseMutex();
						return;
					}
					// Each batch's details are merged into the AvailableSections already parsed
					// from the directory rather than returned as a new list.
					Fdh1NvMeiHelper.ParseNvSectionDetails(Fdh1GeneralMeiHelper.CreateReader(this.NV_SECTIONDETAILS.Value), nvDirectory.AvailableSections, deviceMapping, true);
				}
			}

			context.SetSequenceResult(CoDIAException.Success, new object[] { nvDirectory });
			_dictionaryMutex.ReleaseMutex();
		}
#else
        [Sequence]
		public void Sequence_ReadDirectory(SequenceContext context, IExplicitDataObjectCommunicationServer commServer, EStorageType storageType, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadDirectory_Steps(context, commServer, storageType, deviceMapping));
		}

		/// <summary>
		/// Step form of Sequence_ReadDirectory: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_ReadDirectory_Steps(SequenceContext context, IExplicitDataObjectCommunicationServer commServer, EStorageType storageType, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			NvDirectory nvDirectory = null;

			// WaitOne returns true when the mutex is held by another request; the sequence then
			// yields until it is granted. Every exit path below must call ReleaseMutex, or later
			// NV sequences on this container wait forever.
			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				yield return context.WaitForResponse();
			}

			this.NV_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
			commServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_DIRECTORY);
			yield return context.WaitForResponse();

			if (!context.ExecutionResult.IsSuccessful())
			{
				_dictionaryMutex.ReleaseMutex();
				yield break;
			}

			nvDirectory = Fdh1NvMeiHelper.ParseReadNvDirectoryMei(Fdh1GeneralMeiHelper.CreateReader(this.NV_DIRECTORY.Value), deviceMapping);
			// With no available sections no details are read and the directory is returned as
			// parsed.
			if (nvDirectory.AvailableSections.Length != 0)
			{
				Queue queue = new Queue();
				foreach (NvDirectory.MainSection mainSection in nvDirectory.AvailableSections)
				{
					queue.Enqueue(mainSection.SectionIndex);
					foreach (NvDirectory.ContinuationSection continuationSection in mainSection.ContinuationSections)
					{
						queue.Enqueue(continuationSection.SectionIndex);
					}
				}

				while (queue.Count > 0)
				{
					ArrayList sections = new ArrayList();
					// Section details are requested for at most four section indices per round
					// trip; main and continuation indices share one queue, so a batch can span two
					// main sections.
					for (int k = 0; (k < 4) && (queue.Count > 0); k++)
					{
						sections.Add(queue.Dequeue());
					}
					// The queue holds boxed bytes, so ToArray(typeof(byte)) yields a byte[] and
					// the "as" cast succeeds.
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.SectionList", sections.ToArray(typeof(byte)) as byte[]);
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
					commServer.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_SECTIONDETAILS);
					yield return context.WaitForResponse();

					if (!context.ExecutionResult.IsSuccessful())
					{
						_dictionaryMutex.ReleaseMutex();
						yield break;
					}
					// Each batch's details are merged into the AvailableSections already parsed
					// from the directory rather than returned as a new list.
					Fdh1NvMeiHelper.ParseNvSectionDetails(Fdh1GeneralMeiHelper.CreateReader(this.NV_SECTIONDETAILS.Value), nvDirectory.AvailableSections, deviceMapping, true);
				}
			}

			context.SetSequenceResult(CoDIAException.Success, new object[] { nvDirectory });
			_dictionaryMutex.ReleaseMutex();
		}
#endif

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_ReadMainSection(SequenceContext context, NvDirectory.MainSection section, IExplicitDataObjectCommunicationServer explicitComm, [Optional] ReadSectionCompleteCallbackDelegate callback)
		{
			bool canRead = true;
			List<byte> data = new List<byte>();

			this.Sequence_ReadSection(context.NewChild(), section, explicitComm, data);
			context.Yield();

			// The callback runs after every section read, successful or not; returning false stops
			// reading further continuation sections and leaves no sequence result.
			if (callback != null)
				callback(out canRead);

			if (!context.ExecutionResult.IsSuccessful() || !canRead)
			{
				return;
			}

			foreach (NvDirectory.ContinuationSection cSection in section.ContinuationSections)
			{
				this.Sequence_ReadSection(context.NewChild(), cSection, explicitComm, data);
				context.Yield();

				if (callback != null)
					callback(out canRead);

				if (!context.ExecutionResult.IsSuccessful() || !canRead)
				{
					return;
				}
			}

			context.SetSequenceResult(CoDIAException.Success, new object[] { data.ToArray() });
		}
#else
		[Sequence]
		public void Sequence_ReadMainSection(SequenceContext context, NvDirectory.MainSection section, IExplicitDataObjectCommunicationServer explicitComm, [Optional] ReadSectionCompleteCallbackDelegate callback)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadMainSection_Steps(context, section, explicitComm, callback));
		}

		/// <summary>
		/// Step form of Sequence_ReadMainSection: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_ReadMainSection_Steps(SequenceContext context, NvDirectory.MainSection section, IExplicitDataObjectCommunicationServer explicitComm, ReadSectionCompleteCallbackDelegate callback)
		{
			bool canRead = true;
			List<byte> data = new List<byte>();

			this.Sequence_ReadSection(context.NewChild(), section, explicitComm, data);
			yield return context.WaitForResponse();

			// The callback runs after every section read, successful or not; returning false stops
			// reading further continuation sections and leaves no sequence result.
			if (callback != null)
				callback(out canRead);

			if (!context.ExecutionResult.IsSuccessful() || !canRead)
			{
				yield break;
			}

			foreach (NvDirectory.ContinuationSection cSection in section.ContinuationSections)
			{
				this.Sequence_ReadSection(context.NewChild(), cSection, explicitComm, data);
				yield return context.WaitForResponse();

				if (callback != null)
					callback(out canRead);

				if (!context.ExecutionResult.IsSuccessful() || !canRead)
				{
					yield break;
				}
			}

			context.SetSequenceResult(CoDIAException.Success, new object[] { data.ToArray() });
		}
#endif

		public delegate void ReadSectionCompleteCallbackDelegate(out bool canContinue);

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_ReadSection(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, List<byte> result)
		{
			ushort startOffset = 0;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				context.Yield();
			}

			do
			{
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.SectionIndex", section.SectionIndex);
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.StartOffset", startOffset);
				// Each read asks for at most 240 bytes; with a 12-byte offset a 600-byte section
				// takes three reads: 0, 240, 480.
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.MaxResponseBytes", (byte)240);
				explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_READ_SECTION);
				context.Yield();

				if (!context.ExecutionResult.IsSuccessful())
				{
					_dictionaryMutex.ReleaseMutex();
					return;
				}

				// Bytes are appended to the caller's list, so Sequence_ReadMainSection collects
				// the main section and its continuations in order into one buffer.
				result.AddRange(this.NV_READ_SECTION.Value);
				// The offset advances by the bytes actually returned, so shorter replies are
				// handled. The loop runs at least once, even for a section whose DataLength is
				// zero.
				startOffset = (ushort)(startOffset + this.NV_READ_SECTION.Value.Length);
			}
			while (startOffset < section.DataLength);

			_dictionaryMutex.ReleaseMutex();
		}
#else
		[Sequence]
		public void Sequence_ReadSection(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, List<byte> result)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_ReadSection_Steps(context, section, explicitComm, result));
		}

		/// <summary>
		/// Step form of Sequence_ReadSection: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_ReadSection_Steps(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, List<byte> result)
		{
			ushort startOffset = 0;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				yield return context.WaitForResponse();
			}

			do
			{
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.SectionIndex", section.SectionIndex);
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.StartOffset", startOffset);
				// Each read asks for at most 240 bytes; with a 12-byte offset a 600-byte section
				// takes three reads: 0, 240, 480.
				this.NV_READ_SECTION.SetContextEntry("Fdh1.Nv.MaxResponseBytes", (byte)240);
				explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_READ_SECTION);
				yield return context.WaitForResponse();

				if (!context.ExecutionResult.IsSuccessful())
				{
					_dictionaryMutex.ReleaseMutex();
					yield break;
				}

				// Bytes are appended to the caller's list, so Sequence_ReadMainSection collects
				// the main section and its continuations in order into one buffer.
				result.AddRange(this.NV_READ_SECTION.Value);
				// The offset advances by the bytes actually returned, so shorter replies are
				// handled. The loop runs at least once, even for a section whose DataLength is
				// zero.
				startOffset = (ushort)(startOffset + this.NV_READ_SECTION.Value.Length);
			}
			while (startOffset < section.DataLength);

			_dictionaryMutex.ReleaseMutex();
		}
#endif

		public static void GetSectionIndexRangeToErase(NvDirectory.MainSection section, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, out byte startIndex, out byte endIndex)
		{
			if ((section.StorageType == EStorageType.FbfFlash) && (deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR > 1))
			{
				uint maxSectionsPerSector = deviceMapping.NVSTORAGE_FLASH_NUMBER_OF_SECTIONS_IN_SECTOR;
				// On flash with several sections per sector the whole sector is erased together.
				// Example: 4 sections per sector and index 6 give start 4 and end 7.
				startIndex = (byte)((section.SectionIndex / maxSectionsPerSector) * maxSectionsPerSector);
				endIndex = (byte)(startIndex + maxSectionsPerSector - 1);
			}
			else
			{
				startIndex = endIndex = section.SectionIndex;
			}
		}

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_EraseSection(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			Fdh1CommunicationContext.NvSectionEntry requestedSectionEntry;
			bool deleteSegmentAllowNAK = false;
			NvDirectory.SectionBase[] sections = null;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				context.Yield();
			}

			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
			// A directory change entry with type 0x0b starts the erase of this section.
			requestedSectionEntry = new Fdh1CommunicationContext.NvSectionEntry(section.SectionIndex, 0x0b, 0xff);
			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.SectionEntries", new Fdh1CommunicationContext.NvSectionEntry[] { requestedSectionEntry });
			explicitComm.Sequence_WriteDataObjectRequest(context.NewChild(), this.NV_CHANGE_DIRECTORY);
			context.Yield();

			if (!context.ExecutionResult.IsSuccessful())
			{
				// On a failed erase request the mutex is still released below, so no early return
				// is used here.
				context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
			}
			else
			{
				// Erase polling: the section type is reread once per second until it reports
				// NotEmpty, which ends the loop. Erased means the erase is still in progress; any
				// other type is an error and stops polling.
				deleteSegmentAllowNAK = false;
				do
				{
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.SectionList", new byte[] { section.SectionIndex });
					explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_SECTIONDETAILS);
					context.Yield();

					if (!context.ExecutionResult.IsSuccessful())
					{
						context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
						break;
					}

					sections = Fdh1NvMeiHelper.ParseNvSectionDetails(Fdh1GeneralMeiHelper.CreateReader(this.NV_SECTIONDETAILS.Value), deviceMapping);
					// The details reply for a single requested index must hold exactly that
					// section.
					DbC.Assert(this, (sections.Length == 1) && (sections[0].SectionIndex == section.SectionIndex), "Unexpected result while reading sections details!");
					if (sections[0].SectionType == ESectionType.NotEmpty)
					{
						deleteSegmentAllowNAK = true;
					}
					else if (sections[0].SectionType != ESectionType.Erased)
					{
						context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
						break;
					}

					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromSeconds(1));
					context.Yield();
				}
				while (!deleteSegmentAllowNAK);
			}

			_dictionaryMutex.ReleaseMutex();
		}
#else
		[Sequence]
		public void Sequence_EraseSection(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_EraseSection_Steps(context, section, explicitComm, deviceMapping));
		}

		/// <summary>
		/// Step form of Sequence_EraseSection: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_EraseSection_Steps(SequenceContext context, NvDirectory.SectionBase section, IExplicitDataObjectCommunicationServer explicitComm, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping)
		{
			Fdh1CommunicationContext.NvSectionEntry requestedSectionEntry;
			bool deleteSegmentAllowNAK = false;
			NvDirectory.SectionBase[] sections = null;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				yield return context.WaitForResponse();
			}

			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
			// A directory change entry with type 0x0b starts the erase of this section.
			requestedSectionEntry = new Fdh1CommunicationContext.NvSectionEntry(section.SectionIndex, 0x0b, 0xff);
			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.SectionEntries", new Fdh1CommunicationContext.NvSectionEntry[] { requestedSectionEntry });
			explicitComm.Sequence_WriteDataObjectRequest(context.NewChild(), this.NV_CHANGE_DIRECTORY);
			yield return context.WaitForResponse();

			if (!context.ExecutionResult.IsSuccessful())
			{
				// On a failed erase request the mutex is still released below, so no early return
				// is used here.
				context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
			}
			else
			{
				// Erase polling: the section type is reread once per second until it reports
				// NotEmpty, which ends the loop. Erased means the erase is still in progress; any
				// other type is an error and stops polling.
				deleteSegmentAllowNAK = false;
				do
				{
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.StorageType", (byte)section.StorageType);
					this.NV_SECTIONDETAILS.SetContextEntry("Fdh1.Nv.SectionList", new byte[] { section.SectionIndex });
					explicitComm.Sequence_ReadDataObjectRequest(context.NewChild(), this.NV_SECTIONDETAILS);
					yield return context.WaitForResponse();

					if (!context.ExecutionResult.IsSuccessful())
					{
						context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
						break;
					}

					sections = Fdh1NvMeiHelper.ParseNvSectionDetails(Fdh1GeneralMeiHelper.CreateReader(this.NV_SECTIONDETAILS.Value), deviceMapping);
					// The details reply for a single requested index must hold exactly that
					// section.
					DbC.Assert(this, (sections.Length == 1) && (sections[0].SectionIndex == section.SectionIndex), "Unexpected result while reading sections details!");
					if (sections[0].SectionType == ESectionType.NotEmpty)
					{
						deleteSegmentAllowNAK = true;
					}
					else if (sections[0].SectionType != ESectionType.Erased)
					{
						context.SetSequenceResult(new AdmModbusCommunicationException("Failed to erase section"));
						break;
					}

					_moduleTimerServer.DelayRequest(context.RequestIdentifier, TimeSpan.FromSeconds(1));
					yield return context.WaitForResponse();
				}
				while (!deleteSegmentAllowNAK);
			}

			_dictionaryMutex.ReleaseMutex();
		}
#endif

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_ChangeMainSection(SequenceContext context,
			EStorageType storageType, byte sectionIndex, ESectionType newSectionType,
			IExplicitDataObjectCommunicationServer explicitComm)
		{
			Fdh1CommunicationContext.NvSectionEntry newSectionEntry;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				context.Yield();
			}

			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
			newSectionEntry = new Fdh1CommunicationContext.NvSectionEntry(sectionIndex, (byte)newSectionType, 0xff);
			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.SectionEntries", new Fdh1CommunicationContext.NvSectionEntry[] { newSectionEntry });
			explicitComm.Sequence_WriteDataObjectRequest(context.NewChild(), this.NV_CHANGE_DIRECTORY);
			context.Yield();

			_dictionaryMutex.ReleaseMutex();
		}
#else
		[Sequence]
		public void Sequence_ChangeMainSection(SequenceContext context,
			EStorageType storageType, byte sectionIndex, ESectionType newSectionType,
			IExplicitDataObjectCommunicationServer explicitComm)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_ChangeMainSection_Steps(context, storageType, sectionIndex, newSectionType, explicitComm));
		}

		/// <summary>
		/// Step form of Sequence_ChangeMainSection: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_ChangeMainSection_Steps(SequenceContext context, EStorageType storageType, byte sectionIndex, ESectionType newSectionType, IExplicitDataObjectCommunicationServer explicitComm)
		{
			Fdh1CommunicationContext.NvSectionEntry newSectionEntry;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				yield return context.WaitForResponse();
			}

			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.StorageType", (byte)storageType);
			newSectionEntry = new Fdh1CommunicationContext.NvSectionEntry(sectionIndex, (byte)newSectionType, 0xff);
			this.NV_CHANGE_DIRECTORY.SetContextEntry("Fdh1.Nv.SectionEntries", new Fdh1CommunicationContext.NvSectionEntry[] { newSectionEntry });
			explicitComm.Sequence_WriteDataObjectRequest(context.NewChild(), this.NV_CHANGE_DIRECTORY);
			yield return context.WaitForResponse();

			_dictionaryMutex.ReleaseMutex();
		}
#endif

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_WriteSectionData(SequenceContext context,
			Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType,
			byte sectionIndex, IDeviceModelCommunicationServer commServer,
			ConnectionHandle handle, Stream dataStream)
		{
			ushort startOffset = 0;
			int sectionSeqNo = 0;
			List<DeviceParameterValue> writeSectionDeviceParameters = null;
			byte[] data = null;
			int bytesToRead = 0;
			bool isLastIteration = false;
			DeviceParameterValue dataValue = null;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				context.Yield();
			}

			// The stream is rewound because the caller leaves it positioned after serialization.
			dataStream.Seek(0L, SeekOrigin.Begin);
			startOffset = 0;
			sectionSeqNo = 0;
			writeSectionDeviceParameters = new List<DeviceParameterValue>();
			// The stream is cut into chunks of at most 230 bytes, all sent in one
			// WriteDeviceParametersRequest. Example: 500 bytes give chunks at offsets 0, 230 and
			// 460, the last of 40 bytes, marked as the final transfer. An empty stream sends an
			// empty parameter list.
			while (startOffset < dataStream.Length)
			{
				data = new byte[Math.Min(230L, dataStream.Length - startOffset)];
				bytesToRead = dataStream.Read(data, 0, data.Length);
				// TransferDone is set only on the chunk that reaches the end of the stream.
				isLastIteration = (startOffset + bytesToRead) >= dataStream.Length;
				dataValue = CreateDeviceParameterValueNvWriteSection(sectionSeqNo, storageType, sectionIndex, startOffset, isLastIteration, data);
				writeSectionDeviceParameters.Add(dataValue);
				// startOffset is a ushort, so stream data beyond 65535 bytes would wrap the
				// offset.
				startOffset = (ushort)(startOffset + bytesToRead);
				sectionSeqNo++;
			}
			commServer.WriteDeviceParametersRequest(context.RequestIdentifier, handle, 0, writeSectionDeviceParameters.ToArray());
			context.Yield();

			_dictionaryMutex.ReleaseMutex();
		}
#else
		[Sequence]
		public void Sequence_WriteSectionData(SequenceContext context,
			Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType,
			byte sectionIndex, IDeviceModelCommunicationServer commServer,
			ConnectionHandle handle, Stream dataStream)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_WriteSectionData_Steps(context, deviceMapping, storageType, sectionIndex, commServer, handle, dataStream));
		}

		/// <summary>
		/// Step form of Sequence_WriteSectionData: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_WriteSectionData_Steps(SequenceContext context, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType, byte sectionIndex, IDeviceModelCommunicationServer commServer, ConnectionHandle handle, Stream dataStream)
		{
			ushort startOffset = 0;
			int sectionSeqNo = 0;
			List<DeviceParameterValue> writeSectionDeviceParameters = null;
			byte[] data = null;
			int bytesToRead = 0;
			bool isLastIteration = false;
			DeviceParameterValue dataValue = null;

			if (_dictionaryMutex.WaitOne(context.RequestIdentifier))
			{
				yield return context.WaitForResponse();
			}

			// The stream is rewound because the caller leaves it positioned after serialization.
			dataStream.Seek(0L, SeekOrigin.Begin);
			startOffset = 0;
			sectionSeqNo = 0;
			writeSectionDeviceParameters = new List<DeviceParameterValue>();
			// The stream is cut into chunks of at most 230 bytes, all sent in one
			// WriteDeviceParametersRequest. Example: 500 bytes give chunks at offsets 0, 230 and
			// 460, the last of 40 bytes, marked as the final transfer. An empty stream sends an
			// empty parameter list.
			while (startOffset < dataStream.Length)
			{
				data = new byte[Math.Min(230L, dataStream.Length - startOffset)];
				bytesToRead = dataStream.Read(data, 0, data.Length);
				// TransferDone is set only on the chunk that reaches the end of the stream.
				isLastIteration = (startOffset + bytesToRead) >= dataStream.Length;
				dataValue = CreateDeviceParameterValueNvWriteSection(sectionSeqNo, storageType, sectionIndex, startOffset, isLastIteration, data);
				writeSectionDeviceParameters.Add(dataValue);
				// startOffset is a ushort, so stream data beyond 65535 bytes would wrap the
				// offset.
				startOffset = (ushort)(startOffset + bytesToRead);
				sectionSeqNo++;
			}
			commServer.WriteDeviceParametersRequest(context.RequestIdentifier, handle, 0, writeSectionDeviceParameters.ToArray());
			yield return context.WaitForResponse();

			_dictionaryMutex.ReleaseMutex();
		}
#endif

#if COROUTINE_COMPILER_INPUT_FORM
		[Sequence]
		public void Sequence_WriteSectionData(SequenceContext context,
			Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType,
			byte sectionIndex, ESectionType sectionType,
			IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
			uint snapshotRevision, SnapshotDataStore snapshot)
		{
			MemoryStream dataStream = null;
			EndianBinaryWriter writer = null;

			dataStream = new MemoryStream();
			writer = new EndianBinaryWriter(dataStream, Endianness.LittleEndian);
			// Only SnapshotPart2 and SnapshotInclusion sections can be written from a snapshot;
			// each uses its own serializer in little-endian order.
			if (sectionType == ESectionType.SnapshotPart2)
				Fdh1SnapshotMeiHelper.Serialize_DETAILED_SEGMENT_LIMITS(writer, snapshotRevision, snapshot, deviceMapping);
			else if (sectionType == ESectionType.SnapshotInclusion)
				Fdh1SnapshotMeiHelper.Serialize_KNOWN_SEGMENT_DATA(writer, snapshotRevision, snapshot, deviceMapping);
			else
				DbC.Fail(this, "Unsupported section Type: " + sectionType);
			// The inner write takes the mutex itself, so this overload must not hold it.
			this.Sequence_WriteSectionData(context.NewChild(), deviceMapping, storageType, sectionIndex, commServer, handle, dataStream);
			context.Yield();

			// Writer and stream are closed only after the child sequence has finished writing.
			writer.Close();
			dataStream.Close();
			dataStream.Dispose();
		}
#else
		[Sequence]
		public void Sequence_WriteSectionData(SequenceContext context,
			Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType,
			byte sectionIndex, ESectionType sectionType,
			IDeviceModelCommunicationServer commServer, ConnectionHandle handle,
			uint snapshotRevision, SnapshotDataStore snapshot)
		{
			CoRoutine.ExecuteSequenceFunction(context, Sequence_WriteSectionData_Steps(context, deviceMapping, storageType, sectionIndex, sectionType, commServer, handle, snapshotRevision, snapshot));
		}

		/// <summary>
		/// Step form of Sequence_WriteSectionData: each wait of the input form (Yield) yields until the answer is there.
		/// </summary>
		private IEnumerable Sequence_WriteSectionData_Steps(SequenceContext context, Fdh1GeneralMeiHelper.DeviceMapping deviceMapping, EStorageType storageType, byte sectionIndex, ESectionType sectionType, IDeviceModelCommunicationServer commServer, ConnectionHandle handle, uint snapshotRevision, SnapshotDataStore snapshot)
		{
			MemoryStream dataStream = null;
			EndianBinaryWriter writer = null;

			dataStream = new MemoryStream();
			writer = new EndianBinaryWriter(dataStream, Endianness.LittleEndian);
			// Only SnapshotPart2 and SnapshotInclusion sections can be written from a snapshot;
			// each uses its own serializer in little-endian order.
			if (sectionType == ESectionType.SnapshotPart2)
				Fdh1SnapshotMeiHelper.Serialize_DETAILED_SEGMENT_LIMITS(writer, snapshotRevision, snapshot, deviceMapping);
			else if (sectionType == ESectionType.SnapshotInclusion)
				Fdh1SnapshotMeiHelper.Serialize_KNOWN_SEGMENT_DATA(writer, snapshotRevision, snapshot, deviceMapping);
			else
				DbC.Fail(this, "Unsupported section Type: " + sectionType);
			// The inner write takes the mutex itself, so this overload must not hold it.
			this.Sequence_WriteSectionData(context.NewChild(), deviceMapping, storageType, sectionIndex, commServer, handle, dataStream);
			yield return context.WaitForResponse();

			// Writer and stream are closed only after the child sequence has finished writing.
			writer.Close();
			dataStream.Close();
			dataStream.Dispose();
		}
#endif

		private DeviceParameterValue CreateDeviceParameterValueNvWriteSection(int id, EStorageType storageType, byte nvSectionIndex, ushort startOffset, bool transferDone, byte[] data)
		{
			// The context derives from the tree node context so the chunk carries the same
			// settings plus its own NV location.
			ContextDictionary context = new ContextDictionary(this.Treenode.Context)
			{
				{ "Fdh1.Nv.StorageType", (byte)storageType },
				{ "Fdh1.Nv.SectionIndex", nvSectionIndex },
				{ "Fdh1.Nv.StartOffset", startOffset },
				{ "Fdh1.Nv.TransferDone", transferDone }
			};

			// The id is the chunk's sequence number, keeping the chunks of one write in order.
			return new DeviceParameterValue("NV_WRITE_SECTION", context, id, new ByteArrayValue(data));
		}
	}
}
