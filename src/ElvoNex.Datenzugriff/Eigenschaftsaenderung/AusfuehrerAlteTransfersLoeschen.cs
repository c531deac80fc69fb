namespace ElvoNex.Datenzugriff.Eigenschaftsaenderung
{
    public class AusfuehrerAlteTransfersLoeschen
    {
    }
}
