/*
 * Names every status byte that a parameter status can carry, so that a raw status value can be
 * cast to a readable member. Each member also carries an EnumEntryLabel attribute, which comes
 * from the Infrastructure.Helper namespace imported here; the attribute holds the member's
 * resource key and a short display text. The top two bits of a value give the group: 11 is Good
 * (Cascade), 10 is Good (Non Cascade), 01 is Uncertain and 00 is Bad. The middle four bits give
 * the sub-status, and the low two bits give the limit. The members are listed from the highest
 * value to the lowest.
 */
using PrireLin.Infrastructure.Helper;


namespace PrireLin.Services.ProtocolSpecific.FF
{
    /// <summary>
    /// The enum has no explicit base type, so it is an int, although every value fits in one byte.
    /// The low two bits of each value mean the same thing in every group: 3 is Constant, 2 is High
    /// limited, 1 is Low limited and 0 is Not limited. For example, 0xD6 is 1101 0110 in binary.
    /// Its top bits 11 give Good (Cascade), its middle bits 0101 give sub-status 5 (Local
    /// override), and its low bits 10 give High limited, which is Cas_LocalOverride_HL. Ranges such
    /// as 0x24–0x3F, 0x60–0x7F, 0xA4–0xBF and 0xE0–0xFF have no member, so a cast from one of those
    /// bytes gives an unnamed value.
    /// </summary>
    public enum EOutputParameterStatus
    {
        // Good (Cascade)
        /// <summary>Good (Cascade) - Initiate fault state - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitiateFaultState_CAS_C", "77169106-a318-4ba9-9e67-a511fafba471",  "Good (C) - Initiate fault state - Constant" , "EOutputParameterStatus")]
        Cas_InitiateFaultState_CAS_C = 0xDF,
        /// <summary>Good (Cascade) - Initiate fault state - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitiateFaultState_CAS_HL", "0ae692d6-ff3f-40e0-9461-019ef9db7b67", "Good (C) - Initiate fault state - High limited", "EOutputParameterStatus")]
        Cas_InitiateFaultState_CAS_HL = 0xDE,
        /// <summary>Good (Cascade) - Initiate fault state - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitiateFaultState_CAS_LL", "a215895e-2d5e-40f2-a959-41c9baef14e5", "Good (C) - Initiate fault state - Low limited", "EOutputParameterStatus")]
        Cas_InitiateFaultState_CAS_LL = 0xDD,         
		/// <summary>Good (Cascade) - Initiate fault state - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitiateFaultState_CAS_NL", "c4cc71ed-a2db-40b6-85a8-8947a3e87827", "Good (C) - Initiate fault state - Not limited", "EOutputParameterStatus")]
        Cas_InitiateFaultState_CAS_NL = 0xDC,
        
        
        /// <summary>Good (Cascade) - Fault state active - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_FaultStateActive_C", "94fd215e-8c7f-415e-a7d7-9d7e3d9b85f7",  "Good (C) - Fault state active - Constant" , "EOutputParameterStatus")]
        Cas_FaultStateActive_C = 0xDB,
        /// <summary>Good (Cascade) - Fault state active - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_FaultStateActive_HL", "6ba299e0-08aa-472d-b5db-699ce514f902", "Good (C) - Fault state active - High limited", "EOutputParameterStatus")]
        Cas_FaultStateActive_HL = 0xDA,
        /// <summary>Good (Cascade) - Fault state active - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_FaultStateActive_LL", "9e084f02-8797-4825-9628-7f5fd6235b9f", "Good (C) - Fault state active - Low limited", "EOutputParameterStatus")]
        Cas_FaultStateActive_LL = 0xD9,         
		/// <summary>Good (Cascade) - Fault state active - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_FaultStateActive_NL", "f56c8bb7-0dd5-46f3-867e-4772128e8964", "Good (C) - Fault state active - Not limited", "EOutputParameterStatus")]
        Cas_FaultStateActive_NL = 0xD8,
        
        
        /// <summary>Good (Cascade) - Local override - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_LocalOverride_C", "1ad8f7b2-86e3-4332-8479-c5e057e05a8f",  "Good (C) - Local override - Constant" , "EOutputParameterStatus")]
        Cas_LocalOverride_C = 0xD7,
        /// <summary>Good (Cascade) - Local override - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_LocalOverride_HL", "03facc59-2574-436f-a140-49e4d3b57479", "Good (C) - Local override - High limited", "EOutputParameterStatus")]
        Cas_LocalOverride_HL = 0xD6,
        /// <summary>Good (Cascade) - Local override - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_LocalOverride_LL", "e1022acd-88d4-474c-b1e9-6b7c054ffb97", "Good (C) - Local override - Low limited", "EOutputParameterStatus")]
        Cas_LocalOverride_LL = 0xD5,         
		/// <summary>Good (Cascade) - Local override - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_LocalOverride_NL", "a3976237-b8da-47b0-9bb2-30c8bdc7a023", "Good (C) - Local override - Not limited", "EOutputParameterStatus")]
        Cas_LocalOverride_NL = 0xD4,

        
        /// <summary>Good (Cascade) - Not selected - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotSelected_C", "88337891-4e5f-45eb-98de-8842be29955d",  "Good (C) - Not selected - Constant" , "EOutputParameterStatus")]
        Cas_NotSelected_C = 0xD3,
        /// <summary>Good (Cascade) - Not selected - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotSelected_HL", "592c6907-e5d5-4249-9db7-6cb3c2245c24", "Good (C) - Not selected - High limited", "EOutputParameterStatus")]
        Cas_NotSelected_HL = 0xD2,
        /// <summary>Good (Cascade) - Not selected - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotSelected_LL", "016f44bf-3149-4844-828e-866ac84a056d", "Good (C) - Not selected - Low limited", "EOutputParameterStatus")]
        Cas_NotSelected_LL = 0xD1,         
		/// <summary>Good (Cascade) - Not selected - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotSelected_NL", "8d6d5fd3-b9ef-4abd-9c16-556de88bc960", "Good (C) - Not selected - Not limited", "EOutputParameterStatus")]
        Cas_NotSelected_NL = 0xD0,


