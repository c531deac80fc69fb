using System.IO;

namespace Implementationen
{
    /// <summary>
    /// Die Dateioperationen über System.IO.
    /// </summary>
    public class DateiBasisOperationen : IDateiBasisOperationen
    {
        public bool ExistiertDieDatei(string dateiname)
        {
            return File.Exists(dateiname);
        }
    }
}
