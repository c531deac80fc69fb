/*
 * Supplies the Fobe-specific parts of BerechtigungImplementationenBasis. One part writes the role
 * key, editor, time and status into an element, and the other names the property that holds the
 * role key.
 */
using System;
using System.Linq.Expressions;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class FobeImplementation : BerechtigungImplementationenBasis<Fobe, IFobeMapper>, IFobeService
    {
        public FobeImplementation()
            : this(new FobeMapper())
        {

        }

        public FobeImplementation(IFobeMapper mapper) : base(mapper)
        {

        }

        protected override void SetzeWerte(Fobe element, int beroKeyBero, short editor, DateTime edidat, ElementStatus hinzugefuegt)
        {
            element.fobe_key_bero = beroKeyBero;
            element.fobe_editor = editor;
            element.fobe_edidat = edidat;
            element.Status = hinzugefuegt;
        }

        protected override string GetPropertyNameFuerKeyBero()
        {
            // The property name is taken from the lambda rather than from a literal string.
            return GetPropertyName<Fobe>(x => x.fobe_key_bero);
        }
    }
}
