/*
 * Pairs a value with display text. ToString returns the text, so a ComboBox shows the text while
 * code reads the value back from the selected item.
 */
namespace fenlaNex.Connect.fenlaNex.Databox.Windows.Standalone.Configuration
{
    public class
        GenericSelection<T>
    {
        #region construction

        public GenericSelection(T value, string text)
        {
            Value = value;
            Text = text;
        }

        #endregion

        #region interface

        public T Value { get; set; }

        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }

        #endregion
    }
}
