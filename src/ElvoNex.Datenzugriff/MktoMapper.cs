/*
 * Loads and saves mail accounts whose stored password is Base64 text: a 16-byte IV followed by the
 * AES ciphertext, with the key being the SHA-256 hash of the setting Mkto.Kennwortschluessel. The
 * lookups come in pairs: each Ohne variant returns rows as stored, and the matching Mit variant
 * runs its result through _MitEntschluesseltemKennwort, which decrypts the objects in place.
 * Saving encrypts only new or changed passwords and restores the caller's plain text afterwards.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Die Mailkonten der Marktplätze (dbo.mkto). Das Kennwort wird beim Speichern mit AES verschlüsselt
    /// (Schlüssel aus der Einstellung Mkto.Kennwortschluessel) und nur von den ...MitEntschluesseltem...-Abfragen entschlüsselt.
    /// </summary>
    public class MktoMapper : DatenMapperBasis<Mkto>, IMktoMapper
    {
        public Mkto HoleEmailKontodatenFuer(ServerParameter serverParameter, int keyMkto)
        {
            return LadeEinen(serverParameter, keyMkto);
        }

        public Mkto HoleEmailKontodatenMitEntschluesseltemKennwortFuer(ServerParameter serverParameter, int keyMkto)
        {
            // LadeEinen may return null for an unknown key; the helper drops it, so FirstOrDefault
            // then yields null.
            return _MitEntschluesseltemKennwort(new[] { LadeEinen(serverParameter, keyMkto) }).FirstOrDefault();
        }

        public ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            return HoleAlleFuerFilter(serverParameter, _Verbindungsarten(MailserverVerbindungsart.SMTP));
        }

        public ObservableCollection<Mkto> HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(ServerParameter serverParameter)
        {
            return _MitEntschluesseltemKennwort(HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(serverParameter));
        }

        public ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            // SMTP accounts are read by the first pair of lookups; this one takes POP3 or IMAP
            // accounts and, with Und, only those whose mkto_format equals mailAbrufFormat.
            var filter = _Verbindungsarten(MailserverVerbindungsart.POP3, MailserverVerbindungsart.IMAP);
            filter.Add(Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "mkto_format", mailAbrufFormat));
            return HoleAlleFuerFilter(serverParameter, filter);
        }

        public ObservableCollection<Mkto> HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(ServerParameter serverParameter, string mailAbrufFormat)
        {
            return _MitEntschluesseltemKennwort(HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(serverParameter, mailAbrufFormat));
        }

        /// <summary>
        /// Speichert die Konten mit verschlüsseltem Kennwort; ein Kennwort, das noch so wie gespeichert ist, bleibt so.
        /// Die übergebenen Elemente behalten ihr Kennwort.
        /// </summary>
        public override void SpeichereListe(ServerParameter parameter, IList<Mkto> liste)
        {
            // The plain values are copied by position before any are replaced, so the finally
            // block can put them back.
            var kennwoerter = liste.Select(x => x.mkto_kennwort).ToList();
            try
            {
                // A password counts as changed when it differs from the value now stored under its
                // key; an unchanged value is already ciphertext and would be encrypted twice. Each
                // non-new account costs one extra read, and empty passwords are saved as they are.
                liste.Where(x => !string.IsNullOrEmpty(x.mkto_kennwort) && (x.Status == ElementStatus.Neu || x.mkto_kennwort != LadeEinen(parameter, x.mkto_key_mkto)?.mkto_kennwort))
                    .ToList().ForEach(x => x.mkto_kennwort = _Verschluessele(x.mkto_kennwort));
                base.SpeichereListe(parameter, liste);
            }
            finally
            {
                // This runs even when saving throws, so the caller's objects never keep the
                // ciphertext.
                for (var i = 0; i < liste.Count; i++)
                {
                    liste[i].mkto_kennwort = kennwoerter[i];
                }
            }
        }

        private static List<Filterkriterium> _Verbindungsarten(params MailserverVerbindungsart[] verbindungsarten)
        {
            // Cast<int> turns the enum values into the numbers the SelectIn criterion compares
            // with the column.
            return Filterkriterium.FilterkriterienFuer(Filtertyp.Und, Operator.SelectIn, "mkto_mailserververbindungsart", verbindungsarten.Cast<int>().ToList());
        }

        private static ObservableCollection<Mkto> _MitEntschluesseltemKennwort(IEnumerable<Mkto> konten)
        {
            // Null entries are removed first, which is how an unknown key in the single-account
            // lookup ends up as an empty list.
            var liste = new ObservableCollection<Mkto>(konten.Where(x => x != null));
            foreach (var konto in liste.Where(x => !string.IsNullOrEmpty(x.mkto_kennwort)))
            {
                konto.mkto_kennwort = _Entschluessele(konto.mkto_kennwort);
            }
            return liste;
        }

        private static Aes _Aes()
        {
            var aes = Aes.Create();
            using (var sha = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so any setting text yields an AES-256 key; a
                // missing setting makes GetBytes throw on null.
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(ConfigurationManager.AppSettings["Mkto.Kennwortschluessel"]));
            }
            return aes;
        }

        private static string _Verschluessele(string kennwort)
        {
            using (var aes = _Aes())
            {
                var text = Encoding.UTF8.GetBytes(kennwort);
                // Aes.Create supplies a fresh random IV, so the same password encrypts differently
                // each time; e.g. a 5-byte password pads to 16 bytes of ciphertext, and with the
                // 16-byte IV that is 32 bytes, or 44 Base64 characters.
                return Convert.ToBase64String(aes.IV.Concat(aes.CreateEncryptor().TransformFinalBlock(text, 0, text.Length)).ToArray());
            }
        }

        private static string _Entschluessele(string verschluesselt)
        {
            var daten = Convert.FromBase64String(verschluesselt);
            using (var aes = _Aes())
            {
                // The first 16 bytes are the IV written by _Verschluessele, and the remaining
                // bytes are the ciphertext.
                aes.IV = daten.Take(16).ToArray();
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(daten, 16, daten.Length - 16));
            }
        }
    }
}
