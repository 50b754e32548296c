/*
 * Backs a window for checking, changing and unlocking the PIN of a smart card's QES application.
 * On load, UpdateCardFields probes the injected CardReader. It enables the change and reset
 * buttons only when the inserted card supports QES. Each button handler first validates its text
 * fields. It then connects, fetches the card, repeats the card and QES checks, makes one AppQES
 * call and reports the outcome through MessageDialogHandler. Every card access ends in a finally
 * block that disconnects the reader if it is still connected.
 */
using System;
using Foundation;
using AppKit;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.CardReader.Infrastructure;
using Telvenor.SmartCardManager;
using Telvenor.SmartCardManager.eCard.eHealth.eHBA;
using fenlaNex.Connect.ValraRo.BL.Services;
using log4net;

namespace fenlaNex.Connect.ValraRo.Mac.Standalone.Process
{
	[Register ("SignPinWindowController")]
	public class SignPinWindowController : NSWindowController
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(SignPinWindowController));

		private const string DefaultNoSelectionValue = "(kein)";

		public SignPinWindowController (IntPtr handle) : base (handle)
		{
		}

		[Export ("initWithCoder:")]
		public SignPinWindowController (NSCoder coder) : base (coder)
		{
		}

		public SignPinWindowController () : base ("SignPinWindow")
		{
		}

		/// <summary>
		/// Raised in WindowDidLoad before the card probe runs. A subscriber can therefore still
		/// assign CardReader, which UpdateCardFields needs to be non-null.
		/// </summary>
		public event EventHandler OnLoadDone;
		/// <summary>
		/// Forwarded from the window's WillClose event, which is wired up in AwakeFromNib.
		/// </summary>
		public event EventHandler OnClose;

		/// <summary>
		/// The reader used by every operation. It is connected and disconnected around each single
		/// operation rather than held open.
		/// </summary>
		public ISmartCardManager CardReader { get; set; }

		[Outlet]
		private NSButton btn_cancel { get; set; }

		[Outlet]
		private NSButton btn_change { get; set; }

		[Outlet]
		private NSButton btn_checkPin { get; set; }

		[Outlet]
		private NSButton btn_reset { get; set; }

		[Outlet]
		private NSTextField txt_newPin { get; set; }

		[Outlet]
		private NSTextField txt_newPinRepeat { get; set; }

		[Outlet]
		private NSTextField txt_pin { get; set; }

		[Outlet]
		private NSTextField txt_puk { get; set; }

		[Outlet]
		private NSTextField txt_retryCounter { get; set; }

		[Outlet]
		private NSTextField txt_status { get; set; }

		public override void AwakeFromNib ()
		{
			base.AwakeFromNib ();

			// Lets the window close unconditionally and passes its closing on to OnClose
			// subscribers.
			Window.WindowShouldClose = (s) => true;
			Window.WillClose += (object sender, EventArgs e) => OnClose?.Invoke(sender, e);
		}

		public override void WindowDidLoad ()
		{
			this.OnLoadDone?.Invoke(this, EventArgs.Empty);
			base.WindowDidLoad ();

			// Sets the status text and button states from a fresh card probe each time the window
			// loads.
			this.UpdateCardFields ();
		}

		/// <summary>
		/// Connects once and sets the status text. The change and reset buttons end enabled only
		/// when GetCard returns a card whose QES application is available. The PIN check button is
		/// never disabled here.
		/// </summary>
		private void UpdateCardFields()
		{
			// Disabled up front so that every early return or exception leaves them off.
			btn_change.Enabled = false;
			btn_reset.Enabled = false;
			txt_retryCounter.StringValue = "";

			try
			{
				this.CardReader.Connect();
				txt_status.StringValue = "";
				var card = this.CardReader.GetCard();

				if(card == null)
				{
					txt_status.StringValue = "Keine Karte";
					return;
				}

				if(!card.IsQESAppAvailable())
				{
					txt_status.StringValue = "Karte unterstützt kein QES!";
					return;
				}

				txt_status.StringValue = "Karte mit QES eingelegt.";
				btn_change.Enabled = true;
				btn_reset.Enabled = true;
			}
			catch (Exception ex)
			{
				txt_status.StringValue = "Fehler bei der Überprüfung";
				// The error text is built from both the reader and the exception, in the same way
				// as in all button handlers.
				var msg = CardReaderUserMessages.GetErrorMessageOnCardCheck(this.CardReader, ex);
				MessageDialogHandler.ShowErrorDialog(msg);
			}
			finally
			{
				// Connect may have thrown before a connection existed, so the disconnect is
				// guarded by IsConnected.
				if (this.CardReader.IsConnected)
				{
					this.CardReader.Disconnect();
				}
			}
		}

		#region Button usecases

		[Action ("btn_cancelClicked:")]
		void btn_cancelClicked (NSObject sender) {
			// Closes whichever window is currently key. When that is this window, WillClose raises
			// OnClose.
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		[Action("btn_changeClicked:")]
		void btn_changeClicked (NSObject sender)
		{

			// All three fields must be non-empty, and both new entries must match by ordinal,
			// case-sensitive equality, before the card is touched. Only empty strings are
			// rejected, so unlike the PIN check, a whitespace-only PIN passes.
			if (string.IsNullOrEmpty(txt_pin.StringValue))
			{
				MessageDialogHandler.ShowInfoDialog("Pin nicht eingetragen!");
				return;
			}

			if (string.IsNullOrEmpty(txt_newPin.StringValue))
			{
				MessageDialogHandler.ShowInfoDialog("Neue Pin nicht eingetragen!");
				return;
			}

			if (string.IsNullOrEmpty(txt_newPinRepeat.StringValue))
			{
				MessageDialogHandler.ShowInfoDialog("Neue Pin wiederholen nicht eingetragen!");
				return;
			}

			if (!txt_newPin.StringValue.Equals(txt_newPinRepeat.StringValue))
			{
				MessageDialogHandler.ShowInfoDialog("Neue Pin und Pin Wiederholung nicht identisch!");
				return;
			}

			try
			{
				// Card presence and QES support are checked again on every click, because the
				// load-time probe only sets the button states.
				this.CardReader.Connect();
				var card = this.CardReader.GetCard();

				if (card == null)
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.CardIsMissing);
					#endregion
					return;
				}

				if (!card.IsQESAppAvailable())
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.QesAppIsMissing);
					#endregion
					return;
				}
				AppQES qESApp = card.GetQESApp();
				// Passing the repeat field is equivalent to passing the new PIN field, because the
				// two were checked for equality above.
				qESApp.ChangePin(txt_pin.StringValue, txt_newPinRepeat.StringValue);
				#region NON LOCALIZATION
				MessageDialogHandler.ShowInfoDialog("Pin erfolgreich geändert!");
				#endregion

			}
			catch (Exception ex)
			{
				var msg = CardReaderUserMessages.GetErrorMessageOnCardCheck(this.CardReader, ex);
				MessageDialogHandler.ShowErrorDialog(msg);
			}
			finally
			{
				if (this.CardReader.IsConnected)
				{
					this.CardReader.Disconnect();
				}
			}

        }

		[Action("btn_checkPinClicked:")]
		void btn_checkPinClicked (Foundation.NSObject sender)
		{
			#region NON LOCALIZATION
			// Whitespace-only input counts as missing here.
			if (string.IsNullOrWhiteSpace(txt_pin.StringValue))
			{
				MessageDialogHandler.ShowInfoDialog("Pin nicht eingetragen!");
				return;
			}
			#endregion
			// Cleared before the card call so that a stale counter or status never survives a
			// failed check.
			txt_retryCounter.StringValue = string.Empty;
			txt_status.StringValue = string.Empty;
			try
			{
				this.CardReader.Connect();
				var card = this.CardReader.GetCard();

				if (card == null)
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.CardIsMissing);
					#endregion
					return;
				}

				if (!card.IsQESAppAvailable())
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.QesAppIsMissing);
					#endregion
					return;
				}

				AppQES qESApp = card.GetQESApp();
				var pinState = qESApp.CheckPin(txt_pin.StringValue);
				// A null result shows no dialog and leaves the counter field empty.
				if (pinState != null)
				{
					// Shows the try counter reported for this attempt, whether or not the PIN was
					// correct.
					txt_retryCounter.StringValue = Convert.ToString(pinState.TryCounter);

					if (pinState.Correct)
					{
						#region NON LOCALIZATION
						MessageDialogHandler.ShowInfoDialog("Pin ist korrekt");
						#endregion
					}
					else
					{
						#region NON LOCALIZATION
						MessageDialogHandler.ShowInfoDialog("Pin ist nicht korrekt");
						#endregion
					}
				}
			}
			catch (Exception ex)
			{
				txt_status.StringValue = "Fehler bei der Überprüfung";
				var msg = CardReaderUserMessages.GetErrorMessageOnCardCheck(this.CardReader, ex);
				MessageDialogHandler.ShowErrorDialog(msg);
			}
			finally
			{
				if (this.CardReader.IsConnected)
				{
					this.CardReader.Disconnect();
				}
			}

		}

		[Action("btn_resetClicked:")]
		void btn_resetClicked (Foundation.NSObject sender)
		{
			#region NON LOCALIZATION
			// Only the PUK is required; the PIN fields are not read by the reset.
			if (string.IsNullOrWhiteSpace(txt_puk.StringValue))
			{
				MessageDialogHandler.ShowWarnDialog("PUK nicht eingetragen!");
				return;
			}

			#endregion

			try
			{
				this.CardReader.Connect();
				var card = this.CardReader.GetCard();

				if (card == null)
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.CardIsMissing);
					#endregion
					return;
				}

				if (!card.IsQESAppAvailable())
				{
					#region NON LOCALIZATION
					MessageDialogHandler.ShowInfoDialog(CardReaderUserMessages.QesAppIsMissing);
					#endregion
					return;
				}

				AppQES qESApp = card.GetQESApp();
				// Success is reported only if ResetRetryCounter returns without throwing.
				qESApp.ResetRetryCounter(txt_puk.StringValue);
				#region NON LOCALIZATION
				MessageDialogHandler.ShowInfoDialog("Zähler erfolgreich zurückgesetzt!");
				#endregion
			}
			catch (Exception ex)
			{
				var msg = CardReaderUserMessages.GetErrorMessageOnCardCheck(this.CardReader, ex);
				MessageDialogHandler.ShowErrorDialog(msg);
			}
			finally
			{
				if (this.CardReader.IsConnected)
				{
					this.CardReader.Disconnect();
				}
			}

		}
		#endregion

		/// <summary>
		/// Disposes and nulls each outlet that is set, so calling this again does nothing further.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (btn_cancel != null) {
				btn_cancel.Dispose ();
				btn_cancel = null;
			}

			if (btn_change != null) {
				btn_change.Dispose ();
				btn_change = null;
			}

			if (btn_checkPin != null) {
				btn_checkPin.Dispose ();
				btn_checkPin = null;
			}

			if (btn_reset != null) {
				btn_reset.Dispose ();
				btn_reset = null;
			}

			if (txt_newPin != null) {
				txt_newPin.Dispose ();
				txt_newPin = null;
			}

			if (txt_newPinRepeat != null) {
				txt_newPinRepeat.Dispose ();
				txt_newPinRepeat = null;
			}

			if (txt_pin != null) {
				txt_pin.Dispose ();
				txt_pin = null;
			}

			if (txt_puk != null) {
				txt_puk.Dispose ();
				txt_puk = null;
			}

			if (txt_retryCounter != null) {
				txt_retryCounter.Dispose ();
				txt_retryCounter = null;
			}

			if (txt_status != null) {
				txt_status.Dispose ();
				txt_status = null;
			}
		}
	}

}
