/*
 * Saves or deletes a list of Kdzk records for one customer key through the mapper held by the base
 * class, and stops at the first record whose save or delete reports an error. The arguments are
 * checked first, and a record whose Status is neither Geaendert nor Entfernt is skipped.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class KdzkImplementation : ImplementationenBasis<Kdzk, IKdzkMapper>, IKdzkService, IImplementation<Kdzk>
    {
        public KdzkImplementation() : base(new KdzkMapper())
        {
        }

        public KdzkImplementation(IKdzkMapper mapper) : base(mapper)
        {
        }

        public KdzkImplementation(IKdzkMapper mapper, IDbSessionFactory sessionFactory) : base(mapper, sessionFactory)
        {
        }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public FehlerObjekt SpeichereListe(ServerParameter parameter, IList<Kdzk> liste, int keyKund)
        {
            // Throws before any record is touched when parameter or liste is null, or when keyKund
            // is zero or negative.
            _PruefeParameter(parameter, liste, keyKund);

            var fehler = new FehlerObjekt();

            // Records earlier in the list stay saved or deleted when a later one fails. The
            // returned FehlerObjekt is that of the failing record, or of the last one processed,
            // or a new empty one when no record was processed.
            foreach (Kdzk kdzk in liste)
            {
                if (kdzk.Status == ElementStatus.Geaendert)
                {
                    fehler = _Speichere(parameter, kdzk, keyKund);
                }
                if (kdzk.Status == ElementStatus.Entfernt)
                {
                    fehler = _Loesche(parameter, kdzk);
                }
                if (fehler.HatFehler())
                {
                    return fehler;
                }
            }
            return fehler;
        }

        private FehlerObjekt _Speichere(ServerParameter parameter, Kdzk kdzk, int keyKund)
        {
            // The caller's key overwrites the record's kdzk_key_kdzk before it is saved.
            kdzk.kdzk_key_kdzk = keyKund;
            Mapper.Speichere(parameter, kdzk);
            return Mapper.AktuelleFehlermeldungen;
        }

        private FehlerObjekt _Loesche(ServerParameter parameter, Kdzk kdzk)
        {
            Mapper.Loesche(parameter, kdzk);
            return Mapper.AktuelleFehlermeldungen;
        }

        private void _PruefeParameter(ServerParameter parameter, IList<Kdzk> liste, int keyKund)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }
            if (liste == null)
            {
                throw new ArgumentNullException("liste");
            }
            if (keyKund <= 0)
            {
                throw new ArgumentOutOfRangeException("keyKund");
            }
        }
    }
}
