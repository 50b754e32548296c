/*
 * IgnoreField, or field 4132 or 4113 paired with Ldt or Bdt.
 */
namespace fenlaNex.Connect.GDT.BL.Import
{
    public enum GdtImportDmpIdentifier
    {
        IgnoreField,
        Fk4132Ldt,
        Fk4132Bdt,
        Fk4113Ldt,
        Fk4113Bdt,
    }
}
