/*
 * Defines block modes as single-bit flags in a uint, so a set of modes fits in one value. Rout
 * through OOS take the bits for 1 to 128, and EnumEntryVisible(false) hides None, LO and IMan.
 */
using System;
using PrireLin.Infrastructure.Helper;

namespace PrireLin.Services.ProtocolSpecific.FF
{
	#region Block Modes

	/// <summary>
	/// Enumeration of block modes
	/// </summary>
	[Flags]
	public enum EBlockMode : uint
	{
		[EnumEntryVisible(false)]
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.None","8f0c0cbe-dd66-468f-9bbc-dda8a0e356f7","","Enumeration Entry")]
		None = 0,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.Rout","67f9f7fa-0af9-4181-a999-b8d0b221f107","Rout","Rout")]
		Rout = 1,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.RCas","06e955d6-4e96-4a7f-8c91-dcbc348a6e80","RCas","RCas")]
		RCas = 2,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.Cas","390f3e45-e375-4b86-a4c4-c3dc783cd0e9","Cas","Cas")]
		Cas = 4,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.Auto","d115ba2c-a8dd-4cea-9547-d9c63e5704a5","Auto","Auto")]
		Auto = 8,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.Man","1fa18739-46bf-48d7-b576-e824fe75f15b","Man","Man")]
		Man = 16,
		[EnumEntryVisible(false)]
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.LO","1bbc2ba9-7912-48be-8ea9-b842bcf9abb9","LO","LO")]
		LO = 32,
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.IMan","f8090e90-1790-49aa-bf0e-60826c2c7f87","IMan","IMan")]
		[EnumEntryVisible(false)]
		IMan=64,
		/// <summary>
		/// OOS = 128 is 0x80, the top bit of a byte. The entries from SIX onward use the
		/// one-argument EnumEntryLabel and bits 0x100 to 0x1000, so a cast to byte keeps Rout
		/// through OOS and drops them. Auto | Man = 8 | 16 = 24.
		/// </summary>
		[EnumEntryLabel("PrireLin.Services.FF.Strings","EBlockMode.Oos","401a56fe-9c38-48bc-aed4-ff6afbd1226c","Oos","Oos")]
		OOS = 128,
		/// <summary>
		/// SIX, Service, ManagerProg, TARGET and eBlockMode_MR are the modes 014's settings name; MODE_BLK's byte holds neither
		/// (bits chosen here above it).
		/// </summary>
		[EnumEntryLabel("SIX")]
		SIX = 256,
		[EnumEntryLabel("Service")]
		Service = 512,
		[EnumEntryLabel("ManagerProg")]
		ManagerProg = 1024,
		[EnumEntryLabel("TARGET")]
		TARGET = 2048,
		[EnumEntryLabel("eBlockMode_MR")]
		eBlockMode_MR = 4096,
	}

	#endregion
}
