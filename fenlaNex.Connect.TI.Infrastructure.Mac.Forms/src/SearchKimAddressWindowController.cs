/*
 * Lets the user search an LDAP address book by first and last name and pick one KIM account from
 * the results. The caller sets Server, Port and UseSsl before a search runs. The search button
 * binds, queries and rebinds the table to a new data source and delegate. Double-clicking a result
 * stores it in SelectedAccount, sets OkResult and closes the key window, which raises OnClose. The
 * table starts empty because WindowDidLoad binds the initially empty AccountList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AppKit;
using CoreGraphics;
using Foundation;
using fenlaNex.Connect.Core.Mac.Forms;
using fenlaNex.Connect.TI.Services.Ldap;
using log4net;

namespace fenlaNex.Connect.TI.Infrastructure.Mac.Forms
{
	[Register("SearchKimAddressWindowController")]
	public class SearchKimAddressWindowController : NSWindowController
	{
		private static readonly ILog Log = LogManager.GetLogger(typeof(SearchKimAddressWindowController));

		public bool OkResult { get; private set; }

		public event EventHandler OnLoadDone;
		public event EventHandler OnClose;

		private List<AccountInfo> AccountList = new List<AccountInfo>();

		public SearchKimAddressWindowController(IntPtr handle) : base(handle)
		{
		}

		[Export("initWithCoder:")]
		public SearchKimAddressWindowController(NSCoder coder) : base(coder)
		{
		}

		public SearchKimAddressWindowController() : base("SearchKimAddressWindow")
		{
		}

		public override void AwakeFromNib()
		{
			base.AwakeFromNib();
			this.Window.WindowShouldClose = _ => true;
			Window.WillClose += (object sender, EventArgs e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}

		public override void WindowDidLoad()
		{
			// OnLoadDone fires before the base call and before the table has headers, data or
			// events.
			OnLoadDone?.Invoke(this, EventArgs.Empty);
			base.WindowDidLoad();
			SetHeaderValues();
			SetData(AccountList);
			AddEvents();
		}

		public AccountInfo SelectedAccount { get; private set; }
		public string Server { get; set; }
		public int Port { get; set; }
		public bool UseSsl { get; set; }

		private void AddEvents()
		{
			accountInfoTableView.DoubleClick += (_, __) => OnMessageDoubleClick();
		}

		private void SetHeaderValues()
		{
			foreach (var item in accountInfoTableView.TableColumns())
			{
				// Underscores are stripped before comparing, matching how the delegate resolves
				// column identifiers.
				var header = item.Identifier.Replace("_", "");
				if (header.Equals("Firstname", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Vorname";
				}
				if (header.Equals("Lastname", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "Nachname";
				}
				if (header.Equals("KimAddress", StringComparison.Ordinal))
				{
					item.HeaderCell.StringValue = "KIM-Adresse";
				}
			}
		}
		private void OnMessageDoubleClick()
		{
			var datasource = (SearchKimAddressDataSource)accountInfoTableView.DataSource;
			var intIndex = (int)accountInfoTableView.SelectedRow;
			// Returns on no selection (SelectedRow is -1) and on a row index past the end of the
			// current list.
			if (intIndex < 0 || !(datasource.AddressInfos.Count > intIndex))
			{
				return;
			}
			var selected = datasource.AddressInfos.ElementAt((int)accountInfoTableView.SelectedRow);
			// SelectedAccount and OkResult are set before the close, so OnClose handlers can
			// already read them.
			SelectedAccount = selected;
			OkResult = true;
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		[Action("btn_searchClicked:")]
		void btn_searchClicked(NSObject sender)
		{
			SearchKimUser();
		}

		void SearchKimUser()
		{
			// The button stays disabled while the query runs and is re-enabled after the table
			// refresh, also after a failed query, because the catch does not rethrow.
			btn_search.Enabled = false;
			// A fresh list for each search, so a query that fails before adding any results shows
			// an empty table instead of the previous results.
			AccountList = new List<AccountInfo>();
			try
			{
				using (var ldap = new LdapClient(Server, Port, UseSsl))
				{
					ldap.Bind();
					// An empty field becomes "*", so searching with both boxes blank passes "*"
					// for both names to FindAccountListByName.
					var firstName = String.IsNullOrEmpty(txt_firstName.StringValue) ? "*" : txt_firstName.StringValue;
					var lastName = String.IsNullOrEmpty(txt_lastName.StringValue) ? "*" : txt_lastName.StringValue;
					var singleResult = ldap.FindAccountListByName(firstName, lastName);

					// A null result is treated as no matches.
					if (singleResult != null)
					{
						foreach (var result in singleResult)
						{
							AccountList.Add(result);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Errors from binding or querying are logged and shown in a dialog, with the
				// exception message after a blank line.
				Log.Error($"Fehler bei der Abfrage des Adressbuchs.", ex);
				MessageDialogHandler.ShowErrorDialog("Fehler bei der Abfrage des Adressbuchs." + Environment.NewLine + Environment.NewLine + ex.Message);
			}

			SetData(AccountList);

			btn_search.Enabled = true;
		}

		void SetData(List<AccountInfo> accountList)
		{
			// Each call builds a new data source and delegate around the given list; the delegate
			// must share this data source because it indexes its list by row.
			var dataSource = new SearchKimAddressDataSource { AddressInfos = accountList };
			accountInfoTableView.DataSource = dataSource;
			accountInfoTableView.Delegate = new SearchKimAddressDelegate(dataSource, this);
			accountInfoTableView.ReloadData();
		}

		[Outlet]
		private NSTableView accountInfoTableView { get; set; }

		[Outlet]
		private NSButton btn_search { get; set; }

		[Outlet]
		private NSTextField txt_firstName { get; set; }

		[Outlet]
		private NSTextField txt_lastName { get; set; }

		private void ReleaseDesignerOutlets()
		{
			if (txt_firstName != null)
			{
				txt_firstName.Dispose();
				txt_firstName = null;
			}
			if (txt_lastName != null)
			{
				txt_lastName.Dispose();
				txt_lastName = null;
			}
			if (btn_search != null)
			{
				btn_search.Dispose();
				btn_search = null;
			}
			if (accountInfoTableView != null)
			{
				accountInfoTableView.Dispose();
				accountInfoTableView = null;
			}
		}
	}
}
