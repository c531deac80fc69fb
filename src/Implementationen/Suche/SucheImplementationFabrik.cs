/*
 * Maps a grouping level to a new search implementation through a switch over static factory
 * delegates. The delegates are internal and writable, so code in the same assembly can replace
 * them. The delegate for the disposition levels is set up once in the static constructor from
 * implementations found in the current AppDomain, while the others construct a fixed type.
 */
using System;
using System.Linq;
using Datenzugriff.ArtAusZugriff.KnowledgeBase;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;

namespace Implementationen
{
    public class SucheImplementationFabrik : ISucheImplementationFabrik
    {
        internal static Func<ISucheImplementation> _EtikettenSucheImplementation =
            () => new EtikettenTypSucheImplementation();

        internal static Func<ISucheImplementation> _DsvrSucheImplementation;
        internal static Func<ISucheImplementation> _StandardSucheImplementation =
            () => new StandardSucheImplementation();

        internal static Func<ISucheImplementation> _AeigSucheImplementation =
            () => new AeigImplementation();

        internal static Func<ISucheImplementation> _KassSucheImplementation =
            () => new KassImplementation();

        internal static Func<ISucheImplementation> _VertSucheImplementation =
            () => new VertImplementation();

        internal static Func<ISucheImplementation> _PersonalSucheImplementation =
            () => new PersImplementation();

        internal static Func<ISucheImplementation> _GrpsSucheImplementation =
            () => new GrpsImplementation();

        static SucheImplementationFabrik()
        {
            {
                // The scan runs once per AppDomain and the list is captured by the delegate. Later
                // calls only pick the type for Dispositionsvorrat from that list and create a new
                // instance each time.
                var dsvrSucheImplementationen = AppDomain
                    .CurrentDomain
                    .GetFennebexImplementationsOfType<ISucheImplementation>()
                    .ToList();
                _DsvrSucheImplementation = () => TypeExtensions.GetType(
                        dsvrSucheImplementationen,
                        GruppierungsebeneTyp.Dispositionsvorrat)
                    .CreateInstance<ISucheImplementation>();
            }
        }

        public ISucheImplementation Erzeuge(GruppierungsebeneTyp gruppierungsebeneTyp)
        {
            switch (gruppierungsebeneTyp)
            {
                case GruppierungsebeneTyp.EtikettenTyp:
                    return _EtikettenSucheImplementation();
                // Both disposition levels share one implementation.
                case GruppierungsebeneTyp.Dispositionsvorrat:
                case GruppierungsebeneTyp.Dispvorrat21FE:
                    return _DsvrSucheImplementation();
                case GruppierungsebeneTyp.Haupt:
                    return _AeigSucheImplementation();
                case GruppierungsebeneTyp.Basis:
                    return _KassSucheImplementation();
                case GruppierungsebeneTyp.SubLayout3:
                    return _VertSucheImplementation();
                case GruppierungsebeneTyp.Personalwesen:
                    return _PersonalSucheImplementation();
                case GruppierungsebeneTyp.Gruppen:
                    return _GrpsSucheImplementation();
                // Any level not listed above, including enum values added later, falls back to the
                // standard search.
                default:
                    return _StandardSucheImplementation();
            }
        }
    }
}
