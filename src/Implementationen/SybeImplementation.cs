/*
 * Supplies the Sybe-specific parts of the shared permission base class. It copies key, editor and
 * edit date onto an element, sets the given status, and names the key property through a lambda on
 * sybe_key_bero.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.ServiceModel;

namespace Implementationen
{
    public class SybeImplementation : BerechtigungImplementationenBasis<Sybe, ISybeMapper>, ISybeService
    {
        public SybeImplementation()
            : this(new SybeMapper()) { }

        public SybeImplementation(ISybeMapper mapper)
            : base(mapper) { }

        protected override void SetzeWerte(Sybe element, int beroKeyBero, short editor, DateTime edidat, ElementStatus hinzugefuegt)
        {
            element.sybe_key_bero = beroKeyBero;
            element.sybe_editor = editor;
            // In this entity the edit date field is spelled sybe_edidat, not with the editdat form
            // used by Mebe.
            element.sybe_edidat = edidat;

            element.Status = hinzugefuegt;
        }

        protected override string GetPropertyNameFuerKeyBero()
        {
            return GetPropertyName<Sybe>(x => x.sybe_key_bero);
        }
    }
}
