namespace AlleLix
{
    public enum AlvatecStatus : int
    {
        /// <summary>
        /// Only two states exist; detail belongs in AlvatecExceptionCode.
        /// </summary>
        StatusOK = 0,
        StatusError = 1
    }
}
