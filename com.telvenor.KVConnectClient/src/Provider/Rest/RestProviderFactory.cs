/*
 * Chooses the provider class that matches the server's reported version. A throwaway Impl_2_5
 * provider asks the server for its version string, and the factory then tries Impl_<version> class
 * names from most to least specific. The first class that exists is instantiated and given the
 * same system. Any failure is wrapped in KVConnectProviderException with the cause attached.
 */
using com.telvenor.KVConnectClient.Provider.Rest.Impl_2_5;
using System;
using System.Threading;
using System.Threading.Tasks;
using Telvenor.Core.Logging;

namespace com.telvenor.KVConnectClient.Provider.Rest
{
	public static class RestProviderFactory
	{
		static private Telvenor.Core.Logging.ILogger Logger = Telvenor.Core.Logging.LoggingFactory.GetLogger(typeof(KVCAbstractRestProvider));


		public static async Task<IKVConnectProvider> FindProviderAsync(System.IKVConnectSystem system, CancellationToken cancellationToken)
		{
			try
			{
				KVCRestProvider dummyRestProvider = new KVCRestProvider() { KVCSystem = system };
				var serverVersion =await dummyRestProvider.GetServerVersionAsync(cancellationToken).ConfigureAwait(false);
				Logger.Debug("Ermittelte KV-Connect-Serverversion an " + system?.RestUrl + ": " + serverVersion);

				string[] parts = serverVersion.Split('.');
				if (parts.Length == 0)
				{
					parts = new string[] { serverVersion };
				}

				Type restProviderClazz = null;
				int maxPartIdx = parts.Length-1;
				// For "2.5.3" the names tried are Impl_2_5_3, Impl_2_5 and Impl_2. The loop ends
				// when one resolves or after the one-part name also fails.
				while (restProviderClazz == null)
				{
			
					string pathVersion = parts[0];
					for (int partIdx = 1; partIdx <= maxPartIdx; partIdx++)
					{
						pathVersion += "_" + parts[partIdx];
					}

					string className = "com.telvenor.KVConnectClient.Provider.Rest.Impl_" + pathVersion + ".KVCRestProvider";
					Logger.Debug("Suchen nach Provider-Klasse: " + className);
					try
					{

						// A plain type name is looked up only in the calling assembly and the core
						// library, so provider classes must live in this assembly.
						restProviderClazz = Type.GetType(className);
						if (restProviderClazz != null)
						{
							break;
						}
					}
					catch (Exception e)
					{
						Logger.Warn(className + " " + e.ToString());
					}

					if (--maxPartIdx < 0)
					{
						break;
					}
				}
				
				if (restProviderClazz == null)
				{
					throw new KVConnectProviderException("Es konnte keine REST-Provider-Klasse ermittelt werden!");
				}
				Logger.Debug("Provider-Klasse: " + restProviderClazz.GetType().Name);

				// Yields null when the class exists but does not implement IKVConnectProvider,
				// which is caught just below.
				IKVConnectProvider inst = Activator.CreateInstance(restProviderClazz) as IKVConnectProvider;
				if (inst == null)
				{
					throw new KVConnectProviderException("Kein Provider gefunden!");
				}
				inst.KVCSystem = system;

				Logger.Debug("Instanz des Provider zurueckgeben");
				return inst;

			}
			catch (Exception e)
			{
				Logger.Error("Instanz des Provider konnte nicht erstellt werden:" + e.ToString());
				throw new KVConnectProviderException("Fehler bei Providererstellung",e);
			}
		}
	}
}
