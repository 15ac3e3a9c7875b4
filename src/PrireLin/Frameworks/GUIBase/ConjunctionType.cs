namespace PrireLin.Frameworks.GUIBase
{
    /// <summary>How the conditions of several data paths are combined.</summary>
    public enum ConjunctionType
    {
        /// <summary>All must hold.</summary>
        And,

        /// <summary>One must hold.</summary>
        Or,

        Conjunctive = And,

        Disjunctive = Or
    }
}
