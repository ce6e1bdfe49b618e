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
		public LicensedFileWatcher( FileSystemWatcher e )
		{
			// The host check runs before any field is assigned.
			ValidateHost();
			watcher = e;
			SetIncludeSubdirectories( e, false );
			e.Changed += new FileSystemEventHandler(OnWatcherChanged);
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public string GetCurrentPath()
		{
			return currentPath;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void Dispose()
		{
			// Only detaches the handler; the FileSystemWatcher passed to the constructor is not
			// disposed here.
			UnsubscribeChanged( watcher, new FileSystemEventHandler(OnWatcherChanged) );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnWatcherChanged( object e, FileSystemEventArgs m )
		{
			// FileSystemWatcher raises this on a thread-pool thread unless a synchronizing object
			// is set, so subscribers may need to marshal to the UI thread.
			OnChanged( m );
		}
		public event EventHandler Changed
		{
			[MethodImpl( MethodImplOptions.NoInlining )]
			add
			{
				EventHandler e = changed;
				EventHandler m;
				do
				{
					m = e;
					EventHandler n = (EventHandler)CombineDelegates( m, value );
					// Lock-free add: if another thread changed the field between the read and the
					// exchange, CompareExchange returns the newer value and the loop retries, so
					// no subscription is lost.
					e = Interlocked.CompareExchange<EventHandler>( ref changed, n, m );
				}
				while ( e != m );
			}
			[MethodImpl( MethodImplOptions.NoInlining )]
			remove
			{
				EventHandler e = changed;
				EventHandler m;
				do
				{
					m = e;
					EventHandler n = (EventHandler)RemoveDelegate( m, value );
					// Same retry loop as add; removing a handler that is not subscribed leaves the
					// list unchanged.
					e = Interlocked.CompareExchange<EventHandler>( ref changed, n, m );
				}
				while ( e != m );
			}
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		private void OnChanged( EventArgs e )
		{
			// Read the field once so a concurrent unsubscribe between the null check and the call
			// cannot leave a null to invoke.
			EventHandler m = changed;
			if ( m == null ) return;
			InvokeChanged( m, this, e );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void StartWatching( string e )
		{
			// Stop first so a rejected path leaves the watcher stopped rather than still watching
			// the previous file.
			StopWatching();
			if ( !IsFileNameAccepted( e ) ) return;
			// Filter is the bare file name, so other files in the same directory raise nothing.
			SetFilter( watcher, GetFileNameOnly( e ) );
			SetPath( watcher, Path.GetDirectoryName( e ) );
			// Only last-write changes are reported; renames, deletes and attribute changes are
			// not.
			SetNotifyFilter( watcher, NotifyFilters.LastWrite );
			// Only updated for accepted files; after a rejection it still reports the previous
			// path even though watching has stopped.
			currentPath = e;
			// Enabled last so no events arrive while filter, path and notify filter are half set.
			SetEnableRaisingEvents( watcher, true );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		public void StopWatching()
		{
			SetEnableRaisingEvents( watcher, false );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		static LicensedFileWatcher()
		{
			// Runs once before the type's first use; if validation throws, the type cannot be used
			// for the rest of the app domain.
			LicenseManager.Validate( ResolveType( ResolveTypeHandle( 33554575 ) ) );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void ValidateHost()
		{
			Bootstrap2.LicenseChecker.SLV0fFIsptsZtjvFft17();
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetIncludeSubdirectories( object e, bool m )
		{
			((FileSystemWatcher)e).IncludeSubdirectories = m;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void UnsubscribeChanged( object e, object m )
		{
			((FileSystemWatcher)e).Changed -= (FileSystemEventHandler)m;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object CombineDelegates( object e, object m )
		{
			return Delegate.Combine( (Delegate)e, (Delegate)m );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object RemoveDelegate( object e, object m )
		{
			return Delegate.Remove( (Delegate)e, (Delegate)m );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void InvokeChanged( object e, object m, object n )
		{
			((EventHandler)e).Invoke( m, (EventArgs)n );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static bool IsFileNameAccepted( object e )
		{
			return HelperUtilities.AppHelpers.IsExistingFile( (string)e );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static object GetFileNameOnly( object e )
		{
			return Path.GetFileName( (string)e );
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetFilter( object e, object m )
		{
			((FileSystemWatcher)e).Filter = (string)m;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetPath( object e, object m )
		{
			((FileSystemWatcher)e).Path = (string)m;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetNotifyFilter( object e, NotifyFilters m )
		{
			((FileSystemWatcher)e).NotifyFilter = m;
		}
		[MethodImpl( MethodImplOptions.NoInlining )]
		internal static void SetEnableRaisingEvents( object e, bool m )
		{
			((FileSystemWatcher)e).EnableRaisingEvents = m;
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
