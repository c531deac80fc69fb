/*
 * Declares four directory and path operations, which VerzeichnisBasisOperationen implements over
 * System.IO.
 */
namespace Implementationen
{
    public interface IVerzeichnisBasisOperationen
    {
        string ErmittleWindowsTempVerzeichnis();
        bool ExistiertDasVerzeichnis(string verzeichnis);
        string Combine(string pfad, string unterverzeichnis);
        void PruefeUndErstelleVerzeichnisse(string verzeichnis);
    }
}
