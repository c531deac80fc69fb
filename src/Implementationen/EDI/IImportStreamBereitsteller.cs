/*
 * Abstracts opening a named file as a TextReader, with an optional encoding.
 */
using System.IO;
using System.Text;

namespace Implementationen.EDI
{
    public interface IImportStreamBereitsteller
    {
        TextReader OeffneDatei(string dateiname, Encoding encoding = null);
    }
}
