using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt eine Stored Procedure mit den Buchungsparametern <typeparamref name="T1"/> aus.
    /// </summary>
    public interface ISpAusfuehrer<T1, T2>
        where T1 : IBuchungsparameter
        where T2 : class, IBuchungsergebnis, new()
    {
        T2 Execute(ServerParameter serverParameter, T1 parameter);
    }
}
