/*
 * Builds the client menu as a tree of entries and decides for each entry whether it is licensed
 * and permitted. Entries get defaults in the constructor, are filled by Init and are hung under a
 * parent with Add. The two checks return booleans rather than setting IstLizenziert and
 * IstBenutzerBerechtigt, so a caller must assign those. SetzeMeldungstext then turns that pair of
 * booleans into the message text. Every property is a data member, so the whole tree serializes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ElvoNex.Resourcen;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Eintrag des Client-Menüs: ein Formular oder eine Gruppe von Untereinträgen.
    /// </summary>
    [DataContract]
    public class Menuepunkt
    {
        /// <summary>
        /// The defaults are an empty child list, so Add works at once, the Standard module, and a
        /// visible entry.
        /// </summary>
        public Menuepunkt()
        {
            SubMenuepunkte = new List<Menuepunkt>();
            LizenzModule = LizenzModule.Standard;
            IstSichtbar = true;
        }

        public Menuepunkt(string text) : this()
        {
            Text = text;
        }

        [DataMember]
        public string Text { get; set; }

        [DataMember]
        public string FormularSchluessel { get; set; }

        [DataMember]
        public LizenzModule LizenzModule { get; set; }

        [DataMember]
        public bool IstSichtbar { get; set; }

        [DataMember]
        public int Ebene { get; set; }

        [DataMember]
        public int Position { get; set; }

        [DataMember]
        public List<Menuepunkt> SubMenuepunkte { get; set; }

        [DataMember]
        public bool IstLizenziert { get; set; }

        [DataMember]
        public bool IstBenutzerBerechtigt { get; set; }

        [DataMember]
        public string Meldung { get; set; }

        /// <summary>
        /// Init overwrites all six fields, the constructor defaults included. It returns this, so
        /// Add can build and attach a new entry in one expression.
        /// </summary>
        public Menuepunkt Init(string text, string formularSchluessel, LizenzModule lizenzModule, bool istSichtbar, int ebene = 0, int position = 0)
        {
            Text = text;
            FormularSchluessel = formularSchluessel;
            LizenzModule = lizenzModule;
            IstSichtbar = istSichtbar;
            Ebene = ebene;
            Position = position;
            return this;
        }

        public void Add(string text, string formularSchluessel, LizenzModule lizenzModule = LizenzModule.Standard, bool istSichtbar = true, int ebene = 0, int position = 0)
        {
            Add(new Menuepunkt().Init(text, formularSchluessel, lizenzModule, istSichtbar, ebene, position));
        }

        /// <summary>
        /// A null entry is skipped, not added.
        /// </summary>
        public void Add(Menuepunkt menuepunkt)
        {
            if (menuepunkt != null)
            {
                SubMenuepunkte.Add(menuepunkt);
            }
        }

        /// <summary>
        /// <value>true</value>, wenn die Lizenz das Modul des Eintrags freischaltet.
        /// </summary>
        public bool SetzeIstLizenziert(Lize lizenz, LizenzModule lizenzModule, BenutzerRolle effektiveBerechtigungen)
        {
            // The license value is cast to flags and masked, and the result is true only if every
            // requested bit is set. Example: lize_module 11 (1+2+8). Asking for Retouren 8 gives
            // 11&8=8, so true. Asking for Preismodul 4 gives 0, so false. Asking for
            // Kundenbestellung|Preismodul 6 gives 2, so false. A null license gives false.
            return lizenz != null && ((LizenzModule)lizenz.lize_module & lizenzModule) == lizenzModule;
        }

        /// <summary>
        /// <value>true</value>, wenn der Eintrag lizenziert ist und der Benutzer alles oder das Formular darf.
        /// </summary>
        public bool PruefeFormularBerechtigung(bool istLizenziert, string formularSchluessel, List<Menuepunkt> subMenuepunkte, BenutzerRolle effektiveBerechtigungen)
        {
            // A null permission set denies access. A null Formularberechtigungen makes the ?.
            // chain null, which is not == true. The string == comparison is case-sensitive.
            return istLizenziert && effektiveBerechtigungen != null &&
                   (effektiveBerechtigungen.DarfAlles ||
                    effektiveBerechtigungen.Formularberechtigungen?.Any(x => x.fobe_formular == formularSchluessel) == true);
        }

        public string SetzeMeldungstext(bool istLizenziert, bool istBenutzerBerechtigt)
        {
            // A missing license wins over a missing permission; a licensed, permitted entry gets
            // null.
            if (!istLizenziert)
            {
                return StaticsResourcen.Resourcen["Menuepunkt_nicht_lizenziert"];
            }
            return istBenutzerBerechtigt ? null : StaticsResourcen.Resourcen["Keine_Berechtigung_fuer_Menuepunkt"];
        }
    }
}
