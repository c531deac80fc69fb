/*
 * Parameter counterpart of IBuchungSwrPreislagenAktualisieren, with an int KeyAgru and a byte
 * KeyAaus.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsparameterSwrPreislagenAktualisieren : IBuchungsparameter
    {
        int KeyAgru { get; set; }
        byte KeyAaus { get; set; }
    }
}
