namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Parameter, die ein <see cref="ISpAusfuehrer{T1,T2}"/> seiner Stored Procedure übergibt.
    /// </summary>
    public interface IBuchungsparameter
    {
    }
}
