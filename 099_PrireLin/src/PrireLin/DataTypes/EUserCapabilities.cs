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
        /// The name the ALVATEC function manager gives a user with access (Simple): what changing
        /// the ALVATEC's settings and topology requires.
        /// </summary>
        AllowAccess = Simple,
    }
}
