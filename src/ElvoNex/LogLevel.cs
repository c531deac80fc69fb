namespace ElvoNex
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Warning,
        Error
    }
}
