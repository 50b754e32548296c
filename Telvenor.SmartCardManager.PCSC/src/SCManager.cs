/*
 * Keeps a list of PC/SC reader names and one reader object per name. The constructor maps the
 * scope setting, opens a context, syncs the readers and then releases the context. UpdateReaders
 * drops reader objects whose names are gone, then adds one for each new name. GetReader returns a
 * cached reader or tries to create one. Dispose releases and disposes the context.
 */
using PCSC;
using System;
using System.Collections.Generic;
using Telvenor.SmartCardManager;

namespace Telvenor.SmartCardManager.PCSC
{
    public class SCManager : ISmartCardManagement, IDisposable
    {
        private ISCardContext Context;

        public List<string> ReaderNames { get; private set; } = new List<string>();

        public List<ISmartCardManager> Readers { get; } = new List<ISmartCardManager>();

        public SCManager(SCScope scScope)
        {
            SCardScope sCardScope;
            IContextFactory contextFactory = ContextFactory.Instance;
            // SCARD_SCOPE_SYSTEM and any unlisted value both map to System scope.
            switch (scScope)
            {
                case SCScope.SCARD_SCOPE_USER:
                    sCardScope = SCardScope.User;
                    break;

                case SCScope.SCARD_SCOPE_TERMINAL:
                    sCardScope = SCardScope.Terminal;
                    break;

                case SCScope.SCARD_SCOPE_SYSTEM:
                default:
                    sCardScope = SCardScope.System;
                    break;
            }
            // The context must be established before UpdateReaders, which reads reader names from
            // it and builds each SCardReader on it.
            this.Context = contextFactory.Establish(sCardScope);
            this.UpdateReaders();
            // The field still references the released context, so Dispose calls Release again
            // inside a try.
            this.Context.Release();
        }

        private void UpdateReaders()
        {
            this.ReaderNames.Clear();
            this.ReaderNames.AddRange(this.Context.GetReaders());
            // Stale readers are collected first and removed afterwards, because a List cannot be
            // changed while foreach enumerates it.
            List<ISmartCardManager> smartCardManagers = new List<ISmartCardManager>();
            foreach (ISmartCardManager reader in this.Readers)
            {
                // Names match by exact string Equals, so the match is case-sensitive.
                if (this.ReaderNames.Exists((string cus) => cus.Equals(reader.ReaderName)))
                {
                    continue;
                }
                smartCardManagers.Add(reader);
            }
            foreach (ISmartCardManager smartCardManager in smartCardManagers)
            {
                this.Readers.Remove(smartCardManager);
            }
            // A copy is enumerated because the catch removes failed names from ReaderNames during
            // the loop.
            foreach (string readerName in new List<string>(this.ReaderNames))
            {
                if (this.Readers.Exists((ISmartCardManager cus) => cus.ReaderName.Equals(readerName)))
                {
                    continue;
                }
                try
                {
                    this.Readers.Add(new SCReader(new SCardReader(this.Context), readerName));
                }
                catch (Exception)
                {
                    this.ReaderNames.Remove(readerName);
                }
            }
        }

        /// <summary>
        /// Searches the cached readers for an exact name match. If none is found, it builds a
        /// reader, caches it and returns it. It returns null if construction throws.
        /// </summary>
        public ISmartCardManager GetReader(string name)
        {
            foreach (ISmartCardManager current in this.Readers)
            {
                if (current.ReaderName.Equals(name))
                {
                    return current;
                }
            }
            try
            {
                ISmartCardManager reader = new SCReader(new SCardReader(this.Context), name);
                this.Readers.Add(reader);
                return reader;
            }
            catch
            {
            }
            return null;
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release errors are swallowed so Dispose still runs. Setting the field to null makes a
        /// second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                System.Diagnostics.Debug.WriteLine("Dispose SCManager");
                if (this.Context != null)
                {
                    try
                    {
                        this.Context.Release();
                    }
                    catch
                    {
                    }
                    this.Context.Dispose();
                    this.Context = null;
                }
            }
        }
    }
}
