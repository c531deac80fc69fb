/*
 * Saves and loads filter sets as macros. FilterSpeichern serialises the filter objects to XML in
 * the macro's controls field, marks the macro as a net filter and hands it to
 * SpeichereOderAktualisiere with a name criterion. LadeEinenFilter fetches the macro by name and
 * deserialises that XML back. Both directions use the same settable serialiser.
 */
using System.Collections.Generic;
using System.ServiceModel;
using GlobaleDefinitionen;
using ElvoNex.GlobaleDefinitionen.Basis.Backend;
using ElvoNex;

namespace Implementationen
{
  public class MakroFilterImplementation : MakroImplementation, IMakroFilterService
  {
    /// <summary>
    /// Defaults to XmlSerialisierer and can be replaced, and it is used for both writing and
    /// reading the controls XML.
    /// </summary>
    public IXmlSerialisierer XmlSerialisiererDeSerialisierer { get; set; } = new XmlSerialisierer();


    #region IServiceInterface Members

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public FehlerObjekt FilterSpeichern(ServerParameter serverParameter, Filterobjekte filterobjekte,
                                         List<Gruppierungsebene> gruppierungen, Makro makro)
    {
      makro.makro_formular = Konstanten.NetFilter;
      // The caption is taken from makro_bezeichnung, while the lookup criterion below uses
      // Bezeichnung.
      makro.makro_formularcaption = makro.makro_bezeichnung;
      makro.makro_controls = _ErzeugeXmlAus(filterobjekte);
      // This single criterion, makro_bezeichnung = makro.Bezeichnung, is what
      // SpeichereOderAktualisiere receives to find an existing macro.
      var filters = new List<Filterkriterium>
                      {
                        new Filterkriterium
                          {
                            Tabellenfeld = "makro_bezeichnung",
                            Operator = "=",
                            Wert = makro.Bezeichnung
                          }
                      };
      return SpeichereOderAktualisiere(serverParameter, makro, filters);
    }

    private string _ErzeugeXmlAus(Filterobjekte filterobjekte)
    {
      return XmlSerialisiererDeSerialisierer.Serialisiere(filterobjekte);
    }

    [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
    public Filterobjekte LadeEinenFilter(ServerParameter serverParameter, string makro_bezeichnung)
    {
      var makro = Mapper.HoleEinenFilter(serverParameter, makro_bezeichnung);
      // If no macro with that name is found, the caller gets an empty Filterobjekte instead of
      // null.
      return makro == null ? new Filterobjekte() : XmlSerialisiererDeSerialisierer.DeSerialisiere<Filterobjekte>(makro.makro_controls);
    }

    #endregion
  }
}
