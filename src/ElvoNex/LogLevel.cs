/*
 * Log levels; Warn, Fehler and ERROR are aliases with the values of Warning and Error.
 */
namespace ElvoNex
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Warn = Warning,
        Error,
        Fehler = Error,
        ERROR = Error
    }
}
