namespace GlobaleDefinitionen
{
    /// <summary>
    /// Wie ein Mailkonto (mkto_mailserververbindungsart) mit seinem Mailserver spricht; gespeichert wird die Nummer.
    /// </summary>
    public enum MailserverVerbindungsart
    {
        Keine = 0,
        SMTP = 1,
        POP3 = 2,
        IMAP = 3
    }
}
