using System;
using System.Linq;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
     /// <summary>
     /// Die Implementationsklasse für die <see cref="Trmk">Handelsmarkentabelle</see>.
     /// </summary>
     public class TrmkImplementation
          : ImplementationenBasis<Trmk, ITrmkMapper>, ITrmkService
     {
          #region private Felder

          /// <summary>
          /// Die Handelsmarke.
          /// </summary>
          private Trmk _Trmk;

          #endregion

          #region private Properties

          /// <summary>
          /// Exemplar der Klasse <see cref="ServerParameter"/>.
          /// </summary>
          private ServerParameter _ServerParameter;

          /// <summary>
          /// Die zu suchende Bezeichnung.
          /// </summary>
          private string _Bezeichnung;

          /// <summary>
          /// Der zu suchende Key.
          /// </summary>
          private string _Key;

          /// <summary>
          /// Das Tabellenfeld.
          /// </summary>
          private string _TabellenFeld;

          /// <summary>
          /// Der Wert für die Suche.
          /// </summary>
          private string _Wert;

          #endregion

          #region Konstruktoren

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="TrmkImplementation"/>-Klasse.
          /// </summary>
          /// <param name="mapper">
          /// Der Mapper für den Datenzugriff.
          /// </param>
          public TrmkImplementation( ITrmkMapper mapper )
               : base( mapper )
          {
          }

          /// <summary>
          /// Erzeugt eine neue Instanz der <see cref="TrmkImplementation"/>-Klasse.
          /// </summary>
          public TrmkImplementation()
               : base( DatenMapperFabrik.Erzeuge<ITrmkMapper>() )
          {
          }

          #endregion

          #region Implementierung ITrmkService

          /// <summary>
          /// Liefert eine Handelsmarke aufgrund der übergebenen Bezeichnung oder des Keys zurück.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter.
          /// </param>
          /// <param name="bezeichnung">
          /// Die zu suchende Bezeichnung.
          /// </param>
          /// <param name="key">
          /// Der zu suchende Key.
          /// </param>
          /// <returns>
          /// Die gefundene Handelsmarke.
          /// </returns>
          public Trmk HoleHandelsmarke( ServerParameter serverParameter, string bezeichnung, string key )
          {
               // The steps below share data through the instance fields, not through arguments.
               // Their order matters, and each call overwrites the values left by the previous
               // one.
               try
               {
                    // Validation comes first. The Bezeichnung is required even when a key is
                    // given, because it becomes the name of a mark created when nothing is found.
                    _PruefeParameter( serverParameter, bezeichnung );
                    // This must run before the next step, which reads _Key and _Bezeichnung from
                    // the fields.
                    _UebernehmeParameter( serverParameter, bezeichnung, key );
                    _ErzeugeWerteFuerFilter();
                    // This either returns an existing mark or creates and saves a new one, so a
                    // lookup can write to the database.
                    return _HoleHandelsmarke();
               }
               catch( Exception exception )
               {
                    LogSchreiber.SchreibeLogEintrag( LogLevel.Error,
                                           "Fehler beim Holen der Handelsmarke.",
                                           serverParameter.UserId,
                                           typeof( TrmkImplementation ).Name,
                                           exception );
                    // On any failure the caller gets an empty Trmk, not null. A null check
                    // therefore cannot tell failure from success.
                    return new GlobaleDefinitionen.Trmk();
               }
          }

          #endregion

          #region private Methoden

          /// <summary>
          /// Ermittelt das zu suchende Tabellenfeld und den zu suchenden Wert
          /// aufgrund der übergebenen Parameter.
          /// </summary>
          private void _ErzeugeWerteFuerFilter()
          {
               // A non-empty key takes precedence. The key field is searched then, and the
               // Bezeichnung is ignored for the lookup. A null or empty key falls back to
               // searching by name.
               if( string.IsNullOrEmpty( _Key ) )
               {
                    _UebernehmeFilterWerte( "trmk_Bez", _Bezeichnung );
               }
               else
               {
                    _UebernehmeFilterWerte( "trmk_Trademark", _Key );
               }
          }

          /// <summary>
          /// Übernimmt die aufgrund der übergebenen Parameter ermittelten Daten für die Suche.
          /// </summary>
          /// <param name="tabellenFeld">
          /// Das zu suchende Tabellenfeld.
          /// </param>
          /// <param name="wert">
          /// Der zu suchende Wert.
          /// </param>
          private void _UebernehmeFilterWerte( string tabellenFeld, string wert )
          {
               _TabellenFeld = tabellenFeld;
               _Wert = wert;
          }

          /// <summary>
          /// Ermittelt die im internen Feld übergebene Handelsmarke.
          /// </summary>
          /// <returns>
          /// Die Handelsmarke.
          /// </returns>
          private Trmk _HoleHandelsmarke()
          {
               // This builds a single equality criterion on the field chosen in
               // _ErzeugeWerteFuerFilter.
               var filterkriterien =
                    Filterkriterium.FilterkriterienFuer( Filtertyp.Und,
                                                         Operator.Gleich,
                                                         _TabellenFeld,
                                                         _Wert );

               // This uses the server parameters stored by _UebernehmeParameter, not a method
               // argument.
               var handelsmarken = Mapper.HoleAlleFuerFilter( _ServerParameter, filterkriterien );

               // A null and an empty result both mean "not found" and lead to an insert. For
               // example, name "X" with no key and no match gives a new mark named "X" with a
               // generated key.
               if( handelsmarken == null || !handelsmarken.Any() )
               {
                    return _ErstelleUndSpeichereHandelsmarke();
               }
               // If several rows match, the first one the mapper returns is used.
               return handelsmarken.FirstOrDefault();
          }

          /// <summary>
          /// Prüft, dass die Parameter korrekt angegeben sind.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter.
          /// </param>
          /// <param name="bezeichnung">
          /// Die zu suchende Bezeichnung.
          /// </param>
          private void _PruefeParameter( ServerParameter serverParameter, string bezeichnung )
          {
               if( serverParameter == null )
               {
                    throw new ArgumentNullException( "serverParameter" );
               }

               // An empty string is rejected the same way as null, also with an
               // ArgumentNullException.
               if( string.IsNullOrEmpty( bezeichnung ) )
               {
                    throw new ArgumentNullException( "bezeichnung" );
               }
          }

          /// <summary>
          /// Übernimmt die übergebenen Parameteer in die internen Felder.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter.
          /// </param>
          /// <param name="bezeichnung">
          /// Die zu suchende Bezeichnung der Handelsmarke.
          /// </param>
          /// <param name="key">
          /// Der zu suchende Key der Handelsmarke.
          /// </param>
          private void _UebernehmeParameter( ServerParameter serverParameter, string bezeichnung, string key )
          {
               // These fields are overwritten on every call and are read by all the later steps.
               _ServerParameter = serverParameter;
               _Bezeichnung = bezeichnung;
               _Key = key;
          }

          /// <summary>
          /// Erstellt, speichert und liefert die angelegte Handelsmarke.
          /// </summary>
          /// <returns>
          /// Die neu erstellte Handelsmarke.
          /// </returns>
          private Trmk _ErstelleUndSpeichereHandelsmarke()
          {
               _Trmk = _ErstelleNeueHandelsmarke();
               // Save errors are reported through AktuelleFehlermeldungen and are not thrown by
               // the mapper, so they are checked explicitly below.
               Mapper.Speichere( _ServerParameter, _Trmk );
               // If the error list is null, the save is treated as successful.
               if( Mapper.AktuelleFehlermeldungen != null &&
                   Mapper.AktuelleFehlermeldungen.HatFehler() )
               {
                    // This exception is caught in HoleHandelsmarke, which logs it and returns an
                    // empty Trmk.
                    throw new Exception( "Die Handelsmarke konnte nicht gespeichert werden." );
               }

               return _Trmk;
          }

          /// <summary>
          /// Erstellt eine neue Handelsmarke.
          /// </summary>
          /// <returns>
          /// Die neue Handelsmarke.
          /// </returns>
          private Trmk _ErstelleNeueHandelsmarke()
          {
               // A key given by the caller is kept for the new mark, because the search by it
               // found nothing. Only an empty key is generated: "" gives a mapper key, and "A1"
               // stays "A1".
               var neuesTrmkKey = string.IsNullOrEmpty( _Key )
                                        ? _ErzeugeEinenNeuenTrmkKey()
                                        : _Key;
               return new Trmk
                      {
                           trmk_bez = _Bezeichnung,
                           trmk_trademark = neuesTrmkKey,
                           trmk_mandant = _ServerParameter.Mandant,
                           trmk_editor = _ServerParameter.Editor,
                           Status = ElementStatus.Neu
                      };
          }

          /// <summary>
          /// Erzeugt einen neuen Key für die Handelsmarke.
          /// </summary>
          /// <returns>
          /// Der neue Key für die Handelsmarke.
          /// </returns>
          private string _ErzeugeEinenNeuenTrmkKey()
          {
               // This reads _ServerParameter, so that field must be set before this is called.
               return Mapper.ErzeugeEinenNeuenTrmkKey( _ServerParameter );
          }

          #endregion

          #region Implementierung ITrmkService


          /// <summary>
          /// Erzeugt ein neues Element der Handelsmarken-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element. Bei einen Fehler <value>null</value>.
          /// </returns>
          [OperationBehavior( Impersonation = ImpersonationOption.Allowed )]
          public Trmk ErstelleNeuesElement( ServerParameter serverParameter )
          {
               try
               {
                    return _ErstelleNeuesElement( serverParameter );
               }
               catch( Exception exception )
               {
                    // The failure is logged under the tag "IPOS", and the caller receives null.
                    LogSchreiber.SchreibeException( exception,
                                                    serverParameter.UserId,
                                                    "IPOS" );
                    return null;
               }
          }

          #endregion

          #region private Methoden

          /// <summary>
          /// Erzeugt ein neues Element der Handelsmarken-Tabelle.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter mit dem Login und der Sessionnummer.
          /// </param>
          /// <returns>
          /// Das neu erzeugte Element.
          /// </returns>
          private Trmk _ErstelleNeuesElement( ServerParameter serverParameter )
          {
               // This must come before the key is generated, because _ErzeugeEinenNeuenTrmkKey
               // reads the field, not the argument.
               _UebernehmeServerParameter( serverParameter );
               string neuesKennzeichen = _ErzeugeEinenNeuenTrmkKey();
               var trmk = new Trmk();
               trmk.trmk_mandant = serverParameter.Mandant;
               trmk.trmk_bez = string.Empty;
               trmk.trmk_trademark = neuesKennzeichen;
               trmk.trmk_editor = serverParameter.Editor;
               trmk.trmk_editdat = DatumsBereitsteller.Jetzt();
               // Nothing is saved here. The element is only returned, marked with status Neu.
               trmk.Status = ElementStatus.Neu;
               return trmk;
          }

          /// <summary>
          /// Übernimmt die Serverparameter.
          /// </summary>
          /// <param name="serverParameter">
          /// Die Serverparameter.
          /// </param>
          private void _UebernehmeServerParameter( ServerParameter serverParameter )
          {
               _ServerParameter = serverParameter;
          }

          #endregion
     }
}
