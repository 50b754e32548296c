/*
 * Lets the user look up KIM addresses in an LDAP directory by first and last name, and pick one.
 * The caller sets Server, Port and UseSsl before a search runs. The search button binds a new
 * LdapClient with these values, runs the query and rebuilds the table through SetData.
 * Double-clicking a row stores it in SelectedAccount, sets OkResult and closes the key window, so
 * the caller reads both values after the close. When the window loads, the table shows the
 * still-empty AccountList.
 */
using System;
using Foundation;
using AppKit;
using CoreGraphics;
using fenlaNex.Connect.TI.Services.Ldap;
using log4net;
using System.Collections.Generic;
using System.Linq;
using fenlaNex.Connect.Core.Mac.Forms;

namespace fenlaNex.Connect.EArzt.Mac.Standalone.Process
{
	[Register("SearchKimAddressEArztWindowController")]
	public class SearchKimAddressEArztWindowController : NSWindowController
	{
		public event EventHandler OnLoadDone;
		
		public event EventHandler OnClose;

		/// <summary>
		/// Replaced by a new list on each search; after a failed search it keeps whatever was added
		/// before the exception.
		/// </summary>
		private List<AccountInfo> AccountList = new List<AccountInfo>();

		private static readonly ILog Log = LogManager.GetLogger(typeof(SearchKimAddressEArztWindowController));
		
		/// <summary>
		/// Becomes true only after a row is double-clicked; it stays false when the window is
		/// simply closed.
		/// </summary>
		public bool OkResult { get; private set; }
		
		public SearchKimAddressEArztWindowController(IntPtr handle) : base(handle)
		{
		}
		
		[Export("initWithCoder:")]
		public SearchKimAddressEArztWindowController(NSCoder coder) : base(coder)
		{
		}
		
		public SearchKimAddressEArztWindowController() : base("SearchKimAddressEArztWindow")
		{
		}
		
		public override void AwakeFromNib()
		{
			base.AwakeFromNib();

			// Closing is never vetoed; WillClose passes the close on to OnClose.
			Window.WindowShouldClose = sender => true;
			
			Window.WillClose += (sender, e) =>
			{
				OnClose?.Invoke(sender, e);
			};
		}
		
		public override void WindowDidLoad()
		{
			OnLoadDone?.Invoke(this, EventArgs.Empty);
			
			base.WindowDidLoad();

			SetHeaderValues();

			// Before any search, AccountList is empty, so the table starts with no rows.
			SetData(AccountList);

			AddEvents();
		}
		
		public AccountInfo SelectedAccount { get; private set; }
		
		public string Server { get; set; }
		
		public int Port { get; set; }
		
		public bool UseSsl { get; set; }

		[Outlet]
		private NSTableView accountInfoTableView { get; set; }

		[Outlet]
		private NSButton btn_search { get; set; }

		[Outlet]
		private NSTextField txt_firstName { get; set; }

		[Outlet]
		private NSTextField txt_lastName { get; set; }

		/// <summary>
		/// Connected by name in the nib; runs the search on the calling thread.
		/// </summary>
		[Action("btn_searchClicked:")]
		private void btn_searchClicked(NSObject sender)
		{
			SearchKimUser();
		}
		
		private void AddEvents()
		{
			accountInfoTableView.DoubleClick += (_, __) => OnMessageDoubleClick();
		}
		
		private void SetHeaderValues()
		{
			foreach (var column in accountInfoTableView.TableColumns())
			{
				var messageId = column.Identifier.Replace("_", "");
				if (messageId.Equals("Firstname", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Vorname";
				}

				if (messageId.Equals("Lastname", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "Nachname";
				}

				if (messageId.Equals("KimAddress", StringComparison.Ordinal))
				{
					column.HeaderCell.StringValue = "KIM-Adresse";
				}
			}
		}

		private void OnMessageDoubleClick()
		{
			var source = (SearchKimAddressDataSource) accountInfoTableView.DataSource;
			var selectedRow = (int)accountInfoTableView.SelectedRow;
			// SelectedRow is -1 when nothing is selected; the count check also stops an index out
			// of range for the current list.
			if (selectedRow < 0 || !(source.AddressInfos.Count > selectedRow))
			{
				return;
			}
			
			// SelectedAccount and OkResult are set before closing, so WillClose and OnClose
			// subscribers can already read them.
			SelectedAccount = source.AddressInfos.ElementAt((int)accountInfoTableView.SelectedRow);
			OkResult = true;
			
			// Closes the application's current key window, normally this one because the
			// double-click came from it.
			NSApplication.SharedApplication.KeyWindow.Close();
		}

		private void SearchKimUser()
		{
			// The button stays disabled while the blocking search runs. Because exceptions are
			// caught below, it is always enabled again after SetData.
			btn_search.Enabled = false;
			AccountList = new List<AccountInfo>();
			
			try
			{
				// The client is disposed at the end of the try block, also when Bind or the query
				// throws.
				using var ldapClient = new LdapClient(Server, Port, UseSsl);
				ldapClient.Bind();
			
				// An empty field becomes the wildcard "*". For example, entering only a last name
				// searches for any first name with that last name.
				var firstname = string.IsNullOrEmpty(txt_firstName.StringValue) ? "*" : txt_firstName.StringValue;
				var lastname = string.IsNullOrEmpty(txt_lastName.StringValue) ? "*" : txt_lastName.StringValue;
				var accountInfoList = ldapClient?.FindAccountListByName(firstname, lastname);

				if (accountInfoList != null)
				{
					foreach (var single in accountInfoList)
					{
						AccountList.Add(single);
					}
				}
			}
			catch (Exception ex)
			{
				// The error is logged and shown to the user; execution then continues to SetData,
				// so the table shows whatever AccountList holds.
				Log.Error("Fehler bei der Abfrage des Adressbuchs.", ex);
				MessageDialogHandler.ShowErrorDialog("Fehler bei der Abfrage des Adressbuchs." + Environment.NewLine + Environment.NewLine + ex.Message);
			}

			SetData(AccountList);
			btn_search.Enabled = true;
		}

		/// <summary>
		/// Installs a new data source and delegate around the given list and reloads, replacing
		/// whatever the table showed before.
		/// </summary>
		private void SetData(List<AccountInfo> accountList)
		{
			var source = new SearchKimAddressDataSource
			{
				AddressInfos = accountList
			};

			accountInfoTableView.DataSource = source;
			accountInfoTableView.Delegate = new SearchKimAddressDelegate(source, this);
			accountInfoTableView.ReloadData();
		}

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
