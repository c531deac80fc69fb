/*
 * Supplies the two Aube-specific hooks the shared permission base needs: stamping a record with
 * role key, editor, edit time and status before it is saved, and naming the role-key property used
 * to filter records.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;

namespace Implementationen
{
    public class AubeImplementation : BerechtigungImplementationenBasis<Aube, IAubeMapper>, IAubeService
    {
        public AubeImplementation() : this(new AubeMapper())
        {
        }

        public AubeImplementation(IAubeMapper mapper) : base(mapper)
        {
        }

        protected override void SetzeWerte(Aube element, int beroKeyBero, short editor, System.DateTime edidat, ElementStatus hinzugefuegt)
        {
            element.aube_key_bero = beroKeyBero;
            element.aube_editor = editor;
            element.aube_edidat = edidat;
            element.Status = hinzugefuegt;
        }

        /// <summary>
        /// The returned name is what LoescheBerechtigungenFuerRolle filters on, so it must stay
        /// aube_key_bero.
        /// </summary>
        protected override string GetPropertyNameFuerKeyBero()
        {
            return GetPropertyName<Aube>(x => x.aube_key_bero);
        }
    }
}