        /// <summary>Good (Cascade) - Not invited - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotInvited_C", "3232b067-b715-4a8c-b702-aca85a914501",  "Good (C) - Not invited - Constant" , "EOutputParameterStatus")]
        Cas_NotInvited_C = 0xCF,
        /// <summary>Good (Cascade) - Not invited - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotInvited_HL", "bf5120e6-29f9-477f-8564-9eb6c6488424", "Good (C) - Not invited - High limited", "EOutputParameterStatus")]
        Cas_NotInvited_HL = 0xCE,
        /// <summary>Good (Cascade) - Not invited - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotInvited_LL", "de0419ab-8f08-4a6a-ae92-552a916f9904", "Good (C) - Not invited - Low limited", "EOutputParameterStatus")]
        Cas_NotInvited_LL = 0xCD,         
		/// <summary>Good (Cascade) - Not invited - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NotInvited_NL", "fbb964be-e4f9-494c-8cbe-d46d80639335", "Good (C) - Not invited - Not limited", "EOutputParameterStatus")]
        Cas_NotInvited_NL = 0xCC,
        
        
        /// <summary>Good (Cascade) - Initialization request - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationRequest_C", "401db3a5-027c-4b20-8c93-4fbda5e5f089",  "Good (C) - Initialization request - Constant" , "EOutputParameterStatus")]
        Cas_InitializationRequest_C = 0xCB,
        /// <summary>Good (Cascade) - Initialization request - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationRequest_HL", "b644aff9-a57a-4268-af4d-23bf0342142e", "Good (C) - Initialization request - High limited", "EOutputParameterStatus")]
        Cas_InitializationRequest_HL = 0xCA,
        /// <summary>Good (Cascade) - Initialization request - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationRequest_LL", "70621f46-6324-40e1-8917-ada57f9bd2d5", "Good (C) - Initialization request - Low limited", "EOutputParameterStatus")]
        Cas_InitializationRequest_LL = 0xC9,         
		/// <summary>Good (Cascade) - Initialization request - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationRequest_NL", "8cd4a15b-e2d6-459f-98b3-01167627bb0a", "Good (C) - Initialization request - Not limited", "EOutputParameterStatus")]
        Cas_InitializationRequest_NL = 0xC8,
        
        
        /// <summary>Good (Cascade) - Initialization acknowledge - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationAcknowledge_C", "f09740d5-2ca6-4eab-9ed0-34e85a91d27e",  "Good (C) - Initialization acknowledge - Constant" , "EOutputParameterStatus")]
        Cas_InitializationAcknowledge_C = 0xC7,
        /// <summary>Good (Cascade) - Initialization acknowledge - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationAcknowledge_HL", "05c144f4-2bd0-44ff-980a-545460348699", "Good (C) - Initialization acknowledge - High limited", "EOutputParameterStatus")]
        Cas_InitializationAcknowledge_HL = 0xC6,
        /// <summary>Good (Cascade) - Initialization acknowledge - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationAcknowledge_LL", "4787060b-4b85-44d9-926e-7ca8f92fcfc9", "Good (C) - Initialization acknowledge - Low limited", "EOutputParameterStatus")]
        Cas_InitializationAcknowledge_LL = 0xC5,         
		/// <summary>Good (Cascade) - Initialization acknowledge - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_InitializationAcknowledge_NL", "3afb4058-b745-421c-963f-367fae925443", "Good (C) - Initialization acknowledge - Not limited", "EOutputParameterStatus")]
        Cas_InitializationAcknowledge_NL = 0xC4,
        
        
        /// <summary>Good (Cascade) - Non specific - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NonSpecific_C", "17fd3d29-16d0-45f0-a764-5a1b5a5ff054",  "Good (C) - Non specific - Constant" , "EOutputParameterStatus")]
        Cas_NonSpecific_C = 0xC3,
        /// <summary>Good (Cascade) - Non specific - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NonSpecific_HL", "da4a777f-964e-4550-8ae4-a10b7e0fc641", "Good (C) - Non specific - High limited", "EOutputParameterStatus")]
        Cas_NonSpecific_HL = 0xC2,
        /// <summary>Good (Cascade) - Non specific - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NonSpecific_LL", "7f1e7010-0fd8-4ef7-8c38-4e85ca36d56d", "Good (C) - Non specific - Low limited", "EOutputParameterStatus")]
        Cas_NonSpecific_LL = 0xC1,         
		/// <summary>Good (Cascade) - Non specific - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Cas_NonSpecific_NL", "6fb7514b-eccf-4dc8-a45e-2efc523bccb3", "Good (C) - Non specific - Not limited", "EOutputParameterStatus")]
        Cas_NonSpecific_NL = 0xC0,
        
        
        // Good (Non Cascade)
        /// <summary>Good (Non Cascade) - Initiale fault state - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_InitialeFaultState_C", "f4b7d02f-a6a6-46f2-8c56-6c60093d301e",  "Good (NC) - Initiale fault state - Constant" , "EOutputParameterStatus")]
        NCas_InitialeFaultState_C = 0xA3,
        /// <summary>Good (Non Cascade) - Initiale fault state - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_InitialeFaultState_HL", "d8ca86a2-5f25-4147-a0a3-abf72b2a96d1", "Good (NC) - Initiale fault state - High limited", "EOutputParameterStatus")]
        NCas_InitialeFaultState_HL = 0xA2,
        /// <summary>Good (Non Cascade) - Initiale fault state - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_InitialeFaultState_LL", "f7fe3472-1092-4d9d-ab14-9db47e07a3cc", "Good (NC) - Initiale fault state - Low limited", "EOutputParameterStatus")]
        NCas_InitialeFaultState_LL = 0xA1,         
		/// <summary>Good (Non Cascade) - Initiale fault state - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_InitialeFaultState_NL", "01735ff8-2688-4ae5-b7a3-3c71f8ba8b13", "Good (NC) - Initiale fault state - Not limited", "EOutputParameterStatus")]
        NCas_InitialeFaultState_NL = 0xA0,
        
        
        /// <summary>Good (Non Cascade) - Reserved - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_Reserved7_C", "c2f38227-b533-4a81-b6fc-b0824605cf03",  "Good (NC) - Reserved - Constant" , "EOutputParameterStatus")]
        NCas_Reserved7_C = 0x9F,
        /// <summary>Good (Non Cascade) - Reserved - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_Reserved7_HL", "74699e11-8fe2-46aa-8272-84937231fbfa", "Good (NC) - Reserved - High limited", "EOutputParameterStatus")]
        NCas_Reserved7_HL = 0x9E,
        /// <summary>Good (Non Cascade) - Reserved - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_Reserved7_LL", "94749d71-0fd1-4872-a019-eea46f037cd0", "Good (NC) - Reserved - Low limited", "EOutputParameterStatus")]
        NCas_Reserved7_LL = 0x9D,         
		/// <summary>Good (Non Cascade) - Reserved - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_Reserved7_NL", "584cafb3-edf4-4cb3-bbf9-4521897b4c5c", "Good (NC) - Reserved - Not limited", "EOutputParameterStatus")]
        NCas_Reserved7_NL = 0x9C,


