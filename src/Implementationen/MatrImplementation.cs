/*
 * Builds new Matr elements without storing them: the public method wraps the private builder,
 * which takes a new Kennzeichen from the mapper as matr_matr and fills mandant, editor and edit
 * time from the server parameters. Any exception is logged and turned into null.
 */
using System;
using System.ServiceModel;
using ElvoNex;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class MatrImplementation : ImplementationenBasis<Matr, IMatrMapper>, IMatrService
    {
        public MatrImplementation(IMatrMapper mapper) 
            : base(mapper)
        { }

        public MatrImplementation()
            : base(DatenMapperFabrik.Erzeuge<IMatrMapper>())
        { }

        [OperationBehavior(Impersonation = ImpersonationOption.Allowed)]
        public Matr ErstelleNeuesElement(ServerParameter serverParameter)
        {
            try
            {
                return _ErstelleNeuesElement(serverParameter);
            }
            catch (Exception exception)
            {
                LogSchreiber.SchreibeException(exception, serverParameter.UserId);
                // Callers must check for null; the exception is not rethrown.
                return null;
            }
        }

        private Matr _ErstelleNeuesElement(ServerParameter serverParameter)
        {
            // The mapper is asked first, so a failure there creates no element.
            string kennzeichen = _HoleNeuesKennzeichen(serverParameter);
            // Status Initial marks the element as new and the description starts empty.
            Matr neuesElement = new Matr
            {
                matr_mandant = serverParameter.Mandant,
                matr_bez = string.Empty,
                matr_matr = kennzeichen,
                matr_editor = serverParameter.Editor,
                matr_editdat = DatumsBereitsteller.Jetzt(),
                Status = ElementStatus.Initial,
            };
            return neuesElement;
        }

        private string _HoleNeuesKennzeichen(ServerParameter serverParameter)
        {
            return Mapper.HoleNeuesKennzeichen(serverParameter);
        }
    }
}
