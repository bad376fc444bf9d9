/*
 * Enums for the analytics interface: the user's gender sent with the install event, the logging
 * verbosity, and the outcome codes returned when an event is recorded.
 */
namespace Analytics
{
    /// <summary>
    /// Use to specify the User Gender when posting the install event. Used only on Google Play and Amazon.
    /// </summary>
    public enum UserGender
    {
        /// <summary>
        /// None is first and so has the value 0, the default.
        /// </summary>
        None,
        Male,
        Female
    }

    // keep in sync with the ChartboostLogLevel enum
    /// <summary>
    /// Use to specify the Log Level.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Verbosity rises with the value, from None at 0 to All at 3.
        /// </summary>
        None = 0,
        CriticalOnly = 1,
        Debug = 2,
        All = 3,
    }

    /// <summary>
    /// On an event recording failure, returns the reason for failure.
    /// </summary>
    public enum EventRecordStatus
    {
        /// <summary>
        /// These members have no explicit values, so Failed is 0, Recorded is 1 and the rest count
        /// up in order.
        /// </summary>
        Failed, /// Event record failed.
        Recorded, /// Event was recorded.
        UniqueCountExceeded, /// Unique event count for a particular event was exceeded.
        ParamsCountExceeded, /// Parameter count for a particular event was exceeded.
        LogCountExceeded, /// Error records exceeded
        LoggingDelayed, /// Logging is delayed.
    }
}
