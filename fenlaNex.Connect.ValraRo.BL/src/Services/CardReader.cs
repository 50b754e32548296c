/*
 * Immutable description of one card reader driver: its kind, the identifier used to open it and a
 * display name, where both strings are required.
 */
using System;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public class CardReader
    {
        #region Properties

        public string Identifier { get; private set; }
        public string Name { get; private set; }
        public CardReaderType Type { get; private set; }

        #endregion Properties

        #region Constructors

        public CardReader(CardReaderType type, string identifier, string name)
        {
            this.Type = type;
            this.Identifier = identifier ?? throw new ArgumentNullException("identifier");
            this.Name = name ?? throw new ArgumentNullException("name");
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Any type other than PCSC is shown as CT-API, e.g. a PC/SC reader named "Reader 1" gives
        /// "[PC/SC] Reader 1".
        /// </summary>
        public override string ToString()
        {
            var result = "[" + (this.Type == CardReaderType.PCSC ? "PC/SC" : "CT-API") + "]" + " " + this.Name;
            return result;
        }

        #endregion Overrides
    }
}
