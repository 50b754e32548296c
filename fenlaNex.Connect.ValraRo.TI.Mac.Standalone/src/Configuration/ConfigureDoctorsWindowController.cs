/*
 * Runs the doctor-selection dialog. The caller supplies the doctors and the ids to preselect, the
 * table edits a shared selection list in place, and the caller reads the chosen ids back after the
 * window closes. DoctorInfo must be assigned before UnsignedDocumentDoctorIds, and both must be
 * set no later than OnLoadDone so RefreshList binds the filled list. OK sets OkClicked before
 * closing, and OnClose fires from the window's WillClose, so handlers can tell a confirm from a
 * cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation;
using AppKit;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration {
  [Register("ConfigureDoctorsWindowController")]
  public partial class ConfigureDoctorsWindowController : NSWindowController {
    #region Private

    /// <summary>
    /// The same instance is handed to the table's data source, so checkbox toggles land here
    /// directly.
    /// </summary>
    private List<DoctorInfoSelection> selectionList = new List<DoctorInfoSelection>();

    #endregion

    #region Constructors

    // Called when created from unmanaged code
    public ConfigureDoctorsWindowController(IntPtr handle) : base(handle)
    {
    }

    // Called when created directly from a XIB file
    [Export("initWithCoder:")]
    public ConfigureDoctorsWindowController(NSCoder coder) : base(coder)
    {
    }

    // Call to load from the XIB/NIB file
    public ConfigureDoctorsWindowController() : base("ConfigureDoctorsWindow")
    {
    }

    // Shared initialization code
    public override void AwakeFromNib()
    {
      base.AwakeFromNib();
      Window.WindowShouldClose = (objSelf) => true;
      Window.WillClose += (sender, e) => OnClose?.Invoke(sender, e);
    }

    #endregion

    #region Events

    public event EventHandler OnLoadDone;
    public event EventHandler OnClose;

    #endregion

    #region Properties

    public bool OkClicked { get; private set; }

    public List<DoctorInfo> DoctorInfo { get; set; }
    public List<int> UnsignedDocumentDoctorIds {
      // Returns the ids of the selected entries, in DoctorInfo order.
      get => selectionList.Where(info => info.IsSelected).Select(i => i.DoctorInfo.Id).ToList();
      // Rebuilds the list from DoctorInfo, marking entries whose Id is in the value. For example,
      // DoctorInfo ids 1, 2, 3 with value [2, 5] select only 2, and the getter then returns [2]. A
      // null DoctorInfo throws in the foreach.
      set {
        selectionList.Clear();
        foreach (var doc in DoctorInfo) {
          var info = new DoctorInfoSelection(doc);
          if (value.Contains(doc.Id)) info.IsSelected = true;
          selectionList.Add(info);
        }
      }
    }

    #endregion

    #region Methods

    public override void WindowDidLoad()
    {
      // Raised before the table is bound, so handlers can still set DoctorInfo and the preselected
      // ids.
      OnLoadDone?.Invoke(this, EventArgs.Empty);
      base.WindowDidLoad();

      AddEvents();

      RefreshList();
    }

    private void RefreshList()
    {
      var source = new ConfigureDoctorsDataSource();
      source.DoctorInfos = selectionList;
      tableView.DataSource = source;
      tableView.Delegate = new ConfigureDoctorsDelegate(source, this);
      tableView.ReloadData();
    }

    private void btn_okClicked()
    {
      // Set before Close so that OnClose handlers see it.
      OkClicked = true;
      NSApplication.SharedApplication.KeyWindow.Close();
    }

    private void btn_cancelClicked()
    {
      NSApplication.SharedApplication.KeyWindow.Close();
    }

    private void AddEvents()
    {
      btn_ok.Activated += (_, __) => btn_okClicked();
      btn_cancel.Activated += (_, __) => btn_cancelClicked();
    }

    #endregion
  }
}