        /// <summary>Good (Non Cascade) - Unacknowledged critical alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedCriticalAlarm_C", "38688a9e-4c37-46c4-bfcb-ccc4a928e460",  "Good (NC) - Unacknowledged critical alarm - Constant" , "EOutputParameterStatus")]
        NCas_UnacknowledgedCriticalAlarm_C = 0x9B,
        /// <summary>Good (Non Cascade) - Unacknowledged critical alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedCriticalAlarm_HL", "6f6eee04-5e90-439b-8320-16e81090a3e6", "Good (NC) - Unacknowledged critical alarm - High limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedCriticalAlarm_HL = 0x9A,
        /// <summary>Good (Non Cascade) - Unacknowledged critical alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedCriticalAlarm_LL", "23feec28-f5f9-4d0f-92fe-802a10ae3a45", "Good (NC) - Unacknowledged critical alarm - Low limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedCriticalAlarm_LL = 0x99,
        /// <summary>Good (Non Cascade) - Unacknowledged critical alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedCriticalAlarm_NL", "a9f20f76-a060-4d16-9395-13c4c9acb9c4", "Good (NC) - Unacknowledged critical alarm - Not limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedCriticalAlarm_NL = 0x98,
        

        /// <summary>Good (Non Cascade) - Unacknowledged advisory alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedAdvisoryAlarm_C", "0ea1a68d-151b-4753-a6d5-0d6815751aa6",  "Good (NC) - Unacknowledged advisory alarm - Constant" , "EOutputParameterStatus")]
        NCas_UnacknowledgedAdvisoryAlarm_C = 0x97,
        /// <summary>Good (Non Cascade) - Unacknowledged advisory alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedAdvisoryAlarm_HL", "df66150f-1c6e-4680-ab15-6cc3f389ee93", "Good (NC) - Unacknowledged advisory alarm - High limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedAdvisoryAlarm_HL = 0x96,
        /// <summary>Good (Non Cascade) - Unacknowledged advisory alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedAdvisoryAlarm_LL", "519a0105-2e25-44e2-b603-cc6519b44d90", "Good (NC) - Unacknowledged advisory alarm - Low limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedAdvisoryAlarm_LL = 0x95,         
		/// <summary>Good (Non Cascade) - Unacknowledged advisory alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedAdvisoryAlarm_NL", "13cdd4b3-9d33-4028-ab71-5de1a93ba181", "Good (NC) - Unacknowledged advisory alarm - Not limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedAdvisoryAlarm_NL = 0x94,


