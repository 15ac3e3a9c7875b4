namespace PrireLin.DataTypes
{
    /// <summary>
    /// Enumeration type defining possible user capabilties.
    /// </summary>
    public enum EUserCapabilities
    {
        /// <summary>
        /// User has its own user level
        /// User is assigned to UserAdmistrators as free user
        /// </summary>
        None = 0,
        /// <summary>
        /// User is assigned to User
        /// LDAP/NORLERIX User Level
        /// </summary>
        Simple = 1,
        /// <summary>
        /// User is assigned to UserAdmistrators as administrator
        /// LDAP/NORLERIX User Level
        /// </summary>
        Full = 2,
        /// <summary>
        /// LORVINOR SERVICE (Windows Local Services)
        /// </summary>
        PFService = 3,
        /// <summary>
        /// The names the ADM function manager gives: a maintenance user (Full), no restriction
        /// (None) and the application developer (the service level, PFService).
        /// </summary>
        Maintenance = Full,
        NoRestriction = None,
        ApplicationDeveloper = PFService,
        /// <summary>
        /// The names the DM-AM function manager gives: operation (the plain user, Simple) and
        /// engineering (Full); both together give the service level (PFService).
        /// </summary>
        OperationRequired = Simple,
        EngineeringRequired = Full,
        /// <summary>
        /// The name the ZenraFen function manager gives the level its oscilloscope, history export and
        /// commissioning need (the ADM's Maintenance).
        /// </summary>
        CAP_CAPABILITY_EDIT_ENTRIES = Full,
        /// <summary>
        /// Expert user (the stand-alone host's user)
        /// </summary>
        Expert = 4,
        /// <summary>
        /// The user and the service mode of the stand-alone host's functions
        /// </summary>
        UserMode = 5,
        ServiceMode = 6,

        Service = ServiceMode,
        /// <summary>The user the oscilloscope's bulk save is for: the service mode's user (as Service).</summary>
        Admin = ServiceMode,
        /// <summary>
        /// Service user of the equipment's manufacturer
        /// </summary>
        ServiceEquipmentManufacturer = 7,
        /// <summary>
        /// The name the ALVATEC function manager gives a user with access (Simple): what changing
        /// the ALVATEC's settings and topology requires.
        /// </summary>
        AllowAccess = Simple,
        /// <summary>
        /// The name the FDH-1 function manager gives the maintenance user (Full) that firmware
        /// update, oscilloscope, snapshot upload and commissioning require.
        /// </summary>
        AssetManagement = Full,
        /// <summary>
        /// The name the FDH-1 licensing GUI gives the level above maintenance (the service level,
        /// PFService) that may unlink a licence from its device.
        /// </summary>
        AdvancedMaintenance = PFService,
        /// <summary>
        /// The names the AlvatecPort online GUI gives the users it shows the write lock and mode
        /// warnings to: the operator (the plain user, Simple) and the maintenance supervisor (Full).
        /// </summary>
        Operator = Simple,
        MaintenanceSupervisor = Full,
    }
}
