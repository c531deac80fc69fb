namespace ElvoNex
{
    public enum LogLevel
    {
        Debug,
        Error
    }
}