        /// <summary>Good (Non Cascade) - Unacknowledged block alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedBlockAlarm_C", "839122af-8563-4046-8661-5e6395284a27",  "Good (NC) - Unacknowledged block alarm - Constant" , "EOutputParameterStatus")]
        NCas_UnacknowledgedBlockAlarm_C = 0x93,
        /// <summary>Good (Non Cascade) - Unacknowledged block alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedBlockAlarm_HL", "02bddd68-e3aa-4dc3-8d26-1fd2112f8583", "Good (NC) - Unacknowledged block alarm - High limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedBlockAlarm_HL = 0x92,
        /// <summary>Good (Non Cascade) - Unacknowledged block alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedBlockAlarm_LL", "ddc6aedf-6762-4a60-b8c7-1f5c8dafff45", "Good (NC) - Unacknowledged block alarm - Low limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedBlockAlarm_LL = 0x91,         
		/// <summary>Good (Non Cascade) - Unacknowledged block alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_UnacknowledgedBlockAlarm_NL", "e8219f7f-1905-4d35-9894-bd1b965137b6", "Good (NC) - Unacknowledged block alarm - Not limited", "EOutputParameterStatus")]
        NCas_UnacknowledgedBlockAlarm_NL = 0x90,
        
        
        /// <summary>Good (Non Cascade) - Active critical alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveCriticalAlarm_C", "da4f7136-d58b-445c-9035-dc9b16056b82",  "Good (NC) - Active critical alarm - Constant" , "EOutputParameterStatus")]
        NCas_ActiveCriticalAlarm_C = 0x8F,
        /// <summary>Good (Non Cascade) - Active critical alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveCriticalAlarm_HL", "459ec756-6348-4c2f-8303-fc6949a4d5ce", "Good (NC) - Active critical alarm - High limited", "EOutputParameterStatus")]
        NCas_ActiveCriticalAlarm_HL = 0x8E,
        /// <summary>Good (Non Cascade) - Active critical alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveCriticalAlarm_LL", "7775048a-8c60-405e-86b0-1b4552239687", "Good (NC) - Active critical alarm - Low limited", "EOutputParameterStatus")]
        NCas_ActiveCriticalAlarm_LL = 0x8D,         
		/// <summary>Good (Non Cascade) - Active critical alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveCriticalAlarm_NL", "fc187780-3d8f-4d03-b0af-f329d54d9bc0", "Good (NC) - Active critical alarm - Not limited", "EOutputParameterStatus")]
        NCas_ActiveCriticalAlarm_NL = 0x8C,


        /// <summary>Good (Non Cascade) - Active advisory alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveAdvisoryAlarm_C", "30f7419b-8d12-4f64-b831-cbde4c0e3088",  "Good (NC) - Active advisory alarm - Constant" , "EOutputParameterStatus")]
        NCas_ActiveAdvisoryAlarm_C = 0x8B,
        /// <summary>Good (Non Cascade) - Active advisory alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveAdvisoryAlarm_HL", "b7dd76ba-d7ac-4559-934e-7c1e454717b7", "Good (NC) - Active advisory alarm - High limited", "EOutputParameterStatus")]
        NCas_ActiveAdvisoryAlarm_HL = 0x8A,
        /// <summary>Good (Non Cascade) - Active advisory alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveAdvisoryAlarm_LL", "49af529b-63c2-420f-b5e6-eb336bf6d9d3", "Good (NC) - Active advisory alarm - Low limited", "EOutputParameterStatus")]
        NCas_ActiveAdvisoryAlarm_LL = 0x89,         
		/// <summary>Good (Non Cascade) - Active advisory alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveAdvisoryAlarm_NL", "e397a627-fa23-4d25-9623-770021114284", "Good (NC) - Active advisory alarm - Not limited", "EOutputParameterStatus")]
        NCas_ActiveAdvisoryAlarm_NL = 0x88,


        /// <summary>Good (Non Cascade) - Active block alarm - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveBlockAlarm_C", "77db6a62-d847-449c-a2ae-e77a654e06ec",  "Good (NC) - Active block alarm - Constant" , "EOutputParameterStatus")]
        NCas_ActiveBlockAlarm_C = 0x87,
        /// <summary>Good (Non Cascade) - Active block alarm - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveBlockAlarm_HL", "9670f264-ed06-4ffd-871d-760b38a49e66", "Good (NC) - Active block alarm - High limited", "EOutputParameterStatus")]
        NCas_ActiveBlockAlarm_HL = 0x86,
        /// <summary>Good (Non Cascade) - Active block alarm - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveBlockAlarm_LL", "91b3d9ce-be48-4bc4-8126-551f85266dee", "Good (NC) - Active block alarm - Low limited", "EOutputParameterStatus")]
        NCas_ActiveBlockAlarm_LL = 0x85,         
		/// <summary>Good (Non Cascade) - Active block alarm - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_ActiveBlockAlarm_NL", "9f3e6c69-128c-4637-8994-fd45c1b622ac", "Good (NC) - Active block alarm - Not limited", "EOutputParameterStatus")]
        NCas_ActiveBlockAlarm_NL = 0x84,
        
        
        /// <summary>Good (Non Cascade) - Non specific - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_NonSpecific_Ncas_C", "d8e30a35-9ca3-4767-99df-63926b3a09a4",  "Good (NC) - Non specific - Constant" , "EOutputParameterStatus")]
        NCas_NonSpecific_Ncas_C = 0x83,
        /// <summary>Good (Non Cascade) - Non specific - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_NonSpecific_Ncas_HL", "8f3a9e1c-9685-41c6-8749-24127d561635", "Good (NC) - Non specific - High limited", "EOutputParameterStatus")]
        NCas_NonSpecific_Ncas_HL = 0x82,
        /// <summary>Good (Non Cascade) - Non specific - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_NonSpecific_Ncas_LL", "4a4a4630-55e9-441c-818e-e46e95a30f85", "Good (NC) - Non specific - Low limited", "EOutputParameterStatus")]
        NCas_NonSpecific_Ncas_LL = 0x81,         
		/// <summary>Good (Non Cascade) - Non specific - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.NCas_NonSpecific_Ncas_NL", "8876bbe9-efbf-4737-8194-6a4a4ac69879", "Good (NC) - Non specific - Not limited", "EOutputParameterStatus")]
        NCas_NonSpecific_Ncas_NL = 0x80,


