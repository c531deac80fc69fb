/*
 * Declares cell-level access to one worksheet: Init takes a file and sheet name, typed writes and
 * a read work on cells, and Close ends the access.
 */
using System;
using GlobaleDefinitionen;

namespace Implementationen.Interfaces.Auswertung
{
    public interface IExcelOperationen
    {
        bool Init(ServerParameter serverParameter, string datei, string blatt);
        void Close();
        /// <summary>
        /// Cells are addressed by string reference, and each write returns a success flag.
        /// </summary>
        bool SchreibeStringInZelle(string zelle, string wert);
        bool SchreibeDezimalInZelle(string zelle, decimal wert);
        bool SchreibeDatumInZelle(string zelle, DateTime wert);
        string HoleZelleninhalt(string referenz);
    }
}
