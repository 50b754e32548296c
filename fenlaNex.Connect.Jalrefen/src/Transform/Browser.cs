/*
 * Opens a URL either through the operating system's default handler or through a browser
 * executable found in the registry. A background task then tries for about 15 seconds to bring the
 * launched process's main window to the front. It does this by briefly joining this thread's input
 * with the thread that owns the current foreground window. The static factories read the HKLM
 * StartMenuInternet entries to build Browser instances, and the IEXPLORE.EXE entry gets the
 * InternetExplorerBrowser subclass.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.Generic;
using Microsoft.Win32;
using System.Linq;

namespace fenlaNex.Connect.Jalrefen.Transform
{
	public class Browser
	{
		public string Name { get; private set; }
		public string Key { get; private set; }
		public string ExePath { get; private set; }
		public bool IsControllable { get; private set; }

		public Browser(string key, string name, string exePath, bool isControllable = false)
		{
			Key = key;
			Name = name;
			ExePath = exePath;
			IsControllable = isControllable;
		}

		/// <summary>
		/// This base version ignores openInSameTab; subclasses can override it. An empty ExePath
		/// means the OS decides which program opens the URL. In that case Process.Start can return
		/// null when no new process is started, so the polling task checks for null.
		/// </summary>
		public virtual void HandleUrl(string url, bool openInSameTab = false)
		{
			Process process;
			if (ExePath.Length == 0)
			{
				// Mono on Linux never reaches its xdg-open fallback for Process.Start(url), so the
				// URL is handed to xdg-open there directly.
				process = Environment.OSVersion.Platform == PlatformID.Unix ? Process.Start("xdg-open", "\"" + url + "\"") : Process.Start(url);
			}
			else
			{
				process = Process.Start(ExePath, url);
			}

			// This is a fire-and-forget task that checks 60 times at 250 ms, about 15 s in all. It
			// stops early only once the window is already in the foreground. If the process has
			// exited or has no window yet, that check is skipped and the loop keeps going.
			Task.Factory.StartNew(() =>
			{
				for (var i = 0; i < 60; i++)
				{
					Thread.Sleep(250);
					if (process != null
						&& !process.HasExited
						&& process.MainWindowHandle != IntPtr.Zero)
					{
						if (NativeMethods.GetForegroundWindow() != process.MainWindowHandle)
						{
							ForceWindowToForeground(process.MainWindowHandle);
						}
						else
						{
							break;
						}
					}
				}
			});
		}

		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Raises the window and also restores it if it is minimized (IsIconic).
		/// </summary>
		protected static void ForceWindowToForeground(IntPtr hwnd)
		{
			AttachedThreadInputAction(() =>
			{
				NativeMethods.BringWindowToTop(hwnd);
				if (NativeMethods.IsIconic(hwnd))
				{
					NativeMethods.ShowWindow(hwnd, NativeMethods.CmdShow.SW_RESTORE);
				}
			});
		}

		/// <summary>
		/// Runs the action while this thread's input is attached to the foreground window's thread.
		/// If they are the same thread, no attach is done. A failed attach throws
		/// ThreadStateException, which faults the polling task. The detach runs only when result is
		/// true.
		/// </summary>
		protected static void AttachedThreadInputAction(Action action)
		{
			uint foregroundThreadId = NativeMethods.GetWindowThreadProcessId(NativeMethods.GetForegroundWindow(), IntPtr.Zero);
			uint currentThreadId = NativeMethods.GetCurrentThreadId();
			bool result = false;
			try
			{
				result = (foregroundThreadId == currentThreadId)
					|| NativeMethods.AttachThreadInput(foregroundThreadId, currentThreadId, true);
				if (result)
				{
					action();
				}
				else
				{
					throw new ThreadStateException("AttachThreadInput failed.");
				}
			}
			finally
			{
				if (result)
				{
					NativeMethods.AttachThreadInput(foregroundThreadId, currentThreadId, false);
				}
			}
		}

		/// <summary>
		/// Returns null if the key is empty, the registry entry is missing, or the command or name
		/// default value is missing.
		/// </summary>
		public static Browser GetBrowser(string key)
		{
			Browser result = null;
			if (key == null)
				throw new ArgumentNullException("key");

			if (key.Length > 0)
			{
				using (RegistryKey rk = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\StartMenuInternet\\" + key))
				{
					if (rk != null)
					{
						using (RegistryKey commandKey = rk.OpenSubKey("shell\\open\\command"))
						{
							if (commandKey != null)
							{
								string exePath = (string)commandKey.GetValue("");
								if (exePath != null)
								{
									// Strips the placeholder and the quotes from the command. For
									// example, "\"C:\\b\\b.exe\" %1" becomes "C:\\b\\b.exe " with
									// a trailing space.
									exePath = exePath.Replace("%1", "").Replace("\"", "");

									string name = (string)rk.GetValue("");
									if (name != null)
									{
										// This is an exact, case-sensitive match.
										if (key == "IEXPLORE.EXE")
										{
											result = new InternetExplorerBrowser(key, name, exePath);
										}
										else
										{
											result = new Browser(key, name, exePath);
										}
									}
								}
							}
						}
					}
				}
			}
			return result;
		}

		public static Browser[] GetInstalledBrowsers()
		{
			List<Browser> browserList = new List<Browser>();
			using (RegistryKey clientsKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Clients\\StartMenuInternet"))
			{
				if (clientsKey != null)
				{
					string[] clientNames = clientsKey.GetSubKeyNames();
					for (int i = 0; i < clientNames.Length; i++)
					{
						using (RegistryKey rk = clientsKey.OpenSubKey(clientNames[i]))
						{
							if (rk != null)
							{
								// rk.Name is the full registry path, so the text after the last
								// backslash is the subkey name. Entries that GetBrowser rejects
								// are skipped.
								Browser browser = GetBrowser(rk.Name.Substring(rk.Name.LastIndexOf('\\') + 1));
								if (browser != null)
								{
									browserList.Add(browser);
								}
							}
						}
					}
				}
			}
			return browserList.ToArray();
		}
	}
}
