/*
 * Defines the contract for a fresh identifier string, which GuidErzeuger supplies as 32 hex
 * digits.
 */
namespace Implementationen.Datenzugriff
{
    public interface IGuidErzeuger
    {
        string ErzeugeGuid();
    }
}