        // Uncertain
        /// <summary>Uncertain - Transducer in MAN - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_TransducerInMAN_C", "4efc011b-e468-4edc-8935-51df4ecef148",  "Uncertain - Transducer in MAN - Constant" , "EOutputParameterStatus")]
        Uncertain_TransducerInMAN_C = 0x5F,
        /// <summary>Uncertain - Transducer in MAN - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_TransducerInMAN_HL", "a1b758d0-cf6f-4005-9633-a97e43a900d0", "Uncertain - Transducer in MAN - High limited", "EOutputParameterStatus")]
        Uncertain_TransducerInMAN_HL = 0x5E,
        /// <summary>Uncertain - Transducer in MAN - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_TransducerInMAN_LL", "78b6f5ac-3c65-4897-a7d2-1e7f1955159c", "Uncertain - Transducer in MAN - Low limited", "EOutputParameterStatus")]
        Uncertain_TransducerInMAN_LL = 0x5D,         
		/// <summary>Uncertain - Transducer in MAN - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_TransducerInMAN_NL", "cffe664c-0817-4e1a-bd1a-f1483e4d650d", "Uncertain - Transducer in MAN - Not limited", "EOutputParameterStatus")]
        Uncertain_TransducerInMAN_NL = 0x5C,
        
        
        /// <summary>Uncertain - Sub normal - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SubNormal_C", "1ac4e68f-5661-47cf-a2ae-64de26f00167",  "Uncertain - Sub normal - Constant" , "EOutputParameterStatus")]
        Uncertain_SubNormal_C = 0x5B,
        /// <summary>Uncertain - Sub normal - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SubNormal_HL", "17a64147-db5d-47f5-b131-051bd4774345", "Uncertain - Sub normal - High limited", "EOutputParameterStatus")]
        Uncertain_SubNormal_HL = 0x5A,
        /// <summary>Uncertain - Sub normal - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SubNormal_LL", "672a465c-325f-438e-b866-3cd178e1fdf4", "Uncertain - Sub normal - Low limited", "EOutputParameterStatus")]
        Uncertain_SubNormal_LL = 0x59,         
		/// <summary>Uncertain - Sub normal - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SubNormal_NL", "4acb5319-f3dc-4efb-8633-6235940b5833", "Uncertain - Sub normal - Not limited", "EOutputParameterStatus")]
        Uncertain_SubNormal_NL = 0x58,

        
        /// <summary>Uncertain - Engineering unit range violation - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_EngineeringUnitRangeViolation_C", "46f6f979-065c-4aa1-a8c6-99a2da447c83",  "Uncertain - Engineering unit range violation - Constant" , "EOutputParameterStatus")]
        Uncertain_EngineeringUnitRangeViolation_C = 0x57,
        /// <summary>Uncertain - Engineering unit range violation - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_EngineeringUnitRangeViolation_HL", "02d73cce-c5c3-4fef-aff8-9ef0f4bf4deb", "Uncertain - Engineering unit range violation - High limited", "EOutputParameterStatus")]
        Uncertain_EngineeringUnitRangeViolation_HL = 0x56,
        /// <summary>Uncertain - Engineering unit range violation - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_EngineeringUnitRangeViolation_LL", "36a13d02-0a6f-4ab8-b357-1499e558ebb1", "Uncertain - Engineering unit range violation - Low limited", "EOutputParameterStatus")]
        Uncertain_EngineeringUnitRangeViolation_LL = 0x55,
        /// <summary>Uncertain - Engineering unit range violation - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_EngineeringUnitRangeViolationNL", "2bb54323-5a68-4ccf-9b8a-837ffeb7aa2b", "Uncertain - Engineering unit range violation - Not limited", "EOutputParameterStatus")]
        Uncertain_EngineeringUnitRangeViolationNL = 0x54,
        

