using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementierung des Saison-Implementationsinterface.
     /// Enthält zusätzliche Methoden in Abhängigkeit der Optionen.
     /// </summary>
     public class SaisImplementation : ImplementationenBasis<Sais, ISaisMapper>, ISaisImplementation
     {
          #region private Konstanten

          /// <summary>
          /// Diese Option enthält den Saisonwert für Standardware.
          /// </summary>
          private const int _OptionStandardware = 135;

          /// <summary>
          /// Diese Option enthält den Saisonwert für Altware.
          /// </summary>
          private const int _OptionAltware = 134;

          /// <summary>
          /// Kennzeichen, dass die Saison mit der Option nicht vorhanden ist.
          /// </summary>
          private const int _OptionNichtGefunden = -1;

          /// <summary>
          /// Die Option, die bestimmt, ob bei der Anlage einer neuen Ware die 
          /// Saison aktive oder die Folgesaison ermittelt werden sollen.
          /// </summary>
          private const int _OptionSaisonVorbelegung = 45;

          /// <summary>
          /// Kennzeichen für die aktive Saison.
          /// </summary>
          private const int _AktiveSaison = 1;

          #endregion

          #region private Properties

          /// <summary>
          /// Exemplar der Optionsservice-Klasse.
          /// </summary>
          private readonly IOptiService _OptiService;

          /// <summary>
          /// Die Serverparameter können ebenfalls im Service gehalten werden.
          /// </summary>
          private ServerParameter _ServerParameter;

          /// <summary>
          /// Die Saison, die für die Standardware verwendet wird.
          /// </summary>
          /// <remarks>
          /// Im Service wird die Saison nur einmal pro Sitzung geholt, 
          /// dann im Service gehalten und beim Holen der Standardware
          /// oder der Altware verwendet.
          /// </remarks>
          private byte? _SaisonStandardware;

          /// <summary>
          /// Die Saison, die für die Altware verwendet wird.
          /// </summary>
          /// <remarks>
          /// Im Service wird die Saison nur einmal pro Sitzung geholt, 
          /// dann im Service gehalten und beim Holen der Altware
          /// oder der Standardware verwendet.
          /// </remarks>
          private byte? _SaisonAltware;

          #endregion

          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SaisImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          /// <param name="optiService">
          /// Das Optiservice-Exemplar.
          /// </param>
          public SaisImplementation( ISaisMapper mapper, 
                                     IOptiService optiService )
               : base( mapper )
          {
               _OptiService = optiService;
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="SaisImplementation"/>-Klasse.
          /// </summary>
          public SaisImplementation()
               : base( DatenMapperFabrik.Erzeuge< ISaisMapper >() )
          {
               // The parameterless constructor gets its mapper from DatenMapperFabrik and creates
               // its own options service. Database access is supplied later through
               // InitialisiereImplementation.
               _OptiService = new OptiImplementation();
          }

          /// <summary>
          /// Initialisiert die Implementation mit dem DbZugriff.
          /// </summary>
          /// <param name="dbZugriff">
          /// Die Zugriff auf die Datenbank für den Mapper.
          /// </param>
          public override void InitialisiereImplementation( IDbZugriff dbZugriff )
          {
               base.InitialisiereImplementation( dbZugriff );
               // The options service receives the same database access, because the season lookups
               // read their options through it.
               _OptiService.InitialisiereImplementation( dbZugriff );
          }

          #endregion

          #region Implementierung ISaisImplementation

          /// <summary>
          /// Liefert die Saison für "Altware" und die Saison für "Standardware" zurück.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Liste von Saisons. Bei fehlerhaft übergebenen Parametern kommt eine Exception.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public IList<Sais> ErmittleSaisonsStandardUndAltware(ServerParameter serverParameter)
          {
               // Throws ArgumentException when option 134 or 135 is not set. A season missing from
               // the table appears as a null entry in the list.
               _PruefeServerParameter( serverParameter );
               var saisons = _ErmittleSaisSaisonsFuerStandardUndAltware();
               // The order is Altware first, then Standardware, as built in
               // _ErmittleSaisSaisonsFuerStandardUndAltware.
               return saisons.Select( _ErmittleSaisonFuer ).ToList();
          }

          /// <summary>
          /// Liefert die Saison für "Altware" zurück.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die gefundene Saison.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleSaisonAltware( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var saisSaison = _ErmittleSaisSaisonFuerAltware();
               return _ErmittleSaisonFuer( saisSaison );
          }

          /// <summary>
          /// Liefert die Saison für "Standardware" zurück.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die gefundene Saison.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleSaisonStandardware( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var saisSaison = _ErmittleSaisSaisonFuerStandardware();
               return _ErmittleSaisonFuer( saisSaison );
          }

          /// <summary>
          /// Ermittelt die aktuelle und die vorhergehende Saison der Version 7.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Liste der Saisons. Wird keine aktuelle Saison gefunden, 
          /// dann wird eine Exception geworfen.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public IList<Sais> ErmittleAktuelleUndVorSaison( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var aktuelleSaison = _HoleAktiveSaison();
               var vorherigeSaison = _HoleVorherigeSaison( aktuelleSaison );
               // A missing previous season is dropped, so the list holds one or two entries.
               // Ascending keys put the previous season first, e.g. 11 then 12 for active key 12.
               var saisons = new List<Sais> { aktuelleSaison, vorherigeSaison }.Where( x => x != null );
               return saisons.OrderBy( x => x.sais_key_saison ).ToList();
          }

          /// <summary>
          /// Ermittelt die aktuelle Saison der Version 7.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Saison. Wird keine aktuelle Saison gefunden, 
          /// dann wird null geliefert.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleAktuelleSaison( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               return _HoleAktiveSaison();
          }

          /// <summary>
          /// Ermittelt die vorhergehende Saison der Version 7.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Saison. Wird keine aktuelle Saison gefunden, 
          /// dann wird eine Exception geworfen.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleVorSaison( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               return _HoleVorSaison();
          }

          /// <summary>
          /// Ermittelt die nächste Saison der Version 7.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Saison. Wird keine aktuelle Saison gefunden, 
          /// dann wird eine Exception geworfen.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleNaechsteSaison( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var aktuelleSaison = _HoleAktiveSaison();
               return _HoleNaechsteSaison( aktuelleSaison );
          }

          /// <summary>
          /// Ermittelt die auf eine angegebene Saison folgende Saison.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <param name="saison">
          /// Die Beginnsaison für die Suche der Folgesaison.
          /// </param>
          /// <returns>
          /// Die gefundene Saison bzw. null, wenn keine Folgesaison gefunden wurde.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleSaisonNachAngegebenerSaison( ServerParameter serverParameter, Sais saison )
          {
               _PruefeServerParameter( serverParameter );
               // saison must not be null, because its key is read directly. Only key + 1 is looked
               // up.
               return _HoleNaechsteSaison( saison );
          }

          /// <summary>
          /// Ermittelt die aktuelle (aktive) Saison des Handels, sowie die Saison hinter
          /// und vor der aktuellen Saison.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die gefundenen Saisons.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public IList<Sais> ErmittleAktuelleVorUndNachSaison( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var aktuelleSaison = _HoleAktiveSaison();
               // Without an active season there is no key to build a range around, so the list
               // stays empty.
               if( aktuelleSaison == null )
               {
                    return new List<Sais>();
               }

               // The range bounds are the neighbours of the active key, e.g. 11 and 13 for key 12.
               // No sorting is applied here.
               int[] wert = { aktuelleSaison.sais_key_saison - 1,
                              aktuelleSaison.sais_key_saison + 1 };
               var saisFilterkriterien = new List<Filterkriterium>
                                         {
                                              Filterkriterium.FilterkriteriumFuer( Filtertyp.Und,
                                                                                   Operator.Between, 
                                                                                   "sais_key_saison",
                                                                                   wert )
                                         };
               // Relies on _ServerParameter having been set by the check above.
               return
                    Mapper.HoleAlleFuerFilter( _ServerParameter, 
                                               saisFilterkriterien );
          }

          /// <summary>
          /// Ermittelt die aktuelle (aktive) Saison des Handels bzw. 
          /// die vorgeschlagene Saison bei der Neuanlage.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die gefundene Saison bzw. null, wenn keine Saison gefunden wurde.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public Sais ErmittleSaisonBeiNeuanlage( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );
               var saisSuchergebnis =
                    _ErmittleSaisonVorbelegung();
               // Option 45 set gives the active season, unset gives its successor. The result is
               // null when there is no active season or no successor.
               return _ErmittleSaisonBeiNeuanlage( saisSuchergebnis );
          }

          /// <summary>
          /// Ermittelt die aktuellen Saisons für eine Saisonart (Sommer/Winter).
          /// Aktuelle Saisons sind die Saison mit einem Key, der kleiner oder
          /// gleich dem Key der aktiven Saison ist, sowie die beiden nachfolgenden 
          /// Saisons (2 Saisons im Voraus).
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <param name="saison">
          /// Die Saison.
          /// </param>
          /// <returns>
          /// Die Saisonliste.
          /// </returns>
          [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
          public IList<Sais> ErmittleAktuelleListeFuer( ServerParameter serverParameter,
                                                        byte saison )
          {
               _PruefeServerParameter( serverParameter );
               return _ErmittleAktuelleListeFuer( saison );
          }

          /// <summary>
          /// Ermittelt alle Saisons, welche in der Datenbank vorkommen. Wenn die Option
          /// belegt ist, dann wird nur eine Saison geliefert.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Die Saisonliste.
          /// </returns>
          [OperationBehavior( Impersonation = ImpersonationOption.Allowed )]
          public ObservableCollection<Sais> ErmittleSaisonsNachOptionen( ServerParameter serverParameter )
          {
               _PruefeServerParameter( serverParameter );

               // Unlike the other methods here, mapper failures are logged and turned into an
               // empty collection instead of propagating.
               try
               {
                    return Mapper.ErmittleSaisonsNachOptionen( serverParameter );
               }
               catch( Exception exc )
               {
                    LogSchreiber.SchreibeException( exc,
                                                    serverParameter.UserId,
                                                    "IPOS" );
                    return new ObservableCollection<Sais>();
               }
          }

          #endregion

          #region private Methoden für die Implementierung

          /// <summary>
          /// Prüft, dass die Serverparameter korrekt angegeben sind.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          private void _PruefeServerParameter( ServerParameter serverParameter )
          {
               // Besides checking, this stores the parameter for all private helpers, so every
               // public method must call it first. Concurrent calls with different parameters
               // share this one field.
               if( serverParameter == null )
               {
                    throw new ArgumentNullException( "serverParameter" );
               }

               _ServerParameter = serverParameter;
          }

          /// <summary>
          /// Ermittelt die Saison vor der aktuellen Saison.
          /// </summary>
          /// <returns>
          /// Die gefundene Saison.
          /// </returns>
          private Sais _HoleVorSaison()
          {
               var aktuelleSaison = _HoleAktiveSaison();
               return _HoleVorherigeSaison( aktuelleSaison );
          }

          /// <summary>
          /// Ermittelt die Saisons für Standard- und Altware.
          /// </summary>
          /// <returns>
          /// Die SaisSaisons, die <see cref="byte">Byte</see>-Werte.
          /// </returns>
          private IEnumerable<byte> _ErmittleSaisSaisonsFuerStandardUndAltware()
          {
               // Each lookup throws ArgumentException when its option is unset. Altware is
               // resolved first.
               var saisons = new List<byte>
                             {
                                  _ErmittleSaisSaisonFuerAltware(),
                                  _ErmittleSaisSaisonFuerStandardware()
                             };
               return saisons;
          }

          /// <summary>
          /// Ermittelt die SaisSaison für die Altware.
          /// </summary>
          /// <returns>
          /// Die Saison.
          /// </returns>
          private byte _ErmittleSaisSaisonFuerAltware()
          {
               // Cached per instance after the first successful lookup, so later option changes
               // are not seen by this instance. A lookup that throws leaves the field null, and
               // the next call tries again.
               if( _SaisonAltware == null )
               {
                    _SaisonAltware = _ErmittleSaisSaisonFuer( _OptionAltware );
               }

               return _SaisonAltware.Value;
          }

          /// <summary>
          /// Ermittelt die SaisSaison für die Standardware.
          /// </summary>
          /// <returns>
          /// Die Saison.
          /// </returns>
          private byte _ErmittleSaisSaisonFuerStandardware()
          {
               if( _SaisonStandardware == null )
               {
                    _SaisonStandardware = _ErmittleSaisSaisonFuer( _OptionStandardware );
               }

               return _SaisonStandardware.Value;
          }

          /// <summary>
          /// Ermittelt die SaisSaison aufgrund der optionalen Einstellung.
          /// </summary>
          /// <param name="option">
          /// Die zu beachtende Option.
          /// </param>
          /// <returns>
          /// Der SaisSaison-Wert.
          /// </returns>
          /// <exception cref="ArgumentException">
          /// Ist die angegebene Option nicht definiert, dann wird eine Exception geworfen.
          /// </exception>
          private byte _ErmittleSaisSaisonFuer( int option )
          {
               // The default -1 marks an unset option. An option actually holding -1 is treated
               // the same way.
               int saisSaison =
                    _OptiService.HoleIntWertMitDefault( _ServerParameter,
                                                        option,
                                                        _OptionNichtGefunden );

               if( saisSaison == _OptionNichtGefunden )
               {
                    // The message names both ware kinds, whichever option was missing.
                    throw new ArgumentException( "Standard und Altware sind nicht korrekt definiert." );
               }

               // In the default unchecked context the cast keeps only the low byte, so 300 becomes
               // 44.
               return (byte)saisSaison;
          }

          /// <summary>
          /// Ermittelt die zum übergebenen Wert passende Saison.
          /// </summary>
          /// <param name="saisSaison">
          /// Der interne Wert <see cref="byte">Byte</see>.
          /// </param>
          /// <returns>
          /// Die zum internen Wert passende Saison.
          /// </returns>
          private Sais _ErmittleSaisonFuer( byte saisSaison )
          {
               // The operator is passed as the string "=" rather than as an Operator value.
               var saisFilterkriterium = _ErstelleFilterkriterium( "sais_saison",
                                                                   "=",
                                                                   saisSaison );

               var saisFilterkriterienListe = new List<Filterkriterium>{ saisFilterkriterium };

               // SingleOrDefault throws InvalidOperationException when several rows share this
               // sais_saison value. No matching row gives null, which is logged.
               var saison =
                    Mapper.HoleAlleFuerFilter( _ServerParameter,
                                               saisFilterkriterienListe ).SingleOrDefault();

               if( saison == null )
               {
                    LogSchreiber.SchreibeLogEintrag( LogLevel.Error,
                                                     string.Format( "Fehler in SaisImplementation - _ErmittleSaisonFuer. Konnte keine Saison für sais_saison = {0} ermitteln.", saisSaison ),
                                                     _ServerParameter.UserId,
                                                     "IPOS" );
               }
               // Callers receive null for a missing season, and only the log entry records it.
               return saison;
          }

          /// <summary>
          /// Erstellt ein neues Filterkriterium.
          /// </summary>
          /// <param name="feld">
          /// Die Feldbezeichnung innerhalb der Select-Statements.
          /// </param>
          /// <param name="feldOperator">
          /// Der Operator für den Filter.
          /// </param>
          /// <param name="wert">
          /// Der Wert für den Filter.
          /// </param>
          /// <returns>
          /// Das erstellte Filterkriterium.
          /// </returns>
          private Filterkriterium _ErstelleFilterkriterium( string feld,
                                                            string feldOperator,
                                                            object wert )
          {
               // Every criterion built here is Und, so when several share one list, all of them
               // must hold.
               return new Filterkriterium
                      {
                           Tabellenfeld = feld,
                           Operator = feldOperator,
                           Wert = wert,
                           Filtertyp = Filtertyp.Und
                      };
          }

          /// <summary>
          /// Ermittelt, ob die Option für die Vorbelegung als 
          /// aktive Saison oder als Folgesaison gesetzt ist.
          /// </summary>
          /// <returns>
          /// <value>true</value>, wenn die aktive Saison verwendet werden soll, 
          /// ansonsten <value>false</value>.
          /// </returns>
          private bool _ErmittleSaisonVorbelegung()
          {
               return _OptiService.HoleBoolWert( _ServerParameter, 
                                                 _OptionSaisonVorbelegung );
          }

          /// <summary>
          /// Ermittelt die Saison aufgrund der Vorgabe.
          /// </summary>
          /// <param name="aktiveSaison">
          /// Bestimmt, ob die aktive Saison oder die Folgesaison 
          /// als Ergebnis ermittelt werden sollen.
          /// </param>
          /// <returns>
          /// Die aktive Saison oder deren Folgesaison, 
          /// abhängig vom Parameter <paramref name="aktiveSaison"/>.
          /// </returns>
          private Sais _ErmittleSaisonBeiNeuanlage( bool aktiveSaison )
          {
               Sais saisAktiv = _HoleAktiveSaison();
               if( saisAktiv == null )
               {
                    return null;
               }

               if( aktiveSaison )
               {
                    return saisAktiv;
               }

               return _HoleNaechsteSaison( saisAktiv );
          }

          /// <summary>
          /// Ermittelt die aktive Saison.
          /// </summary>
          /// <returns>
          /// Die aktive Saison bzw. null, wenn keine aktive Saison vorhanden ist.
          /// </returns>
          private Sais _HoleAktiveSaison()
          {
               // Matches sais_aktiv = 1. More than one active row makes SingleOrDefault throw, and
               // no active row returns a logged null.
               var saisFilterkriterium = _ErstelleFilterkriterium( "sais_aktiv",
                                                                   "=",
                                                                   _AktiveSaison );
               var saisFilterkriterienListe = new List<Filterkriterium>{ saisFilterkriterium };

               Sais saisAktiv =
                    Mapper.HoleAlleFuerFilter( _ServerParameter,
                                               saisFilterkriterienListe )
                          .SingleOrDefault();

               if( saisAktiv == null )
               {
                    LogSchreiber.SchreibeLogEintrag( LogLevel.Error,
                                                     "Fehler in SaisImplementation - _HoleAktiveSaison. In der Tabelle sais ist keine aktive Saison vorhanden.",
                                                     _ServerParameter.UserId,
                                                     "IPOS" );
               }
               return saisAktiv;
          }

          /// <summary>
          /// Ermittelt die Saison, welche nach der angegebenen Saison folgt.
          /// </summary>
          /// <param name="sais">
          /// Die Ursprungssaison.
          /// </param>
          /// <returns>
          /// Die gefundene Saison.
          /// </returns>
          private Sais _HoleNaechsteSaison( Sais sais )
          {
               // Only key + 1 is queried, so a successor is found only for consecutive keys; key
               // 12 looks for 13 alone. A null sais throws when its key is read.
               var saisFilterkriterium = _ErstelleFilterkriterium( "sais_key_saison",
                                                                   "=",
                                                                   sais.sais_key_saison + 1 );
               var saisFilterkriterienListe = new List<Filterkriterium> { saisFilterkriterium };

               Sais naechsteSaison =
                    Mapper.HoleAlleFuerFilter( _ServerParameter,
                                               saisFilterkriterienListe )
                          .SingleOrDefault();

               if( naechsteSaison == null )
               {
                    LogSchreiber.SchreibeLogEintrag( LogLevel.Error,
                                                     "Fehler in SaisImplementation - _HoleNaechsteSaison. In der Tabelle sais ist keine nächste Saison vorhanden.",
                                                     _ServerParameter.UserId,
                                                     "IPOS" );
               }
               return naechsteSaison;
          }

          /// <summary>
          /// Ermittelt die Saison, welche vor der übergebenen Saison liegt.
          /// </summary>
          /// <param name="sais">
          /// Die Ursprungssaison.
          /// </param>
          /// <returns>
          /// Die gefundene Saison.
          /// </returns>
          private Sais _HoleVorherigeSaison( Sais sais )
          {
               // Only key - 1 is queried, so key 12 looks for 11 alone and a gap gives null. A
               // null sais throws when its key is read.
               var saisFilterkriterium = _ErstelleFilterkriterium( "sais_key_saison",
                                                                   "=",
                                                                   sais.sais_key_saison - 1 );
               var saisFilterkriterienListe = new List<Filterkriterium> { saisFilterkriterium };

               Sais vorherigeSaison =
                    Mapper.HoleAlleFuerFilter( _ServerParameter,
                                               saisFilterkriterienListe )
                          .SingleOrDefault();

               if( vorherigeSaison == null )
               {
                    LogSchreiber.SchreibeLogEintrag( LogLevel.Error,
                                                     "Fehler in SaisImplementation - _HoleVorherigeSaison. In der Tabelle sais ist keine vorherige Saison vorhanden.",
                                                     _ServerParameter.UserId,
                                                     "IPOS" );
               }
               return vorherigeSaison;
          }

          /// <summary>
          /// Ermittelt alle Saisons, deren Key kleiner oder gleich dem letzten Key 
          /// der aktuellen Saisons ist. Aktuelle Saisons sind die Saison mit einem 
          /// Key, der kleiner oder gleich dem Key der aktiven Saison ist,
          /// sowie die beiden nachfolgenden Saisons (2 Saisons im Voraus).
          /// </summary>
          /// <param name="saison">
          /// Die Saison (Standard = 1, Alt = 2).
          /// </param>
          /// <returns>
          /// Die Saisonliste.
          /// </returns>
          private IList<Sais> _ErmittleAktuelleListeFuer( byte saison )
          {
               // Without an active season the upper bound cannot be derived, so an empty list is
               // returned.
               Sais aktiveSaison = _HoleAktiveSaison();

               if( aktiveSaison == null )
               {
                    return new List<Sais>();
               }

               var saisFilterkriterium1 = _ErstelleFilterkriterium( "sais_saison",
                                                                    "=",
                                                                    saison );
               // The upper bound is the active key + 2 with no lower bound, so all older seasons
               // of this kind are included. For active key 12, that means keys up to 14.
               var saisFilterkriterium2 = _ErstelleFilterkriterium( "sais_key_saison",
                                                                    "<=",
                                                                    aktiveSaison.sais_key_saison + 2 );
               var saisFilterkriterienListe = new List<Filterkriterium>
                                              {
                                                   saisFilterkriterium1,
                                                   saisFilterkriterium2
                                              };

               return
                    Mapper.HoleAlleFuerFilter( _ServerParameter,
                                               saisFilterkriterienListe );
          }

          #endregion
     }
}
