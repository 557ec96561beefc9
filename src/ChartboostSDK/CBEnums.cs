namespace ChartboostSDK
{   
    /// <summary>
    /// Chartboost iOS error codes
    /// </summary>
    public enum CBClickError
    {
        /// <summary>
        /// The URI was invalid.
        /// </summary>
        UriInvalid,
        /// <summary>
        /// The URI was unable to be opened.
        /// </summary>
        UriUnrecognized,
        /// <summary>
        /// The age gate was failed.
        /// </summary>
        AgeGateFailure,
        /// <summary>
        /// The click error was internal.
        /// </summary>
        Internal,
    };
    
    /// <summary>
    /// Implicit values run 0 to 2, so Ignore is the default.
    /// </summary>
    public enum CBStatusBarBehavior
    {
        Ignore,
        RespectButtons,
        Respect
    }

    /// <summary>
    /// Chartboost Levels
    /// </summary>
    public enum CBLevelType{
        /// <summary>
        /// Starts at 1: CURRENT_AREA is 2 and OTHER_NONSEQUENTIAL is 5, and no member is 0.
        /// </summary>
        HIGHEST_LEVEL_REACHED = 1,
        CURRENT_AREA,
        CHARACTER_LEVEL,
        OTHER_SEQUENTIAL,
        OTHER_NONSEQUENTIAL
    }
}