        /// <summary>Uncertain - Sensor conversion not accurate - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SensorConversionNotAccurate_C", "24311b45-a3c4-45c2-8344-1937911aec97",  "Uncertain - Sensor conversion not accurate - Constant" , "EOutputParameterStatus")]
        Uncertain_SensorConversionNotAccurate_C = 0x53,
        /// <summary>Uncertain - Sensor conversion not accurate - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SensorConversionNotAccurate_HL", "60ba1845-169e-41d5-9817-151c4ddb591d", "Uncertain - Sensor conversion not accurate - High limited", "EOutputParameterStatus")]
        Uncertain_SensorConversionNotAccurate_HL = 0x52,
        /// <summary>Uncertain - Sensor conversion not accurate - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SensorConversionNotAccurate_LL", "bbab09f8-d388-4349-a46f-811cb62ebf4b", "Uncertain - Sensor conversion not accurate - Low limited", "EOutputParameterStatus")]
        Uncertain_SensorConversionNotAccurate_LL = 0x51,         
		/// <summary>Uncertain - Sensor conversion not accurate - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_SensorConversionNotAccurate_NL", "77856e0d-3e1c-47ba-bc7b-2ef5fd165e7c", "Uncertain - Sensor conversion not accurate - Not limited", "EOutputParameterStatus")]
        Uncertain_SensorConversionNotAccurate_NL = 0x50,
        
        
        /// <summary>Uncertain - Initial value - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_InitialValue_C", "f49dbc59-8bf9-47b6-b3dc-8acc07e815c5",  "Uncertain - Initial value - Constant" , "EOutputParameterStatus")]
        Uncertain_InitialValue_C = 0x4F,
        /// <summary>Uncertain - Initial value - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_InitialValue_HL", "a433e7d0-f5c7-4a27-80b3-77e43f911325", "Uncertain - Initial value - High limited", "EOutputParameterStatus")]
        Uncertain_InitialValue_HL = 0x4E,
        /// <summary>Uncertain - Initial value - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_InitialValue_LL", "17573d25-6d0d-4e7f-b0d5-2bb39c7b8596", "Uncertain - Initial value - Low limited", "EOutputParameterStatus")]
        Uncertain_InitialValue_LL = 0x4D,         
		/// <summary>Uncertain - Initial value - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_InitialValue_NL", "b09139dd-e5c9-4a29-8e3a-f673120b954d", "Uncertain - Initial value - Not limited", "EOutputParameterStatus")]
        Uncertain_InitialValue_NL = 0x4C,


        /// <summary>Uncertain - Substitue - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_Substitue_C", "0207d10a-d807-4598-990b-bc91980c1425",  "Uncertain - Substitue - Constant" , "EOutputParameterStatus")]
        Uncertain_Substitue_C = 0x4B,
        /// <summary>Uncertain - Substitue - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_Substitue_HL", "3e8623b2-1014-4d12-820e-127fe13d9a53", "Uncertain - Substitue - High limited", "EOutputParameterStatus")]
        Uncertain_Substitue_HL = 0x4A,
        /// <summary>Uncertain - Substitue - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_Substitue_LL", "bb4431c0-032b-4c7d-8d9c-62fcf9df5c17", "Uncertain - Substitue - Low limited", "EOutputParameterStatus")]
        Uncertain_Substitue_LL = 0x49,         
		/// <summary>Uncertain - Substitue - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_Substitue_NL", "285ffeaa-7f3a-442f-96ff-10376614fa0c", "Uncertain - Substitue - Not limited", "EOutputParameterStatus")]
        Uncertain_Substitue_NL = 0x48,


        /// <summary>Uncertain - Last usable value - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_LastUsableValue_C", "9d0df15d-eb73-4a64-bdf1-8e19ab142e7b",  "Uncertain - Last usable value - Constant" , "EOutputParameterStatus")]
        Uncertain_LastUsableValue_C = 0x47,
        /// <summary>Uncertain - Last usable value - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_LastUsableValue_HL", "afd87712-9cac-4472-b343-378fdd55632c", "Uncertain - Last usable value - High limited", "EOutputParameterStatus")]
        Uncertain_LastUsableValue_HL = 0x46,
        /// <summary>Uncertain - Last usable value - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_LastUsableValue_LL", "cd696498-f4be-408d-90ef-1b1222b72c47", "Uncertain - Last usable value - Low limited", "EOutputParameterStatus")]
        Uncertain_LastUsableValue_LL = 0x45,         
		/// <summary>Uncertain - Last usable value - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_LastUsableValue_NL", "29eff54d-b7c6-43c5-a95d-c8a8631fe7fb", "Uncertain - Last usable value - Not limited", "EOutputParameterStatus")]
        Uncertain_LastUsableValue_NL = 0x44,


