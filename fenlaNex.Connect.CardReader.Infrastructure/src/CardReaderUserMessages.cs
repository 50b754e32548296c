/*
 * Builds the German texts shown to users when card reader, PIN, certificate, connection, signing
 * or messaging steps fail. Exceptions are classified only by an exact, case-sensitive comparison
 * of their Message with "RemovedCard", "UnresponsiveCard" or "UnknownReader". Known codes get a
 * specific hint, and anything else points the user to the log. Each operation-specific method
 * passes its own header to the shared FillMessage formatter. GetErrorMessageOnCardCheck also
 * checks the reader's connection state first.
 */
using System;
using Telvenor.SmartCardManager;

namespace fenlaNex.Connect.CardReader.Infrastructure {
  public static class CardReaderUserMessages
  {
    public static readonly string CardCheckTitle = "Karte prüfen";
    public static readonly string CardTerminalCheckTitle = "Kartenleser prüfen";
    public static readonly string SignProcessTitle = "Signatur";
    /// <summary>
    /// Used on its own and also appended inside FillMessage, so editing it changes both kinds of
    /// output.
    /// </summary>
    public static readonly string CardIsMissing = $"Keine Karte gefunden.{Environment.NewLine}{Environment.NewLine}Überprüfen Sie ggfs. die Konfiguration.";
    public static readonly string QesAppIsMissing = "Die eingesteckte Karte unterstützt kein QES!";
    public static readonly string ResetRetryCounter = "Versuchszähler zurücksetzen";

    public static string GetCardTypeAsDisplayText(ISCard card) {
      // A null card yields the missing-card text instead of a type line.
      return card == null ? CardIsMissing : $"Kartentyp: {card.Type}";
    }

    public static string GetErrorMessageOnCardCheck(ISmartCardManager selectedReader, Exception exception) {
      // A removed or unresponsive card is reported as a missing card even when the reader is also
      // disconnected, because this check runs first.
      if (exception.Message != null && (exception.Message.Equals("RemovedCard") || exception.Message.Equals("UnresponsiveCard"))) {
        return CardIsMissing;
      } else if (!selectedReader.IsConnected || exception.Message.Equals("UnknownReader")) {
        return $"Fehler bei der Überprüfung des Kartenlesers.{Environment.NewLine}{Environment.NewLine}Der Kartenleser ist nicht angeschlossen oder falsch konfiguriert.";
      } else {
        // The card codes and "UnknownReader" are already handled above, so this call can only add
        // the log hint.
        return GetErrorMessageOnCardReaderCheck(exception);
      }
    }

    public static string GetErrorMessageOnCardReaderCheck(Exception exception) {
      return FillMessage(exception, "Fehler bei der Überprüfung des Kartenlesers.");
    }

    public static string GetErrorMessageOnPinCheck(Exception exception) {
      return FillMessage(exception, "Fehler beim Überprüfen der Pin.");
    }

    public static string GetErrorMessageOnCertCheck(Exception exception) {
      return FillMessage(exception, "Fehler beim Überprüfen des Zertifikats.");
    }

    public static string GetErrorMessageOnKvConnection(Exception exception) {
      return FillMessage(exception, "Fehler beim Verbinden zu KV-Connect.");
    }

    public static string GetErrorMessageOnArchiveConnection(Exception exception) {
      return FillMessage(exception, "Fehler beim Verbinden zum Archiv.");
    }

    public static string GetErrorMessageOnSignProcess(Exception exception) {
      return FillMessage(exception, "Fehler beim Signieren.");
    }

    public static string GetErrorMessageOnPrepareSoldaViaDelivery(Exception exception) {
      return FillMessage(exception, "Fehler beim Erstellen der SoldaVia-Lieferung.");
    }

    public static string GetErrorMessageOnRefreshMessages(Exception exception) {
      return FillMessage(exception, "Fehler beim Aktualisieren der Nachrichten.");
    }

    public static string GetErrorMessageOnLoadMessage(Exception exception) {
      return FillMessage(exception, "Fehler beim Laden der Nachricht.");
    }

    public static string GetErrorMessageOnSendDocuments(Exception exception) {
      return FillMessage(exception, "Fehler beim Senden.");
    }

    /// <summary>
    /// The result is always the header, a blank line, then one detail. For example, "Fehler beim
    /// Senden." with message "UnknownReader" becomes that header followed by the not-connected
    /// text. Null, empty or unrecognized messages all get the log hint.
    /// </summary>
    private static string FillMessage(Exception exception, string header) {
      var message = header;
      if (!string.IsNullOrEmpty(exception.Message)) {
        if (exception.Message.Equals("RemovedCard") || exception.Message.Equals("UnresponsiveCard")) {
          message = $"{message}{Environment.NewLine}{Environment.NewLine}{CardIsMissing}";
        } else if (exception.Message.Equals("UnknownReader")) {
          message = $"{message}{Environment.NewLine}{Environment.NewLine}Der Kartenleser ist nicht angeschlossen oder falsch konfiguriert.";
        } else {
          message = $"{message}{Environment.NewLine}{Environment.NewLine}Nähere Informationen finden Sie im Protokoll.";
        }
      } else {
        message = $"{message}{Environment.NewLine}{Environment.NewLine}Nähere Informationen finden Sie im Protokoll.";
      }

      return message;
    }

  }
}
