/*
 * Contract over report files: list them by file pattern without extension, resolve their path,
 * delete one, strip an extension and copy files matching a pattern.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IReportDateienErmittler
    {
        IList<string> HoleEtikettenOhneEndung(ServerParameter serverparameter, string dateimuster);
        string EtikettenPfad(ServerParameter serverParameter);
        FehlerObjekt Loesche(ServerParameter serverParameter, string report);
        string NameOhneErweiterung(string report);
        FehlerObjekt KopiereDieEtiketten(ServerParameter parameter, string dateimuster);
    }
}
