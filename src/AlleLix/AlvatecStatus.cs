namespace AlleLix
{
    public enum AlvatecStatus : int
    {
        /// <summary>
        /// Only two states exist; detail belongs in AlvatecExceptionCode.
        /// </summary>
        StatusOK = 0,
        StatusError = 1,

        /// <summary>
        /// The names the ALVATEC comm server's proxy (009) gives the two states: the server is
        /// idle (ready) or still initializing (not ready).
        /// </summary>
        Idle = StatusOK,
        Init = StatusError
    }
}
