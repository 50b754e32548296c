using System.ComponentModel;
using System.IO;

namespace fenlaNex.Connect.Barcode.Import
{
    /// <summary>
    /// Dient zur Überwachung von Änderungen in einem Dateisystem.
    /// </summary>
    public class InternalFileSystemWatcher : FileSystemWatcher,IInternalFileSystemWatcher
    {
        /// <summary>
        ///  Initialisiert eine neue Instanz der <see cref="InternalFileSystemWatcher"/>-Klasse.
        /// </summary>
        public InternalFileSystemWatcher()
        {
        }

        /// <summary>
        ///  Initialisiert eine neue Instanz der <see cref="InternalFileSystemWatcher"/>-Klasse mit dem angegebenen Pfad.
        /// </summary>
        /// <param name="path"> Der Pfad, der überwacht werden soll. </param>
        public InternalFileSystemWatcher(string path):base(path)
        {
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="InternalFileSystemWatcher"/>-Klasse mit dem angegebenen Pfad und Filter.
        /// </summary>
        /// <param name="path"> Der Pfad, der überwacht werden soll. </param>
        /// <param name="filter">Der Filter, der überwacht werden soll.</param>
        public InternalFileSystemWatcher(string path, string filter):base(path, filter)
        {
        }

        /// <summary>
        /// Each interface member is implemented explicitly and forwards to the inherited
        /// FileSystemWatcher member, so code holding the interface drives the real watcher while
        /// tests can substitute a fake.
        /// </summary>
        string IInternalFileSystemWatcher.Path
        {
            get { return Path; }
            set { Path = value; }
        }
        
        string IInternalFileSystemWatcher.Filter
        {
            get { return Filter; }
            set { Filter = value; }
        }

        bool IInternalFileSystemWatcher.IncludeSubdirectories
        {
            get { return IncludeSubdirectories; }
            set { IncludeSubdirectories = value; }
        }

        /// <summary>
        /// Setting this to true starts watching, and the base class throws if Path does not name an
        /// existing directory by then.
        /// </summary>
        bool IInternalFileSystemWatcher.EnableRaisingEvents
        {
            get { return EnableRaisingEvents; }
            set { EnableRaisingEvents = value; }
        }

        /// <summary>
        /// When this is null, the base class raises events on thread-pool threads, so UI handlers
        /// need it set.
        /// </summary>
        ISynchronizeInvoke IInternalFileSystemWatcher.SynchronizingObject
        {
            get { return SynchronizingObject; }
            set { SynchronizingObject = value; }
        }

        /// <summary>
        /// Only Deleted and Created are exposed; renames and content changes cannot be observed
        /// through the interface.
        /// </summary>
        event FileSystemEventHandler IInternalFileSystemWatcher.Deleted
        {
            add { Deleted += value; }
            remove { Deleted -= value; }
        }

        event FileSystemEventHandler IInternalFileSystemWatcher.Created
        {
            add { Created += value; }
            remove { Created -= value; }
        }
    }
}
