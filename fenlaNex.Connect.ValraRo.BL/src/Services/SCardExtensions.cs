/*
 * Helpers that find the QES application on a smart card: GetQESApp returns the first app of type
 * AppQES or null, and IsQESAppAvailable and IsPinValid both go through it.
 */
using System;
using System.Linq;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;

namespace fenlaNex.Connect.ValraRo.BL.Services
{
    public static class SCardExtensions
    {
        #region Extension

        public static AppQES GetQESApp(this ISCard card)
        {
            if (card == null)
            {
                throw new ArgumentNullException("card");
            }
            return card.Apps.Select(x => x as AppQES).Where(x => x != null).FirstOrDefault();
        }

        public static bool IsQESAppAvailable(this ISCard card)
        {
            return card.GetQESApp() != null;
        }

        public static bool IsPinValid(this ISCard card, string pin)
        {
            if (card == null)
            {
                throw new ArgumentNullException("card");
            }
            if (pin == null)
            {
                throw new ArgumentNullException("pin");
            }
            // The PIN is checked by the QES app and its Correct flag is returned.
            return card.GetQESApp().CheckPin(pin).Correct;
        }

        #endregion Extension
    }
}