        /// <summary>Uncertain - Non specific - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_NonSpecific_C", "8afed692-50d4-4860-af31-de10787af17a",  "Uncertain - Non specific - Constant" , "EOutputParameterStatus")]
        Uncertain_NonSpecific_C = 0x43,
        /// <summary>Uncertain - Non specific - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_NonSpecific_HL", "f3754c4e-9b45-46b9-83d8-5b56ca7e62a8", "Uncertain - Non specific - High limited", "EOutputParameterStatus")]
        Uncertain_NonSpecific_HL = 0x42,
        /// <summary>Uncertain - Non specific - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_NonSpecific_LL", "acfaaee4-7a2c-4225-90cf-d873f0987fcc", "Uncertain - Non specific - Low limited", "EOutputParameterStatus")]
        Uncertain_NonSpecific_LL = 0x41,         
		/// <summary>Uncertain - Non specific - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Uncertain_NonSpecific_NL", "7951e241-0b80-4e5b-aa4e-2ad3f3ae6d4e", "Uncertain - Non specific - Not limited", "EOutputParameterStatus")]
        Uncertain_NonSpecific_NL = 0x40,

        
        // BAD
        /// <summary>Bad - Transducer in MAN - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_TransducerInMAN_C", "a366eba8-c418-497b-8d69-b50e5d3f678d",  "Bad - Transducer in MAN - Constant" , "EOutputParameterStatus")]
        Bad_TransducerInMAN_C = 0x23,
        /// <summary>Bad - Transducer in MAN - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_TransducerInMAN_HL", "05c89696-3c87-4281-baf9-8b5cb794d1ba", "Bad - Transducer in MAN - High limited", "EOutputParameterStatus")]
        Bad_TransducerInMAN_HL = 0x22,
        /// <summary>Bad - Transducer in MAN - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_TransducerInMAN_LL", "77e42200-5f9c-40c8-8787-34282a2159b6", "Bad - Transducer in MAN - Low limited", "EOutputParameterStatus")]
        Bad_TransducerInMAN_LL = 0x21,         
		/// <summary>Bad - Transducer in MAN - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_TransducerInMAN_NL", "2f1bc909-67d0-4da2-811b-ca2413900835", "Bad - Transducer in MAN - Not limited", "EOutputParameterStatus")]
        Bad_TransducerInMAN_NL = 0x20,

        
        /// <summary>Bad - Out of service - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_OutOfService_C", "e4c52516-abc3-4c4d-81ee-bb0b285d9425",  "Bad - Out of service - Constant" , "EOutputParameterStatus")]
        Bad_OutOfService_C = 0x1F,
        /// <summary>Bad - Out of service - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_OutOfService_HL", "8beaf782-7cf4-4bd5-bd82-9ec5d56e054c", "Bad - Out of service - High limited", "EOutputParameterStatus")]
        Bad_OutOfService_HL = 0x1E,
        /// <summary>Bad - Out of service - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_OutOfService_LL", "f232ee44-d2f0-4f44-80d0-e6cb23807a58", "Bad - Out of service - Low limited", "EOutputParameterStatus")]
        Bad_OutOfService_LL = 0x1D,         
		/// <summary>Bad - Out of service - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_OutOfService_NL", "5f461e05-2edd-4408-9dd9-90f042482e68", "Bad - Out of service - Not limited", "EOutputParameterStatus")]
        Bad_OutOfService_NL = 0x1C,


        /// <summary>Bad - No communiation with no usable value - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithNoUsableValue_C", "aa029279-19f2-4aec-936f-472814eef1de",  "Bad - No communiation with no usable value - Constant" , "EOutputParameterStatus")]
        Bad_NoCommWithNoUsableValue_C = 0x1B,
        /// <summary>Bad - No communiation with no usable value - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithNoUsableValue_HL", "a6667672-af1a-4d81-aef4-04867cd2b51d", "Bad - No communiation with no usable value - High limited", "EOutputParameterStatus")]
        Bad_NoCommWithNoUsableValue_HL = 0x1A,
        /// <summary>Bad - No communiation with no usable value - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithNoUsableValue_LL", "0d01f1c8-d64f-4b1c-b011-5b5dc7f05a42", "Bad - No communiation with no usable value - Low limited", "EOutputParameterStatus")]
        Bad_NoCommWithNoUsableValue_LL = 0x19,         
		/// <summary>Bad - No communiation with no usable value - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithNoUsableValue_NL", "7e194f0f-229f-46c9-ab26-56a0a1ade502", "Bad - No communiation with no usable value - Not limited", "EOutputParameterStatus")]
        Bad_NoCommWithNoUsableValue_NL = 0x18,


        /// <summary>Bad - No communication with last usable value - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithLastUsableValue_C", "e198c61a-d8bc-4379-b016-d7e763bd197f",  "Bad - No communication with last usable value - Constant" , "EOutputParameterStatus")]
        Bad_NoCommWithLastUsableValue_C = 0x17,
        /// <summary>Bad - No communication with last usable value - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithLastUsableValue_HL", "bcda38b8-3f87-4d25-8c4a-c28c3f702eab", "Bad - No communication with last usable value - High limited", "EOutputParameterStatus")]
        Bad_NoCommWithLastUsableValue_HL = 0x16,
        /// <summary>Bad - No communication with last usable value - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithLastUsableValue_LL", "0df093a7-267d-472f-9efc-634f47f034cd", "Bad - No communication with last usable value - Low limited", "EOutputParameterStatus")]
        Bad_NoCommWithLastUsableValue_LL = 0x15,         
		/// <summary>Bad - No communication with last usable value - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NoCommWithLastUsableValue_NL", "a05ee50d-1d54-4068-b159-05852b2e7281", "Bad - No communication with last usable value - Not limited", "EOutputParameterStatus")]
        Bad_NoCommWithLastUsableValue_NL = 0x14,


