/*
 * Watches a folder for new PDF files and reports each one twice: once when it appears, and again
 * after it is no longer locked. Start creates the folder if it is missing and replaces any earlier
 * watcher; Stop switches events off and disposes it. Both events receive the full path of the
 * file.
 */
using System.IO;
using System.Threading;
using System.Security.Permissions;

namespace LantaLix.PrintConnector.Model
{
    [PermissionSet( SecurityAction.Demand, Name = "FullTrust" )]
    public class FolderMonitor
    {
        public bool IsStarted{ get; private set; }

        private FileSystemWatcher _watcher;

        public event FolderMonitorEvent FilePrintingStarted;

        public event FolderMonitorEvent FilePrintingFinished;

        public void Start( string path )
        {
            // A null or empty path returns at once, leaving the watcher and IsStarted unchanged.
            if( string.IsNullOrEmpty( path ) )
                return;

            if( !Directory.Exists( path ) )
                Directory.CreateDirectory( path );

            // A watcher from an earlier Start is released first, so only the new folder is watched.
            if( _watcher != null )
                _watcher.Dispose();

            // Only names matching *.pdf raise events, and only Created is handled, so renames,
            // edits and deletions go unreported.
            _watcher = new FileSystemWatcher( path, "*.pdf" )
            {
                NotifyFilter = NotifyFilters.DirectoryName | NotifyFilters.FileName | NotifyFilters.Attributes
            };

            _watcher.Created += WatcherChanged;

            _watcher.EnableRaisingEvents = true;

            IsStarted = true;
        }

        public void Stop()
        {
            if( _watcher != null )
            {
                _watcher.EnableRaisingEvents = false;
                _watcher.Dispose();
            }

            IsStarted = false;
        }

        /// <summary>
        /// Runs on the watcher's event thread and blocks it while polling. FilePrintingFinished
        /// fires only once IsFileLocked stops reporting the path.
        /// </summary>
        void WatcherChanged( object sender, FileSystemEventArgs e )
        {
            var filepath = e.FullPath;

            switch( e.ChangeType )
            {
                case WatcherChangeTypes.Created:
                    if( FilePrintingStarted != null )
                        FilePrintingStarted( filepath );
                    // A 50 ms pause comes before the first lock check; after that the check
                    // repeats every 250 ms.
                    Thread.Sleep( 50 );
                    while( e.FullPath.IsFileLocked() )
                        Thread.Sleep( 250 );
                    if( FilePrintingFinished != null )
                        FilePrintingFinished( filepath );
                    break;
            }
        }
    }
}
