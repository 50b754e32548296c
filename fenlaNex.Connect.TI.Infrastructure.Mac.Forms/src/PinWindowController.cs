/*
 * Drives a macOS PIN dialog whose window comes from the "PinWindow" nib when the parameterless
 * constructor is used. Callers set IsCardPin, Status and TriesLeft before the window loads.
 * WindowDidLoad then picks the PIN-type label and the verify button's visibility from IsCardPin,
 * copies both strings into labels, and wires the buttons. OK and Cancel close the key window, with
 * OK setting OkClicked first. The verify, change and unblock buttons raise PinVerify, PinChange or
 * UnblockPin with the controller as sender, and closing the window raises OnClose.
 */
using System;

using Foundation;
using AppKit;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register("PinWindowController")]
	public class PinWindowController : NSWindowController
	{
		public PinWindowController(IntPtr handle) : base(handle) {}
		[Export("initWithCoder:")]
		public PinWindowController(NSCoder coder) : base(coder) {}
		/// <summary>
		/// Loads the window from the nib named "PinWindow"; the other two constructors serve
		/// instantiation from the native side.
		/// </summary>
		public PinWindowController() : base("PinWindow") {}

		#pragma warning disable 67
		public event EventHandler PinVerify;
		public event EventHandler PinChange;
		public event EventHandler UnblockPin;
		#pragma warning restore 67

		public bool OkClicked { get; private set; }
		public bool IsCardPin { get; set; }

		string status;
		/// <summary>
		/// Setting Status or TriesLeft alone does not touch the labels; after the window has
		/// loaded, call RefreshStatusLabels to show new values.
		/// </summary>
		public string Status{ 
			get { return status; }
			set { status = value; }
		}

		string triesLeft;
		public string TriesLeft { 
			get { return triesLeft; }
			set { triesLeft = value; }
		}

		public event EventHandler OnClose;

		public const string PIN_CH = "PIN.CH";
		public const string PIN_QES = "PIN.QES";

		#region Override
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			// Returning true lets every close request through, so the dialog never vetoes closing.
			Window.WindowShouldClose = (x => {
				return true;
			});

			// WillClose fires for OK, Cancel and any other close, so OnClose handlers read
			// OkClicked to tell a confirmed dialog from a dismissed one.
			Window.WillClose += (sender, e) => {
				if (OnClose != null) {
					OnClose (sender, e);
				}
			};

		}

		public override void WindowDidLoad()
		{
			base.WindowDidLoad();

			// IsCardPin must be set before the window loads, because it is read only here.
			if(IsCardPin)
			{
				lbl_pinType.StringValue = "Karten-PIN";
				btn_pinVerify.Hidden = false;
			}
			else
			{
				lbl_pinType.StringValue = "Signatur-PIN";
				btn_pinVerify.Hidden = true;
			}

			RefreshStatusLabels();
			AddEvents();
		}
		#endregion

		#region Public Methods
		public void RefreshStatusLabels()
		{
			lbl_pinStatus.StringValue = status;
			lbl_pinTriesLeft.StringValue = triesLeft;
		}
		#endregion

		#region Events
		void btn_okClicked ()
		{
			// Set before closing, so it is already true when WillClose raises OnClose.
			this.OkClicked = true;
			NSApplication.SharedApplication.KeyWindow.Close ();
		}

		void btn_cancelClicked ()
		{
			NSApplication.SharedApplication.KeyWindow.Close ();
		}

		void OnPinVerifyButtonClicked (object sender, EventArgs e)
		{
			if (PinVerify != null) {
				PinVerify (this, EventArgs.Empty);
			}
		}

		void OnPinChangeButtonClicked (object sender, EventArgs e)
		{
			if (PinChange != null) {
				PinChange (this, EventArgs.Empty);
			}
		}

		void OnUnblockPinButtonClicked (object sender, EventArgs e)
		{
			if (UnblockPin != null) {
				UnblockPin (this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Runs once, from WindowDidLoad; a second call would attach every handler again and make
		/// each click fire twice.
		/// </summary>
		void AddEvents ()
		{
			this.btn_ok.Activated += (_, __) => btn_okClicked ();
			this.btn_cancel.Activated += (_, __) => btn_cancelClicked ();

			this.btn_pinVerify.Activated += OnPinVerifyButtonClicked;
			this.btn_pinChange.Activated += OnPinChangeButtonClicked;
			this.btn_pinUnblock.Activated += OnUnblockPinButtonClicked;
		}
		#endregion

		#region Outlets
		[Outlet]
		NSButton btn_cancel { get; set; }

		[Outlet]
		NSButton btn_ok { get; set; }

		[Outlet]
		NSButton btn_pinChange { get; set; }

		[Outlet]
		NSButton btn_pinUnblock { get; set; }

		[Outlet]
		NSButton btn_pinVerify { get; set; }

		[Outlet]
		NSTextField lbl_pinStatus { get; set; }

		[Outlet]
		NSTextField lbl_pinTriesLeft { get; set; }

		[Outlet]
		NSTextField lbl_pinType { get; set; }

		/// <summary>
		/// Each outlet is disposed and then set to null, so a repeated call skips the ones already
		/// released.
		/// </summary>
		void ReleaseDesignerOutlets ()
		{
			if (btn_cancel != null) {
				btn_cancel.Dispose ();
				btn_cancel = null;
			}

			if (btn_ok != null) {
				btn_ok.Dispose ();
				btn_ok = null;
			}

			if (lbl_pinType != null) {
				lbl_pinType.Dispose ();
				lbl_pinType = null;
			}

			if (lbl_pinStatus != null) {
				lbl_pinStatus.Dispose ();
				lbl_pinStatus = null;
			}

			if (lbl_pinTriesLeft != null) {
				lbl_pinTriesLeft.Dispose ();
				lbl_pinTriesLeft = null;
			}

			if (btn_pinVerify != null) {
				btn_pinVerify.Dispose ();
				btn_pinVerify = null;
			}

			if (btn_pinChange != null) {
				btn_pinChange.Dispose ();
				btn_pinChange = null;
			}

			if (btn_pinUnblock != null) {
				btn_pinUnblock.Dispose ();
				btn_pinUnblock = null;
			}
		}
		#endregion
	}
}