        /// <summary>Bad - Sensor failure - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.SensorFailure_C", "4dc772b3-b4a4-48db-9a71-25c82de206d8",  "Bad - Sensor failure - Constant" , "EOutputParameterStatus")]
        Bad_SensorFailure_C = 0x13,
        /// <summary>Bad - Sensor failure - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.SensorFailure_HL", "9bd7fe90-f3e6-4565-a48e-f243f4f20009", "Bad - Sensor failure - High limited", "EOutputParameterStatus")]
        Bad_SensorFailure_HL = 0x12,
        /// <summary>Bad - Sensor failure - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_SensorFailure_LL", "e9f0d5a7-8a7c-4d3d-934d-94aa59b40d4f", "Bad - Sensor failure - Low limited", "EOutputParameterStatus")]
        Bad_SensorFailure_LL = 0x11,         
		/// <summary>Bad - Sensor failure - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_SensorFailure_NL", "c55b9e1f-5e40-4d40-ac95-e1b6016fe2ba", "Bad - Sensor failure - Not limited", "EOutputParameterStatus")]
        Bad_SensorFailure_NL = 0x10,
        
        
        /// <summary>Bad - Device failure - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_DeviceFailure_C", "1217edda-fa1c-43e1-a174-7c21dc375c44",  "Bad - Device failure - Constant" , "EOutputParameterStatus")]
        Bad_DeviceFailure_C = 0x0F,
        /// <summary>Bad - Device failure - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_DeviceFailure_HL", "050aa506-029b-437b-99c7-101f469570bd", "Bad - Device failure - High limited", "EOutputParameterStatus")]
        Bad_DeviceFailure_HL = 0x0E,
        /// <summary>Bad - Device failure - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_DeviceFailure_LL", "97af550b-6c5c-4954-9ee0-8ea1e36b29ea", "Bad - Device failure - Low limited", "EOutputParameterStatus")]
        Bad_DeviceFailure_LL = 0x0D,         
		/// <summary>Bad - Device failure - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_DeviceFailure_NL", "8b3a4ac3-2476-4f47-a0da-f489fd1d4053", "Bad - Device failure - Not limited", "EOutputParameterStatus")]
        Bad_DeviceFailure_NL = 0x0C,


        /// <summary>Bad - Not connected - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NotConnected_C", "5df3b88a-b5eb-4cb5-86a3-c91710042455",  "Bad - Not connected - Constant" , "EOutputParameterStatus")]
        Bad_NotConnected_C = 0x0B,
        /// <summary>Bad - Not connected - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NotConnected_HL", "b6012509-95e6-48b7-84ec-90156d5aac9c", "Bad - Not connected - High limited", "EOutputParameterStatus")]
        Bad_NotConnected_HL = 0x0A,
        /// <summary>Bad - Not connected - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NotConnected_LL", "9ada18d6-af5e-45a2-8a0c-4fd922ba90b8", "Bad - Not connected - Low limited", "EOutputParameterStatus")]
        Bad_NotConnected_LL = 0x09,         
		/// <summary>Bad - Not connected - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NotConnected_NL", "9a3671cd-59f6-461e-b05e-5859dc2631e2", "Bad - Not connected - Not limited", "EOutputParameterStatus")]
        Bad_NotConnected_NL = 0x08,
        
        
        /// <summary>Bad - Configuration Error - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_ConfigurationError_C", "ddea735e-98eb-498e-b397-d3f55042afb3",  "Bad - Configuration Error - Constant" , "EOutputParameterStatus")]
        Bad_ConfigurationError_C = 0x07,
        /// <summary>Bad - Configuration Error - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_ConfigurationError_HL", "1a556a41-bfb7-4fca-ad16-6ab63b769e31", "Bad - Configuration Error - High limited", "EOutputParameterStatus")]
        Bad_ConfigurationError_HL = 0x06,
        /// <summary>Bad - Configuration Error - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_ConfigurationError_LL", "7c58f0a3-ccbc-4e66-8c9f-b66982c66abe", "Bad - Configuration Error - Low limited", "EOutputParameterStatus")]
        Bad_ConfigurationError_LL = 0x05,         
		/// <summary>Bad - Configuration Error - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_ConfigurationError_NL", "a9371fbe-d298-4045-9e31-fe7324134d02", "Bad - Configuration Error - Not limited", "EOutputParameterStatus")]
        Bad_ConfigurationError_NL = 0x04,
        
        
        /// <summary>Bad - Non specific - Constant</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NonSpecific_C", "1f924ddd-e606-4be1-959d-3fa6f771bdd1",  "Bad - Non specific - Constant" , "EOutputParameterStatus")]
        Bad_NonSpecific_C = 0x03,
        /// <summary>Bad - Non specific - High limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NonSpecific_HL", "4d7b715c-3189-4f88-9607-8940b2d51bd1", "Bad - Non specific - High limited", "EOutputParameterStatus")]
        Bad_NonSpecific_HL = 0x02,
        /// <summary>Bad - Non specific - Low limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NonSpecific_LL", "ae920161-b6db-4951-a7f5-975009a4cc09", "Bad - Non specific - Low limited", "EOutputParameterStatus")]
        Bad_NonSpecific_LL = 0x01,         
		/// <summary>Bad - Non specific - Not limited</summary>
        [EnumEntryLabel("PrireLin.Services.FF.Strings", "EOutputParameterStatus.Bad_NonSpecific_NL", "33f6c96e-a30a-4a23-8055-257f1bcd2966", "Bad - Non specific - Not limited", "EOutputParameterStatus")]
        Bad_NonSpecific_NL = 0x00,
    }
}
