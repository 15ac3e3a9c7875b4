/*
 * Names the DTMs by COM ProgId and GUID, each in its own nested static class, with a matching Gui
 * class that holds the ProgId and GUID of its user interface. The device DTM classes also carry a
 * display Name, and Adm and Dmam take theirs from DmaConst's product codes. Fdh1 has a Name only.
 */
using System;

namespace Briririx.Services
{
    public static class DtmInfoConst
    {
        public static class Adm
        {
            public const string ProgId = "DMEMain.GenericFDTMain";
            /// <summary>
            /// GUIDs are kept as brace-less strings whose letter case varies between classes
            /// (AlvatecGui and AlvatecPort use some lower-case hex), so comparisons of these
            /// strings need to ignore case.
            /// </summary>
            public const string Guid = "AA3D10DB-08C1-45B3-A22D-5D2E638B92E3";
            public const string Name = DmaConst.PRODUCT_CODE_DMA;
        }

        public static class AdmGui
        {
            public const string ProgId = "PFAdmDtm.Briririx.Gui";
            public const string Guid = "24DB2B5F-17C3-4850-9A0C-173A2A9B64DC";
        }

        public static class Dmam
        {
            public const string ProgId = "DM_AMMain.GenericFDTMain";
            public const string Guid = "7B97D794-88B0-474D-A1CD-CD1261925B59";
            public const string Name = DmaConst.PRODUCT_CODE_DMAM;
        }

        public static class DmamGui
        {
            public const string ProgId = "PFAdmDtm.Dmam.Gui";
            public const string Guid = "37A73524-49E7-4379-8550-20B3687F403D";
        }

        public static class Alvatec
        {
            public const string ProgId = "ALVATECCommMain.GenericFDTMain";
            public const string Guid = "44770812-B07B-42F2-A012-22AF962188A7";
            public const string Name = "QuameRen Diagnostic Server";
        }

        public static class AlvatecGui
        {
            public const string ProgId = "PFAdmDtm.Alvatec2.Gui";
            public const string Guid = "E13F53F9-85D9-41b6-B17C-FD241732956E";
        }

        public static class AlvatecPort
        {
            public const string ProgId = "ALVATECPortMain.GenericFDTMain";
            public const string Guid = "1CCC02DA-C5DF-4f47-8A72-27DB5B07E494";
            public const string Name = "ALVATEC Port";
        }

        public static class AlvatecPortGui
        {
            public const string ProgId = "PFAdmDtm.AlvatecPort.Gui";
            public const string Guid = "6B19B328-79A1-4990-8970-56AA60DFA49A";
        }

		/// <summary>
		/// PRM variant with its own ProgId and GUID, registered separately from Alvatec.
		/// </summary>
		public static class AlvatecForPrm
		{
			/// <summary>
			/// Unlike the other device DTMs, this ProgId follows the PFAdmDtm naming of the Gui
			/// classes instead of *Main.GenericFDTMain.
			/// </summary>
			public const string ProgId = "PFAdmDtm.AlvatecForPrm";
			public const string Guid = "E3DED307-9D5F-466E-B59C-80E67F7E151D";
			public const string Name = "QuameRen Diagnostic Server (PRM)";
		}

		public static class AlvatecForPrmGui
		{
			public const string ProgId = "PFAdmDtm.AlvatecForPrm.Gui";
			public const string Guid = "E2258A5C-23DB-40D6-91FB-0CD13F759341";
		}

		public static class Fdh1
		{
			public const string Name = "FDH-1";
		}
	}
}
