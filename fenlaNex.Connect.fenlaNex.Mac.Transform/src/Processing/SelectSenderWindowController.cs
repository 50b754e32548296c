/*
 * Runs a dialog in which the user picks a sender and, when that sender has more than one doctor,
 * one of its doctors from two pop-up menus. After the window loads it raises OnLoadDone, by which
 * time the outlets are connected and InitializeComponents can fill the menus;
 * SelectSenderAndDoctor can then preselect entries by Id. OK reads the chosen titles back into
 * SelectedSender and SelectedDoctor, sets OkClicked and closes the key window, and OnClose fires
 * as the window closes. Menu titles are matched to objects by Name, so duplicate names resolve to
 * the first match.
 */
namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Processing
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AppKit;
    using Foundation;
    using global::fenlaNex.Connect.fenlaNex.BL.Transform;

    [Register("SelectSenderWindowController")]
    public class SelectSenderWindowController : AppKit.NSWindowController
    {
        public event EventHandler OnLoadDone;
        public event EventHandler OnClose;

        public Sender SelectedSender { get; private set; }
        public Doctor SelectedDoctor { get; private set; }

        /// <summary>
        /// The doctor menu's Hidden flag is the stored state; setting the property shows or hides
        /// the doctor label and menu together.
        /// </summary>
        private bool DoctorSelectionAvailable
        {
            get
            {
                return !this.menu_doctor.Hidden;
            }

            set
            {
                this.lbl_doctor.Hidden = !value;
                this.menu_doctor.Hidden = !value;
            }
        }

        public SelectSenderWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public SelectSenderWindowController(NSCoder coder) : base(coder)
        {
        }

        public SelectSenderWindowController()
            : base("SelectSenderWindow")
        {
        }

        /// <summary>
        /// Closing is always allowed, and the window's WillClose is forwarded as OnClose with the
        /// window as sender.
        /// </summary>
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            this.Window.WindowShouldClose = delegate(NSObject sender) {
                return true;
            };

            this.Window.WillClose += (sender, e) => 
            {
                this.OnClose?.Invoke(sender, e);
            };
        }

        public override void WindowDidLoad()
        {
            // The doctor row starts hidden before OnLoadDone is raised, so a handler that calls
            // InitializeComponents can show it again.
            this.DoctorSelectionAvailable = false;
            this.OnLoadDone?.Invoke(this, EventArgs.Empty);

            base.WindowDidLoad();
        }

        /// <summary>
        /// Requires non-null senders and connected outlets. The first sender becomes
        /// SelectedSender, but SelectedDoctor is not set here; with exactly one doctor the menu
        /// stays hidden and OK leaves SelectedDoctor unchanged.
        /// </summary>
        public void InitializeComponents(IEnumerable<Sender> senders, 
                                              string title = "", 
                                              string lblTextSender = "", 
                                              string lblTextDoctor = "")
        {
            this.Senders = senders;
            this.menu_sender.RemoveAllItems();
            
            var senderItems = senders.Select(p => p.Name).ToArray();
            this.menu_sender.AddItems(senderItems);

            this.SelectedSender = this.Senders.FirstOrDefault();

            this.DoctorSelectionAvailable = false;
            // With no senders the null-conditional comparison is false and the doctor row stays
            // hidden.
            if (this.SelectedSender?.Doctors.Length > 1)
            {
                this.DoctorSelectionAvailable = true;
            }

            this.InitializeDoctors(this.SelectedSender?.Doctors);
            
            // Empty or omitted texts keep whatever the interface file defines.
            if (string.IsNullOrEmpty(title) == false)
            {
                this.Window.Title = title;
            }

            if (string.IsNullOrEmpty(lblTextSender) == false)
            {
                this.lbl_sender.StringValue = lblTextSender;
            }

            if (string.IsNullOrEmpty(lblTextDoctor) == false)
            {
                this.lbl_doctor.StringValue = lblTextDoctor;
            }
        }

        /// <summary>
        /// Only the menus change here: SelectedSender keeps its value until OK reads the sender
        /// menu again. A null doctor Id leaves SelectedDoctor as it was, an unknown one sets it to
        /// null, and an unknown sender Id changes nothing.
        /// </summary>
        public void SelectSenderAndDoctor(string selectedSenderId, string selectedDoctorId)
        {
            if (string.IsNullOrEmpty(selectedSenderId) == false)
            {
                var sender = Senders.FirstOrDefault(s => s.Id.Equals(selectedSenderId));
                
                if (sender != null) 
                {
                    this.menu_sender.SelectItem(sender.Name);
                    this.InitializeDoctors(sender.Doctors);

                    if (selectedDoctorId != null) 
                    {
                        this.SelectedDoctor = sender.Doctors.FirstOrDefault(
                                                                    d => d.Id.Equals(selectedDoctorId));
                        if (this.SelectedDoctor != null) 
                        {
                            this.menu_doctor.SelectItem(this.SelectedDoctor.Name);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the doctor menu and shows it only for more than one doctor: 0 or 1 doctors hide
        /// the row, 3 show it; null counts as empty.
        /// </summary>
        private void InitializeDoctors(IEnumerable<Doctor> doctors)
        {
            if (doctors == null)
            {
                doctors = new List<Doctor>();
            }
            
            this.menu_doctor.RemoveAllItems();

            var doctorItems = doctors.Select(p => p.Name).ToArray();
            this.menu_doctor.AddItems(doctorItems);

            if (doctors.Count() > 0) 
            {
                this.DoctorSelectionAvailable = doctors.Count() > 1;
            } 
            else 
            {
                this.DoctorSelectionAvailable = false;
            }
        }

        /// <summary>
        /// Disposes each connected outlet and sets it to null, skipping outlets that are already
        /// null.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (this.btn_cancel != null) {
                this.btn_cancel.Dispose ();
                this.btn_cancel = null;
            }

            if (this.btn_ok != null) {
                this.btn_ok.Dispose ();
                this.btn_ok = null;
            }

            if (this.lbl_doctor != null) {
                this.lbl_doctor.Dispose ();
                this.lbl_doctor = null;
            }

            if (this.lbl_sender != null) {
                this.lbl_sender.Dispose ();
                this.lbl_sender = null;
            }

            if (this.menu_doctor != null) {
                this.menu_doctor.Dispose ();
                this.menu_doctor = null;
            }

            if (this.menu_sender != null) {
                this.menu_sender.Dispose ();
                this.menu_sender = null;
            }
        }

        [Action("btn_cancelClicked:")]
        private void btn_cancelClicked(NSObject sender)
        {
            // Closes whichever window has key focus, leaving OkClicked false.
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        [Action("btn_okClicked:")]
        private void btn_okClicked(NSObject sender)
        {
            // The sender is re-read from the menu title rather than taken from SelectedSender.
            this.SelectedSender = this.Senders.FirstOrDefault(o => o.Name.Equals(this.menu_sender.TitleOfSelectedItem));

            // A hidden doctor menu leaves SelectedDoctor as earlier calls set it.
            if (this.menu_doctor.Hidden == false)
            {
                this.SelectedDoctor = this.SelectedSender?.Doctors.FirstOrDefault(o => o.Name.Equals(this.menu_doctor.TitleOfSelectedItem));    
            }        
                    
            // OkClicked is set before closing because OnClose handlers run during Close and may
            // read it.
            this.OkClicked = true;
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        [Action("menu_doctorActivated:")]
        private void menu_doctorActivated(NSObject sender)
        {
            // Looks the doctor up only among SelectedSender's doctors; the result is null when no
            // sender is selected.
            this.SelectedDoctor = this.SelectedSender?.Doctors
                                                .FirstOrDefault(
                                                    d => d.Name.Equals(this.menu_doctor.TitleOfSelectedItem));

        }

        [Action("menu_senderActivated:")]
        private void menu_senderActivated(NSObject sender)
        {
            // When the sender changes, the doctor list is rebuilt and SelectedDoctor is reset.
            this.SelectedSender = this.Senders.FirstOrDefault(s => s.Name.Equals(this.menu_sender.TitleOfSelectedItem));
            this.SelectedDoctor = null;

            IEnumerable<Doctor> doctors = this.SelectedSender?.Doctors;
            if (doctors == null)
            {
                doctors = new List<Doctor>();
            }

            InitializeDoctors(doctors);
        }

        [Outlet]
        private AppKit.NSButton btn_cancel { get; set; }

        [Outlet]
        private AppKit.NSButton btn_ok { get; set; }

        [Outlet]
        private AppKit.NSTextField lbl_doctor { get; set; }

        [Outlet]
        private AppKit.NSTextField lbl_sender { get; set; }

        [Outlet]
        private AppKit.NSPopUpButton menu_doctor { get; set; }

        [Outlet]
        private AppKit.NSPopUpButton menu_sender { get; set; }

        /// <summary>
        /// Set by InitializeComponents; the menu actions and SelectSenderAndDoctor throw if it is
        /// still null.
        /// </summary>
        private IEnumerable<Sender> Senders { get; set; }

        /// <summary>
        /// False until OK is clicked; Cancel does not set it.
        /// </summary>
        public bool OkClicked { get; private set; }
    }
}
