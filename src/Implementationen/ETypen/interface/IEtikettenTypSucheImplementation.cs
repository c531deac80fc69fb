/*
 * Label-type search contract. It adds copying labels from Sepp into Ipos, resolving the label
 * path, deleting a label and stripping a file extension.
 */
using GlobaleDefinitionen;

namespace Implementationen
{
    public interface IEtikettenTypSucheImplementation : ISucheImplementation
    {
       FehlerObjekt KopiereEtikettenVonSeppInIpos(ServerParameter parameter);
        string EtikettenPfad(ServerParameter serverParameter);
        FehlerObjekt Loesche(ServerParameter serverParameter, string etikett);
        string NameOhneErweiterung(string etikett);
    }
}
