/*
 * Builder that is given a table name and returns statement text through two separate read methods.
 */
namespace Implementationen
{
    public interface ISqlDropStatementErzeuger
    {
        void SetzeStatement(string tabellenname);
        string LiesStatement();
        string LiesDropStatement();
    }
}
