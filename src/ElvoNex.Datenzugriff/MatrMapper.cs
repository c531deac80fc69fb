/*
 * Maps Matr rows entirely through DatenMapperBasis, adding no members.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class MatrMapper : DatenMapperBasis<Matr>, IMatrMapper
    {
    }
}
