/*
 * Holds one fixed LDT field id and value for a record position. A value passed to the constructor
 * is trimmed, and a null value stays null.
 */
namespace fenlaNex.Connect.LDT.BL.Processing
{
    public class StaticField
    {
        public string Field { get; set; }

        public string Value { get; set; }

        public LdtFieldPosition Position { get; set; }

        public StaticField(string field, LdtFieldPosition position, string value = "")
        {
            Field = field;
            Value = value?.Trim();
            Position = position;
        }
    }
}
