/*
 * Window controller that lets the user assign a printer and paper format to each document, one
 * group at a time. Documents must be set before the window loads. WindowDidLoad then groups the
 * documents by their Group value, builds one ManagePrintersFlippedView per group and fills the
 * group popup, whose selection swaps the matching view into the scroll view. The views write edits
 * directly into the DocumentInformation objects, so a caller reads OkClicked after OnClose fires
 * to tell OK from Cancel.
 */
using System;
using AppKit;
using System.Collections.Generic;
using Foundation;
using System.Linq;
using fenlaNex.Connect.fenlaNex.BL.Transform.Configuration;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.Core.Mac.Extensions;

namespace fenlaNex.Connect.fenlaNex.Mac.Transform.Configuration
{
    [Register("ManagePrintersWindowController")]
    public class ManagePrintersWindowController : NSWindowController
    {
        /// <summary>
        /// Set only by the OK action; it stays false when the window is closed any other way.
        /// </summary>
        public bool OkClicked = false;

        public List<DocumentInformation> Documents { get; set; }

        /// <summary>
        /// Always item 0 of the group popup; selecting it shows an empty view.
        /// </summary>
        private const string DefaultNoSelectionItem = "(kein)";

        #region Outlets
        [Outlet]
        private NSPopUpButton menu_groups { get; set; }

        [Outlet]
        private NSScrollView scrollView { get; set; }
        #endregion

        #region Constructors
        public ManagePrintersWindowController(IntPtr handle) : base(handle)
        {
        }

        [Export("initWithCoder:")]
        public ManagePrintersWindowController(NSCoder coder) : base(coder)
        {
        }

        public ManagePrintersWindowController() : base("ManagePrintersWindow")
        {
        }
        #endregion

        #region Events
        public event EventHandler OnClose;
        #endregion

        #region Methods
        public override void AwakeFromNib()
        {
            base.AwakeFromNib();

            // Event handler for the close request of the window
            Window.WindowShouldClose = new NSObjectPredicate(sender =>
            {
                return true;
            });

            // Event handler for closing window
            Window.WillClose += (sender, e) =>
            {
                OnClose?.Invoke(sender, e);
            };
        }

        /// <summary>
        /// Methode welche bei der Initialisierung der Benutzeroberfläche aufgerufen wird.
        /// </summary>
        public override void WindowDidLoad()
        {
            InitializeComponents();

            base.WindowDidLoad();
        }

        private void InitializeComponents()
        {
            Dictionary<string, List<DocumentInformation>> groups = GetGroupedDocuments();

            // Printer names are read once here and shared by all group views.
            string[] printers = NSPrinter.PrinterNames;
            List<ManagePrintersFlippedView> documentTypeViews = new List<ManagePrintersFlippedView>();

            menu_groups.RemoveAllItems();
            menu_groups.AddItem(DefaultNoSelectionItem);

            foreach (KeyValuePair<string, List<DocumentInformation>> group in groups)
            {
                // Titles are added in the same dictionary pass that fills documentTypeViews, so
                // popup index k maps to view k - 1. Documents with an empty group appear as
                // "Allgemein".
                menu_groups.AddItem(string.IsNullOrEmpty(group.Key) ? "Allgemein" : group.Key);

                ManagePrintersFlippedView groupView = new ManagePrintersFlippedView(group, printers);
                documentTypeViews.Add(groupView);
            }

            menu_groups.Activated += (senderObject, eventArgs) =>
            {
                nint selectedIndex = menu_groups.IndexOfSelectedItem;
                // Index 0 is the "(kein)" item; -1, meaning nothing is selected, also falls to the
                // empty view.
                if (selectedIndex > 0)
                {
                    scrollView.DocumentView = documentTypeViews.ElementAt((int) selectedIndex - 1);
                }
                else
                {
                    scrollView.DocumentView = new NSView();
                }
            };
        }

        /// <summary>
        /// Buckets Documents by Group, keeping each list in the order the documents arrive. A null
        /// Group throws, since Dictionary rejects null keys, and a null Documents list throws too.
        /// </summary>
        private Dictionary<string, List<DocumentInformation>> GetGroupedDocuments()
        {
            Dictionary<string, List<DocumentInformation>> groups = new Dictionary<string, List<DocumentInformation>>();

            foreach (DocumentInformation document in Documents)
            {
                if (!groups.ContainsKey(document.Group))
                    groups.Add(document.Group, new List<DocumentInformation>());

                groups[document.Group].Add(document);
            }

            return groups;
        }
        #endregion

        #region Custom Dialog Actions
        [Action("btn_cancel:")]
        private void btn_cancel(NSObject sender)
        {
            NSApplication.SharedApplication.KeyWindow.Close();
        }

        [Action("btn_ok:")]
        private void btn_ok(NSObject sender)
        {
            OkClicked = true;

            NSApplication.SharedApplication.KeyWindow.Close();
        }
        #endregion

        /// <summary>
        /// Disposes each outlet and sets it to null, so a second call finds nulls and does nothing.
        /// </summary>
        void ReleaseDesignerOutlets()
        {
            if (menu_groups != null)
            {
                menu_groups.Dispose();
                menu_groups = null;
            }

            if (scrollView != null)
            {
                scrollView.Dispose();
                scrollView = null;
            }
        }
    }
}
