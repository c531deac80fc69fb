/*
 * Collects default values from each registered sub-task into one list and stores it in a single
 * call to the default-value service, which saves or updates the list and returns its error object.
 * SubTasks starts empty and is filled by the caller.
 */
using System.Collections.Generic;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class StandardwerteSpeichern<T> : IStandardwerteSpeichern<T> where T : IAbbildung
    {
        private readonly IStandardwertService _StandardwertService;

        public List<IStandardWertTask<T>> SubTasks { get; set; }

        public void InitialisiereDbZugriff(IDbZugriff dbZugriff)
        {
            _StandardwertService.InitialisiereImplementation(dbZugriff);
        }

        public StandardwerteSpeichern()
            : this(new StandardwertImplementation(new StandardwertMapper()))
        { }

        public StandardwerteSpeichern(IStandardwertService standardwertService)
        {
            _StandardwertService = standardwertService;
            SubTasks = new List<IStandardWertTask<T>>();
        }


        public FehlerObjekt SpeichereStandardwerte(ServerParameter serverParameter, T abbildung, string control)
        {
            // The sub-tasks fill this shared, initially empty list. With no sub-tasks, an empty
            // list is handed to the service.
            IList<Standardwert> standardwerte = new List<Standardwert>();
            SubTasks.Each(x => x.Ausfuehren(serverParameter, abbildung, standardwerte, control));
            return SpeichereStandardwerte(serverParameter, standardwerte);
        }

        /// <summary>
        /// Entry point for callers that already hold the list; the sub-tasks are skipped.
        /// </summary>
        public FehlerObjekt SpeichereStandardwerte(ServerParameter serverParameter, IList<Standardwert> standardwerte)
        {
            return _StandardwertService.SpeichereOderAktualisiereListe(standardwerte, serverParameter);
        }
    }
}
