/*
 * Watches one file for last-write changes through a supplied FileSystemWatcher and re-raises each
 * change as a plain Changed event. The constructor runs a host check, then routes watcher events
 * through OnWatcherChanged to OnChanged. StartWatching aims the watcher at one file, while
 * StopWatching and Dispose stop the forwarding. A static constructor validates a license for this
 * class before any instance exists.
 */
using System;
using System.IO;
using System.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FileWatching
{

	[LicenseProvider(typeof(Licensing6.CipherLicenseProvider))]
	internal partial class LicensedFileWatcher : IDisposable
	{
		private readonly FileSystemWatcher watcher;
		private string currentPath;
		private EventHandler changed;
		[MethodImpl( MethodImplOptions.NoInlining )]
		public LicensedFileWatcher( FileSystemWatcher fileSystemWatcher )
		{
			// If the host check throws, the watcher has no handler attached yet.
			ValidateHost();
			watcher = fileSystemWatcher;
			fileSystemWatcher.IncludeSubdirectories = false;
			fileSystemWatcher.Changed += new FileSystemEventHandler(OnWatcherChanged);
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public string GetCurrentPath()
		{
			return currentPath;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void Dispose()
		{
			watcher.Changed -= new FileSystemEventHandler(OnWatcherChanged);
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnWatcherChanged( object sender, FileSystemEventArgs args )
		{
			OnChanged( args );
		}
		public event EventHandler Changed
		{
			[MethodImpl( MethodImplOptions.NoInlining )]
			add
			{
				// Lock-free add: combine onto a snapshot and publish with CompareExchange; if
				// another thread changed the field meanwhile, the loop retries with the newer
				// value.
				EventHandler current = changed;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler updated = (EventHandler)Delegate.Combine( previous, value );
					current = Interlocked.CompareExchange<EventHandler>( ref changed, updated, previous );
				}
				while ( current != previous );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			remove
			{
				// Same retry loop as add, using Delegate.Remove.
				EventHandler current = changed;
				EventHandler previous;
				do
				{
					previous = current;
					EventHandler updated = (EventHandler)Delegate.Remove( previous, value );
					current = Interlocked.CompareExchange<EventHandler>( ref changed, updated, previous );
				}
				while ( current != previous );
			}
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnChanged( EventArgs e )
		{
			// Copying the field first stops a concurrent remove from nulling it between the check
			// and the call.
			EventHandler handler = changed;
			if ( handler == null ) return;
			handler.Invoke( this, e );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void StartWatching( string path )
		{
			// Events are disabled first, so a path that is not an existing file leaves the watcher
			// stopped and currentPath unchanged.
			StopWatching();
			if ( !HelperUtilities.AppHelpers.IsExistingFile( path ) ) return;
			// For example, /data/log.txt gives filter log.txt and directory /data.
			watcher.Filter = Path.GetFileName( path );
			watcher.Path = Path.GetDirectoryName( path );
			watcher.NotifyFilter = NotifyFilters.LastWrite;
			currentPath = path;
			// Enabling comes last so no events arrive for a half-configured watcher.
			watcher.EnableRaisingEvents = true;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void StopWatching()
		{
			watcher.EnableRaisingEvents = false;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		static LicensedFileWatcher()
		{
			// ResolveTypeHandle returns this class's own handle, so validation targets
			// LicensedFileWatcher.
			LicenseManager.Validate( ResolveType( ResolveTypeHandle( 33554575 ) ) );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void ValidateHost()
		{
			Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetEnableRaisingEvents( object fileSystemWatcher, bool enabled )
		{
			((FileSystemWatcher)fileSystemWatcher).EnableRaisingEvents = enabled;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static RuntimeTypeHandle ResolveTypeHandle( int token )
		{
			return typeof( LicensedFileWatcher ).TypeHandle;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static Type ResolveType( RuntimeTypeHandle e )
		{
			return Type.GetTypeFromHandle( e );
		}
	}
}

internal partial class ILLicenseModule
{
	[MethodImpl( MethodImplOptions.NoInlining )]
	public ILLicenseModule()
	{
		InitializeLicense();
	}
	[MethodImpl( MethodImplOptions.NoInlining )]
	internal static void InitializeLicense()
	{
		Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
	}
}
