/*
 * Static entry points that give each task-running module its factory. Every module method except
 * AlteTransfersLoeschenFabrik goes through _Modul. _Modul reads a type name from the application
 * settings and creates a new instance on each call, with nothing cached.
 */
using System;
using System.Configuration;
using GlobaleDefinitionen.Fabriken;

namespace Implementationen
{
    /// <summary>
    /// Die Fabriken der Module, die Tasks ausführen. Ein Zusatzmodul nennt seine Fabrik (eine
    /// <see cref="GlobaleDefinitionen.Fabriken.ArtikelverwaltungFabrik"/>) in der Einstellung "Modul.&lt;Name&gt;";
    /// ist es nicht eingerichtet, schlägt jeder seiner Tasks fehl.
    /// </summary>
    public static class Fabriken
    {
        public static ArtikelverwaltungFabrik EdiFabrik() => _Modul("Edi");

        public static ArtikelverwaltungFabrik WebServiceFabrik() => _Modul("WebService");

        public static ArtikelverwaltungFabrik UmsatzExportFabrik() => _Modul("UmsatzExport");

        public static ArtikelverwaltungFabrik KundenimportFabrik() => _Modul("Kundenimport");

        public static ArtikelverwaltungFabrik SalesMonitorFabrik() => _Modul("SalesMonitor");

        public static ArtikelverwaltungFabrik KatalogabrufFabrik() => _Modul("Katalogabruf");

        public static ArtikelverwaltungFabrik ArtikelverwaltungFabrik() => _Modul("Artikelverwaltung");

        public static ArtikelverwaltungFabrik OnlineShopsFabrik() => _Modul("OnlineShops");

        public static ArtikelverwaltungFabrik ExportFabrik() => _Modul("Export");

        public static ArtikelverwaltungFabrik ImportFabrik() => _Modul("Import");

        /// <summary>
        /// This one reads no setting and gets its factory from the static Invoke on the base
        /// factory type.
        /// </summary>
        public static ArtikelverwaltungFabrik AlteTransfersLoeschenFabrik() => GlobaleDefinitionen.Fabriken.ArtikelverwaltungFabrik.Invoke();

        private static ArtikelverwaltungFabrik _Modul(string name)
        {
            var typ = ConfigurationManager.AppSettings["Modul." + name];
            // A missing entry and an empty value are treated the same way.
            if (string.IsNullOrEmpty(typ))
            {
                throw new InvalidOperationException("Das Modul " + name + " ist nicht eingerichtet (Einstellung Modul." + name + ").");
            }
            // With throwOnError true, Type.GetType throws if the name cannot be resolved. The type
            // needs a public parameterless constructor, and the cast throws if it is not an
            // ArtikelverwaltungFabrik.
            return (ArtikelverwaltungFabrik) Activator.CreateInstance(Type.GetType(typ, true));
        }
    }
}
