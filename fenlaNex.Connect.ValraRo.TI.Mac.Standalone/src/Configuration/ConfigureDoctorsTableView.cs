/*
 * Backs a two-column checkbox table for picking doctors. The data source reports the row count
 * from a shared list of DoctorInfoSelection entries. The delegate builds or reuses a cell for each
 * column and fills it from the list entry at that row. Checkbox clicks write straight back into
 * the entry's IsSelected, so whoever owns the list sees the choices without a separate save step.
 */
using System;
using System.Collections.Generic;
using AppKit;
using CoreGraphics;
using Foundation;
using fenlaNex.Connect.ValraRo.TI.BL.Standalone;

namespace fenlaNex.Connect.ValraRo.TI.Mac.Standalone.Configuration {
  public class ConfigureDoctorsDataSource : NSTableViewDataSource {
    public List<DoctorInfoSelection> DoctorInfos = new List<DoctorInfoSelection>();

    //This gets triggered when the Reload Data method is called on the view.
    [Export("numberOfRowsInTableView:")]
    public override nint GetRowCount(NSTableView tableView) {
      // The row count equals the list length, so an empty list gives an empty table.
      return DoctorInfos.Count;
    }
  }

  public class ConfigureDoctorsDelegate : NSTableViewDelegate {
    private readonly ConfigureDoctorsDataSource dataSource;
    private readonly ConfigureDoctorsWindowController windowController;

    public const string HeaderIdentifier_Checkbox = "_CheckboxColumn";
    public const string HeaderIdentifier_Name = "_NameColumn";

    public ConfigureDoctorsDelegate(ConfigureDoctorsDataSource dataSource, ConfigureDoctorsWindowController windowController) {
      this.dataSource = dataSource ?? throw new ArgumentNullException("dataSource");
      this.windowController = windowController ?? throw new ArgumentNullException("windowController");
    }
    
    //This gets triggered for each cell in the table.
    //You can create/modify cells here.
    [Export("tableView:viewForTableColumn:row:")]
    public override NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row) {
      // Column identifiers carry a leading underscore, so "_CheckboxColumn" becomes
      // "CheckboxColumn". The stripped name is both the reuse key and the value matched below.
      var id = tableColumn.Identifier.Replace("_", "");
      // Reuses a cell view already made for this identifier if the table has one. A new cell and
      // its control are built only when none exists.
      NSTableCellView view = (NSTableCellView)tableView.MakeView(id, this);
      if (view == null) {
        view = new NSTableCellView() { Identifier = id };
        if (id.Equals("CheckboxColumn", StringComparison.InvariantCultureIgnoreCase)) {
          var checkbox = new NSButton(new CGRect(20, 0, 50, 16));
          checkbox.Title = string.Empty;
          checkbox.Cell.SetButtonType(NSButtonType.Switch);
          checkbox.Activated += (_, __) => {
            // The tag holds the row index assigned on each configure pass. A reused checkbox
            // therefore updates the entry of the row it currently shows, not the row it was
            // created for.
            Int32 tag = (int)checkbox.Tag;
            var selection = dataSource.DoctorInfos[tag];
            // Only On and Off are handled; any other state leaves the selection unchanged.
            if (checkbox.State == NSCellStateValue.On) {
              selection.IsSelected = true;
            } else if (checkbox.State == NSCellStateValue.Off) {
              selection.IsSelected = false;
            }
          };
          view.AddSubview(checkbox);
        } else if (id.Equals("NameColumn", StringComparison.InvariantCultureIgnoreCase)) {
          view.TextField = new NSTextField(new CGRect(20, 0, 390, 16))
          {
            Bordered = false,
            BackgroundColor = NSColor.Clear,
            Editable = false
          };

          view.AddSubview(view.TextField);
        }

      }

      // This runs for both new and reused cells, so a reused cell shows this row's values instead
      // of those of the row it last held.
      var item = dataSource.DoctorInfos[(Int32)row];
      if (id.Equals("CheckboxColumn", StringComparison.InvariantCultureIgnoreCase)) {
        foreach (var subview in view.Subviews) {
          if (!(subview is NSButton checkbox)) continue;

          // Row 3, for example, gets tag 3, which the Activated handler uses to index DoctorInfos.
          checkbox.Tag = row;
          checkbox.State = item.IsSelected ? NSCellStateValue.On : NSCellStateValue.Off;
        }
      } else if (id.Equals("NameColumn", StringComparison.InvariantCultureIgnoreCase)) {
        view.TextField.StringValue = item.DoctorInfo.ToString();
      }
      return view;
    }
  }

  /// <summary>
  /// A simple Class to select a DoctorInfo
  /// </summary>
  public class DoctorInfoSelection {
    public DoctorInfo DoctorInfo { get; private set; }
    /// <summary>
    /// Starts false and is set only by the checkbox handler or the controller's
    /// UnsignedDocumentDoctorIds setter.
    /// </summary>
    public bool IsSelected { get; set; }

    public DoctorInfoSelection(DoctorInfo doctorInfo) {
      this.DoctorInfo = doctorInfo;
    }

    public override string ToString() {
      return DoctorInfo.ToString();
    }
  }
}
