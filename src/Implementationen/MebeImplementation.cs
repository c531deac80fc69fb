/*
 * Supplies the Mebe-specific parts of the shared permission base class. It copies key, editor and
 * edit date onto an element, sets its status, and names the key property through a lambda on
 * mebe_key_bero.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    public class MebeImplementation : BerechtigungImplementationenBasis<Mebe, IMebeMapper>, IMebeService
    {
        public MebeImplementation()
            : this(new MebeMapper()) { }

        public MebeImplementation(IMebeMapper mapper)
            : base(mapper) { }

        protected override void SetzeWerte(Mebe element, int beroKeyBero, short editor, DateTime edidat, ElementStatus hinzugefuegt)
        {
            element.mebe_key_bero = beroKeyBero;
            element.mebe_editor = editor;
            element.mebe_editdat = edidat;

            // The status is written exactly as passed in; the parameter name does not restrict it
            // to the added state.
            element.Status = hinzugefuegt;
        }

        protected override string GetPropertyNameFuerKeyBero()
        {
            return GetPropertyName<Mebe>(x => x.mebe_key_bero);
        }
    }
}
