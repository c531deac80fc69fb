// Namensräume, die Dateien des ersten Commits mit "using" nennen, deren Typen aber erst mit den Teilen
// kommen, die sie brauchen. Ein Namensraum, der hier steht, wird entfernt, sobald er einen Typ hat.
namespace Basis.Global { }
namespace Datenbasis.Datenzugriff.Abbildungen { }
namespace ElvoNex.Controls { }
namespace ElvoNex.Datenzugriff.Sql { }
namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung { }
namespace ElvoNex.GlobaleDefinitionen.Artikelverwaltung.Backend.SpAusfuehrer { }
namespace ElvoNex.Tools.Extensions { }
namespace ElvoNex.Tools.Extentions { }
namespace GlobaleDefinitionen.Abbildungen.Fabriken.Interfaces { }
namespace GlobaleDefinitionen.Datenkontrakte.Abbildungen { }
namespace GlobaleDefinitionenBack { }
namespace Implementationen.Extensions { }
