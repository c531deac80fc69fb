/*
 * Loads default values for a filter through the default-value service and hands the same
 * collection to each registered sub-task, which applies the values to the given item for the named
 * control. SubTasks starts empty and is filled by the caller. With no tasks, values are loaded but
 * nothing is applied. InitialisiereDbZugriff only forwards the database access to the service.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen.Extensions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class StandardwerteLaden<T> : IStandardwerteLaden<T> where T : IAbbildung
    {
        private readonly IStandardwertService _StandardwertService;

        public List<IStandardWertTask<T>> SubTasks { get; set; }

        public void InitialisiereDbZugriff(IDbZugriff dbZugriff)
        {
            _StandardwertService.InitialisiereImplementation(dbZugriff);
        }

        public StandardwerteLaden()
            : this(new StandardwertImplementation(new StandardwertMapper()))
         { }

        public StandardwerteLaden(IStandardwertService standardwertService)
        {
            _StandardwertService = standardwertService;
            SubTasks = new List<IStandardWertTask<T>>();
        }

        public void LadeStandardwerte(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, T abbildung, string control)
         {
            ObservableCollection<Standardwert> standardwertCollection =  LadeStandardwerte(serverParameter, filterkriterien);
            _SetzeStandardwerte(serverParameter, abbildung, standardwertCollection, control);
         }

         /// <summary>
         /// This overload only fetches the values and applies nothing to an item.
         /// </summary>
         public ObservableCollection<Standardwert> LadeStandardwerte(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
         {
             return _StandardwertService.HoleAlleFuerFilter(serverParameter, filterkriterien);
         }

        private void _SetzeStandardwerte(ServerParameter serverParameter, T abbildung, IList<Standardwert> standardWerte, string control)
         {
             SubTasks.Each(t => t.Ausfuehren(serverParameter, abbildung, standardWerte, control));
         }
    }
}
