/*
 * Pairs any value with a display label for selection lists.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    public class GenericSelection<T>
    {
        public T Value { get; set; }
        public string Text { get; set; }

        public GenericSelection(T value, string text)
        {
            Value = value;
            Text = text;
        }

        /// <summary>
        /// Controls that render items through ToString show Text rather than Value.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }
}
