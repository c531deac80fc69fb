using System.ServiceModel;

namespace Implementationen
{
    /// <summary>
    /// Die Anreden einer Datenbank mit verschlüsselten Kundendaten (Option 5010).
    /// </summary>
    [ServiceContract]
    public interface IAnrekService : IAnreService
    {
    }
}
