/*
 * Loads Unity asset bundles, called packages here, and the assets or scenes inside them, and
 * shares each loaded bundle and asset among callers through use counts. The public entry points
 * turn a path into a package name with a regex and start LoadResourceCoroutineMulti. That
 * coroutine loads the root package and then the packages it lists as dependencies, through
 * PackageRefLoader steps polled once per frame. It also reuses packages that other coroutines have
 * already loaded or are still loading. When all are ready it dispatches on the request kind (load
 * the asset, store the scene listener for OnLevelWasLoaded, or notify an init listener), and on
 * failure it reports an error code instead. The shared state is m_ltPackage and m_ltResource:
 * package use counts and resource ref counts decide what DoGC unloads, and DoGC runs every 500
 * frames and after DelInitPackage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Dranenex.Aquarius.Engine;

public class PackageLoader : MonoBehaviour
{
	/// <summary>
	/// Gives the loader write access to the path, object, error and reference-count fields it
	/// inherits from ResourceRef; one instance per asset path is kept in m_ltResource and handed to
	/// every caller that asks for that path.
	/// </summary>
	protected class InternalResourceRef : ResourceRef
	{
		public InternalResourceRef( string resourcePath )
		{
			m_strPath = resourcePath;
		}

		public void SetObject( UnityEngine.Object iObject )
		{
			m_iObject = iObject;
		}

		public void SetError( int nError )
		{
			m_nError = nError;
		}

		/// <summary>
		/// Fires the ready event with true when an object was set, otherwise with false when a
		/// non-zero error code was set; the object check wins even if an error was also recorded,
		/// and when neither was set no event fires at all.
		/// </summary>
		public void SendNotify()
		{
			if ( m_iObject != null )
			{
				RaiseReadyEvent(true);
			}
			else if ( m_nError != 0 )
			{
				RaiseReadyEvent(false);
			}
		}

		/// <summary>
		/// Each caller that receives this reference adds one here; DoGC clears the object and drops
		/// the reference once RefCount reads zero.
		/// </summary>
		public void AddRef()
		{
			++m_nRef;
		}

		public int RefCount
		{
			get
			{
				return m_nRef;
			}
		}
	};
	
	/// <summary>
	/// Reads length-prefixed blocks from a byte buffer or from a file opened read-only with read
	/// sharing; a constructor that throws logs the message and closes, so valid reports false
	/// instead of the exception escaping.
	/// </summary>
	protected class DataFile
	{
		protected MemoryStream m_iMemStream = null;
		protected FileStream m_iFileStream = null;
		protected BinaryReader m_iReader = null;

		protected string m_strName = string.Empty;
		protected string m_strDebugName = string.Empty;
		
		public DataFile( byte[] buffer, string name, string strDebugName )
		{
			try
			{
				m_strName = name;
				m_strDebugName = strDebugName;
				
				m_iMemStream = new MemoryStream( buffer );
				m_iReader = new BinaryReader( m_iMemStream );
			}
			catch ( Exception err )
			{
				WiDebug.LogError( "Create dat file fail: " + m_strName + " in coroutine " + strDebugName
					+ " Message: " + err.Message );
				
				Close();
			}
		}
		
		public DataFile( string path, string strDebugName )
		{
			try
			{
				m_strName = path;
				m_strDebugName = strDebugName;

				m_iFileStream = new FileStream( path, FileMode.Open, FileAccess.Read, FileShare.Read );
				m_iReader = new BinaryReader( m_iFileStream );
			}
			catch ( Exception err )
			{
				WiDebug.LogError( "Create dat file fail: " + m_strName + " in coroutine " + strDebugName
				                 + " Message: " + err.Message );
				
				Close();
			}
		}
		
		/// <summary>
		/// False when construction failed or after Close.
		/// </summary>
		public bool valid
		{
			get{
				return (m_iReader != null);
			}
		}
		
		/// <summary>
		/// Each call reads one block: a 4-byte little-endian Int32 length followed by that many
		/// bytes, so successive calls walk the blocks in order. For example, bytes 03 00 00 00 41
		/// 42 43 yield the three bytes 41 42 43. Returns null when the reader is closed or a read
		/// throws; ReadBytes returns fewer bytes if the data ends early.
		/// </summary>
		public byte[] ReadFile()
		{
			try
			{
				if ( m_iReader != null )
				{
					int nBufferCount = m_iReader.ReadInt32();
					byte[] buffer = m_iReader.ReadBytes( nBufferCount );
					
					return buffer;
				}
				
				return null;
			}
			catch ( Exception err )
			{
				WiDebug.LogError( "read dat file error: " + m_strName + " in coroutine " + m_strDebugName
				                 + " Message: " + err.Message );
				
				return null;
			}
		}
		
		/// <summary>
		/// Closes the reader before its underlying streams and nulls each field, so a second call,
		/// or a call after a failed constructor, does nothing more.
		/// </summary>
		public void Close()
		{
			if ( m_iReader != null )
			{
				m_iReader.Close();
				m_iReader = null;
			}
			
			if ( m_iMemStream != null )
			{
				m_iMemStream.Close();
				m_iMemStream = null;
			}

			if ( m_iFileStream != null )
			{
				m_iFileStream.Close();
				m_iFileStream = null;
			}
		}
	};
	
	/// <summary>
	/// Shared record for one bundle, kept in m_ltPackage by name. A package still loading has
	/// bundle null and error 0; a finished one has a bundle or a non-zero error, and coroutines
	/// waiting on it poll exactly these two fields.
	/// </summary>
	protected class PackageRef
	{
		public PackageRef(string _name)
		{
			name = _name;
			use = 0;
			createtime = Time.time;
		}
		
		/// <summary>
		/// Number of live claims on the bundle: each coroutine that touches the package adds one
		/// and gives it back when it ends, except init requests, which hold theirs until
		/// DelInitPackage. DoGC unloads only at zero; a negative value logs and pauses the editor
		/// through Debug.Break.
		/// </summary>
		public int use{
			get { return __use; }
			set {
				__use = value;
				if (__use < 0)
				{
					WiDebug.Log("Error package use count: " + name);
					Debug.Break();
				}
			}
		}
		
		public AssetBundle bundle;
		public string name;
		/// <summary>
		/// Time.time at creation; DoGC skips packages younger than 5 seconds unless told to ignore
		/// age.
		/// </summary>
		public float createtime;
		/// <summary>
		/// Dependency names read from the info file; DelInitPackage walks the same list to give
		/// back the uses an init request took.
		/// </summary>
		public string[] dep_package_name;
		/// <summary>
		/// Integer parsed from the first info block, or 0 when that text does not parse.
		/// </summary>
		public int verNumber;
		/// <summary>
		/// One of the E...Error codes below, or 0 while loading and after success.
		/// </summary>
		public int error;
		
		private int __use;
	}
	
	/// <summary>
	/// EAtOnce runs DoGC inside the GC call; EEndOfFrame defers it to the end of the current frame
	/// through GCCoroutine.
	/// </summary>
	public enum TGCType {
		EAtOnce = 0,
		EEndOfFrame
	}
	
	/// <summary>
	/// Codes written to PackageRef.error or to a resource reference; 0 means no error, so each of
	/// these must stay non-zero.
	/// </summary>
	public const int EDownloadError = 1;
	public const int EPackageError = 2;
	public const int EObjectError = 3;
	public const int EFileError = 4;
	public const int ETmpFileError = 5;
	public const int EBundleFileError = 6;
	public const int EFileInfoError = 7;
	
	public const string PACKAGE_INFO_EXT = ".txt";
	public const string DATA_EXT = ".bytes";
	public const string BUNDLE_EXT = ".unity3d";
	
	/// <summary>
	/// Looked up by name with a linear Find, so each name appears once; a coroutine adds a new
	/// PackageRef before starting its loader, so other coroutines find it and wait on it.
	/// </summary>
	protected List<PackageRef> m_ltPackage = new List<PackageRef>();	//Store all loaded packages
	/// <summary>
	/// A reference is added before its package loads, so concurrent requests for the same path
	/// share one entry.
	/// </summary>
	protected List<InternalResourceRef> m_ltResource = new List<InternalResourceRef>();	//Store loaded objects
	protected string m_strPackageInfo = string.Empty;	//Debug info
	protected string m_strResourceInfo = string.Empty;	//Debug info
	protected string m_strSourcePath = string.Empty;	//The url of resource
	/// <summary>
	/// Limit on active PackageRefLoader instances within a single load coroutine, not across
	/// coroutines; with the default 1, a coroutine loads its packages one after another.
	/// </summary>
	protected int m_nMaxLoadPackageCount = 1;			//Max thread number
	/// <summary>
	/// Holds each multi-package init request until it has reported; being in this list is what lets
	/// it report.
	/// </summary>
	protected List<MultiInitPackageRequest> m_ltMultiInitPackageRequest = new List<MultiInitPackageRequest>();	//Pending multi init package requests
	
	private static PackageLoader m_iInstance = null;									//Instance of this singleton
	
	// For Debug in Editor
	private static bool DEBUG_PACKAGE_LOADER = false;
	public Vector2 scrollPosition;
	
	/// <summary>
	/// Only one scene listener is kept, so a later successful scene request replaces one still
	/// waiting for OnLevelWasLoaded.
	/// </summary>
	protected EventHandler<SceneEventArgs> m_evtSceneListener = null;	//Callback to invoke when Level was loaded
	
	// For Common Function
	public string GetSceneNameShare( string scenePath )
	{
		return GetSceneName( scenePath );
	}
	
	public string GetPackageNameShare( string assetPath )
	{
		return GetPackageName( assetPath );
	}
	
	public string SourcePath
	{
		get
		{
			return m_strSourcePath;
		}
		
		set
		{
			m_strSourcePath = value;
		}
	}
	
	public int MaxLoadPackageCount
	{
		get
		{
			return m_nMaxLoadPackageCount;
		}
		
		set
		{
			m_nMaxLoadPackageCount = value;
		}
	}
	
	/// <summary>
	/// Coroutine form of LoadScene: yielding on the nested coroutine makes the caller wait until
	/// the scene's packages have loaded or failed. With no SourcePath it ends at once without
	/// calling the listener, and success reaches the listener only later, from OnLevelWasLoaded.
	/// </summary>
	public IEnumerator LoadSceneAsyn( string scenePath, EventHandler<SceneEventArgs> evtListener )
	{		
		if ( this.SourcePath.Length == 0 )
		{
			yield break;
		}
		
		// Example: "Assets/Scenes/Town.unity" gives "Town", which is also used as the root package
		// name.
		string sceneName = GetSceneName( scenePath );
		
		yield return StartCoroutine( LoadResourceCoroutineMulti( sceneName, 
		                                                        new RequestArg_Scene( sceneName, evtListener, false ) ) );
	}
	
	/// <summary>
	/// Tag carried through LoadResourceCoroutineMulti; the handlers cast by eType, so eType must
	/// match the subclass.
	/// </summary>
	protected class RequestArg
	{
		public TRequestType eType;
		public RequestArg( TRequestType _type )
		{
			eType = _type;
		}
	};
	
	protected class RequestArg_Resource : RequestArg
	{
		public string path;
		public InternalResourceRef resource_ref;
		/// <summary>
		/// When set, an asset missing from a loaded package is logged as a warning instead of an
		/// error; EObjectError is recorded either way.
		/// </summary>
		public bool bAllowFail;
		public RequestArg_Resource( string _path, InternalResourceRef _resource_ref, bool _bAllowFail ) : base(TRequestType.EResource)
        {
			path = _path;
			resource_ref = _resource_ref;
			bAllowFail = _bAllowFail;
        }
	};
	
	protected class RequestArg_Scene : RequestArg
	{
		public string scene_name;
		public EventHandler<SceneEventArgs> evtSceneListener;
		public bool bAdditive;
		public RequestArg_Scene( string _scene_name, EventHandler<SceneEventArgs> _evtSceneListener, bool _bAdditive ) : base(TRequestType.EScene)
        {
			scene_name = _scene_name;
			evtSceneListener = _evtSceneListener;
			bAdditive = _bAdditive;
        }
	};
	
	//Load scene ( Start a coroutine )
	public bool LoadScene( string scenePath, EventHandler<SceneEventArgs> evtListener )
	{		
		// Returns false without starting anything when SourcePath is empty; true only means the
		// package coroutine was started.
		if ( this.SourcePath.Length == 0 )
		{
			return false;
		}
		
		string sceneName = GetSceneName( scenePath );

		StartCoroutine( LoadResourceCoroutineMulti( sceneName, 
		                                           new RequestArg_Scene( sceneName, evtListener, false ) ) );
		return true;
	}
	
	public bool LoadSceneAdditive( string scenePath, EventHandler<SceneEventArgs> evtListener )
	{		
		if ( this.SourcePath.Length == 0 )
		{
			return false;
		}
		
		string sceneName = GetSceneName( scenePath );

		StartCoroutine( LoadResourceCoroutineMulti( sceneName,
		                                           new RequestArg_Scene( sceneName, evtListener, true ) ) );
		return true;
	}
	
	protected class RequestArg_InitPackage : RequestArg
	{
		public EventHandler<InitPackageArgs> evtListener;
		public RequestArg_InitPackage( EventHandler<InitPackageArgs> Listener ) : base(TRequestType.EInitPackage)
		{
			evtListener = Listener;
		}
	}
	
	/// <summary>
	/// Loads one package with its dependencies and keeps their use counts raised after success, so
	/// they stay loaded until DelInitPackage. On success the listener gets the PackageRef as
	/// sender; on failure it gets this loader.
	/// </summary>
	public void LoadInitPackage( string packageName, EventHandler<InitPackageArgs> evtListener )
	{
		StartCoroutine( LoadResourceCoroutineMulti( packageName, 
		                                           new RequestArg_InitPackage( evtListener ) ) );
	}
	
	/// <summary>
	/// Combines several init-package loads into one callback: success once every listed package has
	/// succeeded, failure as soon as any one fails. Each package still runs its own coroutine.
	/// </summary>
	protected class MultiInitPackageRequest
	{
		private PackageLoader m_iLoader = null;
		private EventHandler<InitPackageArgs> m_Listener;
		private List<string> m_ltPackage;
		
		public MultiInitPackageRequest( PackageLoader loader, string[] packageList, EventHandler<InitPackageArgs> Listener )
		{
			m_iLoader = loader;
			m_ltPackage = new List<string>(packageList);
			m_Listener = Listener;
		}
		
		/// <summary>
		/// RaiseEventAndRemoveThis ignores a request that is not in m_ltMultiInitPackageRequest, so
		/// the request must be added before its coroutines can report, as LoadInitPackage does.
		/// </summary>
		public void Start()
		{
			foreach( var val in m_ltPackage )
			{
				m_iLoader.StartCoroutine( m_iLoader.LoadResourceCoroutineMulti( val, 
		                                           new RequestArg_InitPackage( EventHandler ) ) );
			}
		}

		/// <summary>
		/// On success the sender is the PackageRef, and one occurrence of its name is removed.
		/// Example with packageA and packageB: A succeeds and one name is left; B succeeds, the
		/// list is empty and the listener runs. A failure is passed on at once.
		/// </summary>
		private void EventHandler( object sender, InitPackageArgs e )
		{
			if ( !e.Success )
			{
				RaiseEventAndRemoveThis(e);
			}
			else
			{
				PackageRef package = ( PackageRef )sender;
				m_ltPackage.Remove( package.name );
				
				if ( m_ltPackage.Count == 0 )
				{
					RaiseEventAndRemoveThis(e);
				}
			}
		}
		
		/// <summary>
		/// Reports at most once: after the first report the request leaves the list, so callbacks
		/// from the remaining coroutines find it absent and do nothing. The listener receives a
		/// null sender.
		/// </summary>
		private void RaiseEventAndRemoveThis( InitPackageArgs arg )
        {
			if ( m_iLoader.m_ltMultiInitPackageRequest.Contains( this ) )
			{
            	if ( m_Listener != null )
				{
					m_Listener(null, arg);
					m_Listener = null;
				}
				m_iLoader.m_ltMultiInitPackageRequest.Remove( this );
			}
        }
	}
	
	public void LoadInitPackage( string[] packageNameArray, EventHandler<InitPackageArgs> evtListener )
	{
		// A null or empty array does nothing, and the listener is never called.
		if ( packageNameArray == null || packageNameArray.Length == 0 )
		{
			return;
		}
		
		MultiInitPackageRequest mipr = new MultiInitPackageRequest( this,  packageNameArray, evtListener );
		m_ltMultiInitPackageRequest.Add( mipr );
		
		mipr.Start();
	}
	
	/// <summary>
	/// Undoes the uses an init request kept: one decrement on the package and one on each listed
	/// dependency other than itself, matching the increments made when it loaded. Each call should
	/// match one successful init load, or a count drops below zero. The immediate GC still spares
	/// packages younger than 5 seconds.
	/// </summary>
	public void DelInitPackage( string packageName )
	{
		PackageRef packageRef = GetExistPackageRef( packageName );
		if ( packageRef != null )
		{
			packageRef.use--;

			if( DEBUG_PACKAGE_LOADER )
				WiDebug.Log( "del package " + packageName + " ref in DelInitPackage" );

			if ( packageRef.dep_package_name != null )
			{
				foreach ( var val in packageRef.dep_package_name )
				{
					//if it is someself, don't delete
					if ( val == packageName )
					{
						continue;
					}
					PackageRef depPackageRef = GetExistPackageRef( val );
					if ( depPackageRef != null )
					{
						depPackageRef.use--;
						
						if( DEBUG_PACKAGE_LOADER )
							WiDebug.Log( "del package " + val + " ref in DelInitPackage" );
					}
				}
			}
			
			GC( false, TGCType.EAtOnce );
		}
	}

	/// <summary>
	/// Loads an asset at once from a package already in the package list with its bundle, for
	/// example after LoadInitPackage; it never starts a package load, and it returns null when the
	/// package is missing or still loading. An existing reference for the path gains one ref and is
	/// returned even if its object is not loaded yet.
	/// </summary>
	public ResourceRef LoadResourceSync( string resourcePath, bool bShowErrorLog = true )
	{
		InternalResourceRef resourceRef = GetExistResourceRef( resourcePath );
		
		if ( resourceRef != null )
		{
			resourceRef.AddRef();

			return resourceRef;
		}
		
		string packageName = GetPackageName( resourcePath );
		PackageRef packageRef = GetExistPackageRef( packageName );
		if ( packageRef == null )
		{
			WiDebug.LogError("Can't find init package: " + packageName + " with resource: " + resourcePath );
			return null;
		}
		
		if ( packageRef.bundle == null )
		{
			WiDebug.LogError("Init package is invalid: " + packageName + " with resource: " + resourcePath );
			return null;
		}
			
		resourceRef = new InternalResourceRef( resourcePath );
		
		resourceRef.AddRef();
		AddResourceRef( resourceRef );
		
		// Bundle entries are looked up by the part of the path after the package folder,
		// lower-cased: "/packageUi/Icons/A.png" loads "icons/a.png".
		UnityEngine.Object resObject = packageRef.bundle.Load( GetAssetnameInPackage( resourcePath ).ToLower() );
		if ( resObject != null )
		{
			resourceRef.SetObject( resObject );
			return resourceRef;
		}
		else
		{
			if(bShowErrorLog)
				WiDebug.LogError("load object sync fail: " + resourcePath + " in package: " + packageName );
			resourceRef.SetError( EObjectError );
			resourceRef.Release();
			return null;	
		}
	}
	
	//Load resource ( Start a coroutine )
	public ResourceRef LoadResource( string resourcePath, EventHandler<ResourceRef.ResEventArgs> evtListener = null )
	{
		// GetPackageName needs a slash before the package folder; without this prefix,
		// "packageUi/a.png" would give an empty package name.
		if ( !resourcePath.StartsWith("/") )
			resourcePath = "/" + resourcePath;
		return DoLoadResource( resourcePath, evtListener, false );	
	}
	
	//Try to load resource even if it is invalid
	public ResourceRef TryLoadResource( string resourcePath, EventHandler<ResourceRef.ResEventArgs> evtListener = null )
	{
		// Same as LoadResource with bAllowFail set, but the path is used exactly as given.
		return DoLoadResource( resourcePath, evtListener, true );	
	}

	//Load resource without allocate a new thread
	public IEnumerator LoadResourceAsyn( string resourcePath, ResourceRefAsyn outResAsyn, EventHandler<ResourceRef.ResEventArgs> evtListener = null )
	{
		// Yields until the package load has finished, then stores the shared reference in
		// outResAsyn. A reference that already exists for the path is stored at once, even if its
		// load is still running. With no SourcePath nothing is stored.
		if ( SourcePath.Length == 0 )
		{
			yield break;
		}
		
		InternalResourceRef resRef = GetExistResourceRef(resourcePath);
		
		if ( resRef != null )
		{			
			resRef.AddRef();
			
			if ( evtListener != null )
			{
				resRef.SetEventListener(evtListener);
			}
			
			outResAsyn._resourceRef = resRef;
		
			yield break;
		}
		
		resRef = new InternalResourceRef( resourcePath );
		
		resRef.AddRef();
		AddResourceRef( resRef );
		
		if ( evtListener != null )
		{
			resRef.SetEventListener(evtListener);
		}
		
		string package_name = GetPackageName( resourcePath );
		// Waiting on the nested coroutine means SendNotify has already run by the time outResAsyn
		// is filled.
		yield return StartCoroutine( LoadResourceCoroutineMulti( package_name, new RequestArg_Resource( resourcePath, resRef, false ) ) );
		
		outResAsyn._resourceRef = resRef;
	}
	
	public bool IsPackageResource( string path )
	{
		return path != null && path.Length > 0 && path.Contains( "/package" );
	}
	
	public bool IsPackageScene( string path )
	{
		// A plain substring test, so ".unity3d" paths match too.
		return path != null && path.Length > 0 && path.Contains( ".unity" );
	}
	
	public string GetAssetPathWithoutExt( string raw_path )
	{
		// The greedy match removes only the last extension, so "a/b.c.png" gives "a/b.c"; a path
		// without an extension gives an empty string.
		return CaptureWord( raw_path, @"(.*)\.\w+" );
	}
	
	//Get an existing resource reference or start a coroutine to load it
	private ResourceRef DoLoadResource( string resourcePath, EventHandler<ResourceRef.ResEventArgs> evtListener, bool bAllowFail )
	{
		// Returns a reference at once while the load runs in the background; the caller learns the
		// result through its listener when SendNotify runs. Returns null when SourcePath is empty.
		if ( SourcePath.Length == 0 )
		{
			return null;
		}
		
		// One reference per path is shared: a second request adds a ref and its listener instead
		// of loading again.
		InternalResourceRef resRef = GetExistResourceRef( resourcePath );
		
		if ( resRef != null )
		{
			resRef.AddRef();
			
			if ( evtListener != null )
			{
				resRef.SetEventListener( evtListener );
			}
			
			return resRef;
		}
		
		resRef = new InternalResourceRef( resourcePath );
		
		resRef.AddRef();
		AddResourceRef( resRef );
		
		if ( evtListener != null )
		{
			resRef.SetEventListener( evtListener );
		}
		
		string package_name = GetPackageName( resourcePath );
		// Started without waiting; the coroutine runs until its first yield before this method
		// returns.
		StartCoroutine( LoadResourceCoroutineMulti( package_name, new RequestArg_Resource( resourcePath, resRef, bAllowFail ) ) );
		
		return resRef;
	}
	
	
	//Get resource reference
	private InternalResourceRef GetExistResourceRef( string path )
	{
		// Linear search by exact string, so "/a" and "a" are separate entries.
		return m_ltResource.Find( delegate(InternalResourceRef res){
			return res.path == path;	
		} );
	}
	
	//Add resource reference to resource list
	private void AddResourceRef( InternalResourceRef resRef )
	{
		m_ltResource.Add(resRef);
	}
	
	//Rem resource reference from resource list
	private void RemResourceRef( InternalResourceRef resRef )
	{
		m_ltResource.Remove(resRef);
	}
	
	private void UpdateResourceInfo()
	{
		// Rebuilds the debug text from scratch, one line per resource with its ref count.
		m_strResourceInfo = "Resource number: " + m_ltResource.Count + "\n";
		
		foreach ( var res in m_ltResource )
		{
			m_strResourceInfo += "Resource: " + res.path + " use: " + res.RefCount + "\n";
		}
	}
	
	
	//Get package reference
	private PackageRef GetExistPackageRef( string name )
	{
		return m_ltPackage.Find( delegate(PackageRef package){
			return package.name == name;	
		} );
	}
	
	//Add package reference to package list
	private void AddPackageRef( PackageRef packRef )
	{
		m_ltPackage.Add(packRef);
	}

	//Rem package reference from package list
	private void RemPackageRef( PackageRef packRef )
	{
		m_ltPackage.Remove(packRef);
	}
	
	private void UpdatePackageInfo()
	{
		m_strPackageInfo = "Package number: " + m_ltPackage.Count + "\n";
		
		foreach ( var package in m_ltPackage )
		{
			m_strPackageInfo += "Package: " + package.name + "\n";
		}
	}
	
	/// <summary>
	/// Loads rootPackage and the dependencies it lists, one step per frame, then reports through
	/// the request's handler. Each package touched gets one use here, recorded in ltPackageRefed,
	/// and all are given back at the end or at the first failure, except after a successful init
	/// request. A package is either newly loaded through a PackageRefLoader, polled while another
	/// coroutine loads it, or already ready.
	/// </summary>
	private IEnumerator LoadResourceCoroutineMulti( string rootPackage, RequestArg request_arg )
	{
		ThreadPriority priority = ThreadPriority.Normal;
		
		string strCoroutineDebugName = string.Empty;
		switch( request_arg.eType )
		{
		case TRequestType.EResource:
			strCoroutineDebugName = ( ( RequestArg_Resource )request_arg ).path;
			break;
		case TRequestType.EScene:
			strCoroutineDebugName = ( ( RequestArg_Scene )request_arg ).scene_name;
			// Scene requests ask for high thread priority, which is passed to each
			// PackageRefLoader they create.
			priority = ThreadPriority.High;
			break;
		case TRequestType.EInitPackage:
			strCoroutineDebugName = rootPackage;
			break;
		}
		
		List<PackageRef> ltPackageRefed = new List<PackageRef>();
		List<PackageRefLoader> ltLoader = new List<PackageRefLoader>();
		List<PackageRefLoader> ltFinishLoader = new List<PackageRefLoader>();
		
		// Packages found in m_ltPackage with no bundle and no error yet; another coroutine's
		// loader owns them, so this coroutine only polls their fields.
		List<PackageRef> ltPackageInOtherThread = new List<PackageRef>();
		List<PackageRef> ltFinishPackageInOtherThread = new List<PackageRef>();
		
		Queue<string> qPackageToLoad = new Queue<string>();
		qPackageToLoad.Enqueue( rootPackage );
		
		int nPackageIndex = 0;
		
		
		// Claims a package for this request as soon as it is found or created, so DoGC cannot
		// unload it while the request runs.
		Action<PackageRef> prePackageLoaded = delegate( PackageRef load_package )
		{
			load_package.use++;
			ltPackageRefed.Add( load_package );
			
			if( DEBUG_PACKAGE_LOADER )
				WiDebug.Log( "add package " + load_package.name + " ref in " + strCoroutineDebugName + " current: " + load_package.use );
		};
		
		// Counts finished packages and queues the dependency list of the first one only. That
		// first one is always the root, because dependencies are queued only after it finishes.
		// Dependencies of dependencies are not followed, so the root's list must name all of them;
		// names already claimed, such as the root listing itself, are skipped.
		Action<PackageRef> afterPackageLoaded = delegate( PackageRef load_package )
		{
			nPackageIndex++;
			
			if( nPackageIndex == 1 && load_package.dep_package_name != null )
			{
				string dep_package_name;
				for( int i = 0; i < load_package.dep_package_name.Length; ++i )
				{
					dep_package_name = load_package.dep_package_name[i];
					
					if ( ltPackageRefed.Find( delegate( PackageRef _pack ){
						return ( _pack.name == dep_package_name );
					} ) == null )
					{
						qPackageToLoad.Enqueue( dep_package_name );
					}
				}
			}
		};
		

		do
		{
			// Advances each active loader one step. On an error the request is reported as failed,
			// every use claimed so far is given back, and the coroutine ends.
			foreach( PackageRefLoader loader in ltLoader )
			{
				loader.Update();
				
				if ( loader.isDone )
				{
					ltFinishLoader.Add(loader);
					
					if ( loader.error != 0 )
					{
						OnRequestPackageFail( request_arg, loader.error, loader.package.name );
						ReleasePackageUseCnt( ltPackageRefed, strCoroutineDebugName );
						yield break;
					}
					
					afterPackageLoaded(loader.package);
				}
			}
			
			// Finished loaders are removed after the loop because a list cannot change during its
			// foreach.
			foreach ( PackageRefLoader loader in ltFinishLoader )
			{
				loader.Dispose();
				ltLoader.Remove(loader);
			}
			ltFinishLoader.Clear();
			
			
			// A package owned by another coroutine counts as finished once it has a bundle or an
			// error, and its error fails this request too.
			foreach ( PackageRef package_other_thread in ltPackageInOtherThread )
			{
				if ( package_other_thread.bundle != null || package_other_thread.error != 0 )
				{
					ltFinishPackageInOtherThread.Add( package_other_thread );
					
					if ( package_other_thread.error != 0 )
					{
						OnRequestPackageFail( request_arg, package_other_thread.error, package_other_thread.name );
						ReleasePackageUseCnt( ltPackageRefed, strCoroutineDebugName );
						yield break;
					}
					
					afterPackageLoaded(package_other_thread);
				}
			}
			
			foreach ( PackageRef package_other_thread in ltFinishPackageInOtherThread )
			{
				ltPackageInOtherThread.Remove( package_other_thread );
			}
			ltFinishPackageInOtherThread.Clear();


			
			// At most one package starts per frame, and only while fewer than MaxLoadPackageCount
			// loaders are active. Example with the default 1 and a root listing two dependencies:
			// frame 1 starts the root; frame 2 finishes it, queues both, frees the slot and starts
			// the first; frame 3 finishes that and starts the second.
			if( ltLoader.Count < MaxLoadPackageCount && qPackageToLoad.Count > 0 )
			{
				string load_package_name = qPackageToLoad.Dequeue();
				PackageRef load_package = GetExistPackageRef( load_package_name );

				//if not in share memory, alloc a new thread to load
				if ( load_package == null )
				{
					if( DEBUG_PACKAGE_LOADER )
						WiDebug.Log( "Load package " + load_package_name + " in coroutine " + strCoroutineDebugName );
					
					// The PackageRef is registered before loading, so other coroutines asking for
					// this name wait on it instead of starting a second load.
					load_package = new PackageRef( load_package_name );
					AddPackageRef( load_package );
					
					PackageRefLoader loader = new PackageRefLoader( load_package, SourcePath, load_package_name, priority, strCoroutineDebugName );
					ltLoader.Add(loader);
					
					prePackageLoaded(load_package);
				}
				else
				{
					// A package whose earlier load failed stays listed with its error and fails
					// every request for it until DoGC removes it.
					if ( load_package.error != 0 )
					{
						OnRequestPackageFail( request_arg, load_package.error, load_package.name );
						ReleasePackageUseCnt( ltPackageRefed, strCoroutineDebugName );
						yield break;
					}
					
					if ( load_package.bundle == null )
					{
						if( DEBUG_PACKAGE_LOADER )
							WiDebug.Log( "Wait package " + load_package_name + " in coroutine " + strCoroutineDebugName );
						
						ltPackageInOtherThread.Add( load_package );
						
						prePackageLoaded(load_package);
					}
					else
					{
						if( DEBUG_PACKAGE_LOADER )
							WiDebug.Log( "Check package " + load_package_name + " in coroutine " + strCoroutineDebugName );
						
						// Already loaded: claimed and treated as finished in the same frame.
						prePackageLoaded(load_package);
						afterPackageLoaded(load_package);
					}
				}
			}
			
			// One pass per frame; the loop ends once nothing is queued, loading or being waited
			// on.
			yield return new WaitForEndOfFrame();
			
		}while( qPackageToLoad.Count > 0 || ltLoader.Count > 0 || ltPackageInOtherThread.Count > 0 );

		
		if( DEBUG_PACKAGE_LOADER )
		{
			string strPackageList = string.Empty;
			foreach( var package in m_ltPackage )
			{
				strPackageList += package.name + "\n";
			}
			
		}
		

		
		// The handler runs before the uses are given back, so the bundle is still claimed while
		// the asset is loaded from it.
		OnRequestPackageOk( GetExistPackageRef( rootPackage ), request_arg );
		if ( request_arg.eType != TRequestType.EInitPackage )	// Init Package would be released at end of game
		{
			ReleasePackageUseCnt( ltPackageRefed, strCoroutineDebugName );
		}
		
		// Resources are notified only after the release; scene and init requests were already
		// notified or recorded by the handler.
		if( TRequestType.EResource == request_arg.eType )
		{
			( ( RequestArg_Resource )request_arg ).resource_ref.SendNotify();
		}
	}
	
	/// <summary>
	/// Gives back the one use per package that prePackageLoaded took; nothing is unloaded here, the
	/// packages only become eligible for DoGC.
	/// </summary>
	private void ReleasePackageUseCnt( List<PackageRef> ltPackage, string debugName )
	{
		foreach( var package in ltPackage )
		{
			package.use--;
			
			if( DEBUG_PACKAGE_LOADER )
				WiDebug.Log( "del package " + package.name + " ref in " + debugName + " current: " + package.use );
		}
	}
	
	private void OnRequestPackageOk( PackageRef package, RequestArg request_arg )
	{
		switch ( request_arg.eType )
		{
		case TRequestType.EResource:
			LoadResourceInPackage( package, ( RequestArg_Resource )request_arg );
			break;
		case TRequestType.EScene:
			LoadSceneInPackage( ( RequestArg_Scene )request_arg );
			break;
		case TRequestType.EInitPackage:
			LoadInitPackageSuccess( package, ( RequestArg_InitPackage )request_arg );
			break;
		}
	}
	
	/// <summary>
	/// errMsg is the failing package's name. Scene and init listeners get it with the code
	/// appended, such as "packageUi code:6", and this loader as sender; a resource request records
	/// the code and notifies at once.
	/// </summary>
	private void OnRequestPackageFail( RequestArg request_arg, int nError, string errMsg )
	{
		switch ( request_arg.eType )
		{
		case TRequestType.EResource:
			RequestArg_Resource arg_resource = ( RequestArg_Resource )request_arg;
			arg_resource.resource_ref.SetError( nError );
			arg_resource.resource_ref.SendNotify();
			break;
		case TRequestType.EScene:
			RequestArg_Scene arg_scene = ( RequestArg_Scene )request_arg;
			if ( arg_scene.evtSceneListener != null )
			{
				arg_scene.evtSceneListener(this, new SceneEventArgs(false, errMsg + " code:" + nError));
			}
			break;
		case TRequestType.EInitPackage:
			RequestArg_InitPackage arg_initpackage = ( RequestArg_InitPackage )request_arg;
			if ( arg_initpackage.evtListener != null )
			{
				arg_initpackage.evtListener(this, new InitPackageArgs(false, errMsg + " code:" + nError));
			}
			break;
		}
	}
	
	/// <summary>
	/// Loads the asset into the shared reference or records EObjectError; when the package or its
	/// bundle is null, neither is set.
	/// </summary>
	private void LoadResourceInPackage( PackageRef package, RequestArg_Resource arg_resource )
	{
		if ( package != null && package.bundle != null )
		{
			UnityEngine.Object resObject = package.bundle.Load( GetAssetnameInPackage( arg_resource.path ).ToLower() );
			if ( resObject != null )
			{
				arg_resource.resource_ref.SetObject( resObject );
			}
			else
			{
				if ( arg_resource.bAllowFail )
				{
					WiDebug.LogWarning("load object fail: " + arg_resource.path + " in package: " + package.name );
				}
				else
				{
					WiDebug.LogError("load object fail: " + arg_resource.path + " in package: " + package.name );
				}

				arg_resource.resource_ref.SetError (EObjectError);
			}
		}
	}
	
	/// <summary>
	/// Scene success is not reported here: the listener is stored and called by OnLevelWasLoaded. A
	/// null listener leaves any stored one in place.
	/// </summary>
	private void LoadSceneInPackage( RequestArg_Scene arg_scene )
	{
		if ( arg_scene.evtSceneListener != null )
		{
			m_evtSceneListener = arg_scene.evtSceneListener;
		}
	}
	
	private void LoadInitPackageSuccess( PackageRef package, RequestArg_InitPackage arg_initpackage )
	{
		if ( arg_initpackage != null && arg_initpackage.evtListener != null )
		{
			// The sender is the root PackageRef, which MultiInitPackageRequest reads for its name.
			arg_initpackage.evtListener( package, new InitPackageArgs(true, string.Empty) );
		}
	}
	
	/// <summary>
	/// Parses text with one dependency name per line and stops at the end or at the first empty
	/// line, so the lines packageA, packageB, a blank line and packageC give packageA and packageB
	/// only. The array grows by one per line.
	/// </summary>
	private static void ReadPackageInfo( PackageRef pack, byte[] data )
	{
		pack.dep_package_name = new string[0];
		
		MemoryStream ms = new MemoryStream( data );
		StreamReader sr = new StreamReader( ms );
		
		string lineStr = null;
		while ( true )
		{
			lineStr = sr.ReadLine();
			
			if ( lineStr == null )
			{
				break;
			}
			
			if ( lineStr.Length == 0 )
			{
				break;
			}
			
			Array.Resize( ref pack.dep_package_name, pack.dep_package_name.Length + 1 );
			pack.dep_package_name[pack.dep_package_name.Length - 1] = lineStr;
		}
		
		sr.Close();
		ms.Close();
	}

	/// <summary>
	/// Parses the whole text as one integer into verNumber; TryParse leaves 0 on bad text. It also
	/// resets the dependency list, so it must run before ReadPackageInfo, as ReadDatFileB does.
	/// </summary>
	private static void ReadPackageInfoNumber( PackageRef pack, byte[] data )
	{
		pack.dep_package_name = new string[0];
		
		MemoryStream ms = new MemoryStream( data );
		StreamReader sr = new StreamReader( ms );
		
		string lineStr = sr.ReadToEnd();

		int.TryParse( lineStr, out pack.verNumber );
		
		sr.Close();
		ms.Close();
	}
	
	private void DumpPackageContentForDebug( PackageRef pack )
	{
		if ( pack == null )
		{
			return;
		}
		
		Debuger.Log( "dump package: " + pack.name );
		UnityEngine.Object[] objArray = pack.bundle.LoadAll();
		foreach( var obj in objArray )
		{
			Debuger.Log("obj in: " + pack.name + " " + obj.ToString() );
		}
	}
	
	public int ComparePackageName( string A, string B )
	{
		// Leading slashes are removed before comparing, so "/packageA" and "packageA" compare
		// equal (0).
		string _A = A.TrimStart( "/".ToCharArray () );
		string _B = B.TrimStart( "/".ToCharArray () );
		return _A.CompareTo( _B );
	}
	
	public string GetPackageName( string assetPath )
	{
		// Captures a folder that follows a slash, starts with "package" and is followed by a
		// slash: "/packageUi/icons/a.png" gives "packageUi". A folder name that is not all word
		// characters gives an empty result.
		return CaptureWord( assetPath, @"\/(package\w+)\/" );
	}
	
	private string GetSceneName( string scenePath )
	{
		return CaptureWord( scenePath, @".*\/(\w+)\.\w+" );
	}
	
	private string GetAssetnameInPackage( string assetPath )
	{
		// Everything after the package folder: "/packageUi/icons/a.png" gives "icons/a.png".
		return CaptureWord( assetPath, @"\/package\w+\/(.*)" );
	}
	
	private string CaptureWord( string src, string reg )
	{
		// Returns the first capture of group 1, or an empty string when the pattern does not
		// match; a new Regex is built on each call.
		Regex regex = new Regex( reg );
		Match match = regex.Match( src );
		if ( match.Groups.Count > 1 && match.Groups[1].Captures.Count > 0 )
		{
			return match.Groups[1].Captures[0].Value;
		}
		return string.Empty;
	}

	void Start()
	{
		// Keeps the loader, with its package and resource lists, across scene changes.
		DontDestroyOnLoad(gameObject);
	}
	
	void OnLevelWasLoaded(int nLevel)
	{
		// Completes a scene request: the stored listener is called once with success and then
		// cleared. It fires on the first level load after the request, whichever level that is.
		if ( m_evtSceneListener != null )
		{
			m_evtSceneListener( this, new SceneEventArgs(true, string.Empty) );
			m_evtSceneListener = null;
		}
	}
	
	//Unused resource
	public void GC(bool bIgnorePackageAliveTime = false, TGCType eType = TGCType.EAtOnce)
	{
		// Collects resources and packages no longer in use; bIgnorePackageAliveTime also lets
		// packages younger than 5 seconds go.
		if( eType == TGCType.EAtOnce )
		{
			DoGC( bIgnorePackageAliveTime );
		}
		else
		{
			StartCoroutine( GCCoroutine( bIgnorePackageAliveTime ) );
		}
	}
	
	private IEnumerator GCCoroutine( bool bIgnorePackageAliveTime )
	{
		// Waits for the end of the current frame before collecting.
		yield return new WaitForEndOfFrame();
		
		DoGC( bIgnorePackageAliveTime );
	}
	
	/// <summary>
	/// Two passes, each gathering first and removing afterwards because the lists cannot change
	/// inside foreach. Resources with RefCount 0 lose their object and leave m_ltResource; packages
	/// at use 0 that are older than 5 seconds, or any age with the flag, unload their bundle and
	/// leave m_ltPackage. Unity's unused-asset sweep and a managed collection follow only when
	/// something was removed.
	/// </summary>
	private void DoGC( bool bIgnorePackageAliveTime )
	{
		bool bHasResUnloaded = false;
		
		List<ResourceRef> ltResUnload = null;
		foreach( var resRef in m_ltResource )
		{
			if ( resRef.RefCount == 0 )
			{
				if ( ltResUnload == null )
				{
					ltResUnload = new List<ResourceRef>();
				}
				resRef.SetObject(null);
				ltResUnload.Add( resRef );
				
				if( DEBUG_PACKAGE_LOADER )
					WiDebug.Log( "unload resource " + resRef.path );
			}
		}
		
		if ( ltResUnload != null && ltResUnload.Count > 0 )
		{
			foreach( InternalResourceRef resRef in ltResUnload )
			{
				RemResourceRef( resRef );
			}
			
			bHasResUnloaded = true;
		}
		
		List<PackageRef> ltPackageUnload = null;
		foreach( var package in m_ltPackage )
		{
			// Example: a package created at Time.time 10 is skipped by a pass at 14 unless the
			// flag is set, and goes at 15.5 if its use is 0. Failed packages without a bundle are
			// removed the same way.
			if ( ( Time.time - package.createtime > 5 ) || bIgnorePackageAliveTime )
			{
				if ( package.use == 0 )
				{
					if ( ltPackageUnload == null )
					{
						ltPackageUnload = new List<PackageRef>();
					}
					// Unload(false) frees the bundle but leaves objects already loaded from it
					// alive, so existing references keep their objects.
					if ( package.bundle != null )
					{
						package.bundle.Unload(false);
						package.bundle = null;
					}
					ltPackageUnload.Add( package );
					
					if( DEBUG_PACKAGE_LOADER )
						WiDebug.Log( "unload package " + package.name );
				}
			}
		}
		
		if ( ltPackageUnload != null && ltPackageUnload.Count > 0 )
		{
			foreach( var package in ltPackageUnload )
			{
				RemPackageRef( package );
			}
			
			bHasResUnloaded = true;
		}
		
		if ( bHasResUnloaded )
		{
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
		
		if( DEBUG_PACKAGE_LOADER )
			WiDebug.Log( "In GC: package: " + m_ltPackage.Count + " res: " + m_ltResource.Count );
	}
	
	void Update()
	{
		// Periodic collection every 500 frames, with the 5-second age rule applied.
		if ( ( Time.frameCount % 500 ) == 0 )
		{
			DoGC(false);
		}
	}	

	void OnGUI()
	{
	}
	

	/// <summary>
	/// Creates a GameObject named Loader with this component on first access, and Start then keeps
	/// it across scene loads; only an instance created here is returned.
	/// </summary>
	public static PackageLoader Instance
    {
        get
        {
            if ( m_iInstance == null )
            {
                GameObject Loader = new GameObject("Loader") ;
                m_iInstance = Loader.AddComponent<PackageLoader>() ;
            }
            return m_iInstance ;
        }
    }
    
    public class SceneEventArgs : EventArgs
	{
		/// <summary>
		/// Message is empty on success and holds the package name and error code on failure.
		/// </summary>
		public bool Success;
		public string Message;
 
		public SceneEventArgs( bool _Success, string _message )
		{
			Success = _Success;
			Message = _message;
		}
	};
	
	public class InitPackageArgs : EventArgs
	{
		public bool Success;
		public string Message;
 
		public InitPackageArgs( bool _Success, string _message )
		{
			Success = _Success;
			Message = _message;
		}
	};
	
	/// <summary>
	/// Selects which RequestArg subclass a request carries and which handler runs for it.
	/// </summary>
	protected enum TRequestType
	{
		EResource,
		EScene,
		EInitPackage,
	};

	/// <summary>
	/// Per-package loader that the coroutine drives through Update once per frame; each call
	/// advances at most one step of m_eStep and sets isDone once the package has a bundle or an
	/// error code. It writes only to the shared PackageRef, which is how coroutines waiting on the
	/// same package see the result.
	/// </summary>
	protected class PackageRefLoader : IDisposable
	{
		private PackageRef m_iPackageRef;
		private bool m_bDone;
		
		private string m_strSourcePath = string.Empty;
		private string m_strPackageName = string.Empty;
		
		private ThreadPriority m_priority = ThreadPriority.Normal;
		private string m_strDebugName = string.Empty;
		
		private enum TStep
		{
			ENone,
			EWaitLoadingFile,
			EReadingFile,
			EPreLoadBundle,
			EWaitLoadingTmpBundle,
			EWaitCreateBundleFromMemory,
			EWaitLoadingBundle
		}
		private TStep m_eStep = TStep.ENone;
		
		private WWW m_wwwData = null;
		
		private DataFile m_datFile = null;
		private byte[] m_byteInfo = null;
		private byte[] m_byteBundle = null;
		
		private string m_tmpFilePath = string.Empty;
		
		private WWW m_wwwBundle = null;
		private AssetBundleCreateRequest m_bundleLoadRequest = null;
		
		public PackageRefLoader( PackageRef packageRef, string sourcePath, string packageName, ThreadPriority priority, string strDebugName )
		{
			m_iPackageRef = packageRef;
			m_strSourcePath = sourcePath;
			m_strPackageName = packageName;
			
			m_priority = priority;
			m_strDebugName = strDebugName;
			// The loader starts in EReadingFile, so its first Update call runs ReadDatFileB.
			LoadDatFileA();
			
		}
		
		public void Update()
		{
			// Steps that wait on a WWW or bundle request check it on each call; once it is done
			// they record the bundle or an error code, set m_bDone and dispose the request.
			switch( m_eStep )
			{
			case TStep.EWaitLoadingFile:
				
				if ( m_wwwData.isDone )
				{
					if ( m_wwwData.error != null && m_wwwData.error.Length > 0 )
					{
						WiDebug.LogError( "download package error " + m_wwwData.error );
						m_iPackageRef.error = PackageLoader.EDownloadError;
						m_bDone = true;
					}
					else
					{
						m_datFile = new DataFile( m_wwwData.bytes, m_wwwData.url, m_strDebugName );
						if ( !m_datFile.valid )
						{
							m_iPackageRef.error = PackageLoader.EFileError;
							m_bDone = true;
						}
						else
						{
							m_eStep = TStep.EReadingFile;
						}
					}
					m_wwwData.Dispose();
					m_wwwData = null;
				}	
				
				break;
			case TStep.EReadingFile:
				ReadDatFileB();
				break;
			case TStep.EPreLoadBundle:
				PreLoadBundle();
				break;
			case TStep.EWaitLoadingTmpBundle:
				if ( m_wwwBundle.isDone )
				{
					System.IO.File.Delete(m_tmpFilePath);
					if ( m_wwwBundle.error != null && m_wwwBundle.error.Length > 0 )
					{
						WiDebug.LogError( "read tmp package error " + m_strPackageName + " error: " + m_wwwBundle.error );
						m_iPackageRef.error = PackageLoader.ETmpFileError;
						m_bDone = true;
					}
					else
					{
						m_iPackageRef.bundle = m_wwwBundle.assetBundle;
						
						CheckPackageValid();
						
						m_bDone = true;
					}
					m_wwwBundle.Dispose();
					m_wwwBundle = null;
				}
				break;
			case TStep.EWaitCreateBundleFromMemory:
				if ( m_bundleLoadRequest.isDone )
				{
					m_iPackageRef.bundle = m_bundleLoadRequest.assetBundle;
					m_bundleLoadRequest = null;
					
					CheckPackageValid();
					
					m_bDone = true;
				}
				break;
			case TStep.EWaitLoadingBundle:
				if ( m_wwwBundle.isDone )
				{
					if ( m_wwwBundle.error != null && m_wwwBundle.error.Length > 0 )
					{
						WiDebug.LogError( "read package error " + m_strPackageName + " error: " + m_wwwBundle.error );
						m_iPackageRef.error = PackageLoader.EBundleFileError;
						m_bDone = true;
					}
					else
					{
						m_iPackageRef.bundle = m_wwwBundle.assetBundle;
						
						CheckPackageValid();
						
						m_bDone = true;
					}	
					m_wwwBundle.Dispose();
					m_wwwBundle = null;
				}
				break;
			}
		}
		
		/// <summary>
		/// Releases any request or file still held and nulls each field, so a second call does
		/// nothing more.
		/// </summary>
		public void Dispose()
		{
			if ( m_wwwData != null )
			{
				m_wwwData.Dispose();
				m_wwwData = null;
			}
			if ( m_datFile != null )
			{
				m_datFile.Close();
				m_datFile = null;
			}
			m_byteInfo = null;
			m_byteBundle = null;
			
			m_tmpFilePath = string.Empty;
			
			if ( m_wwwBundle != null )
			{
				m_wwwBundle.Dispose();
				m_wwwBundle = null;
			}
			m_bundleLoadRequest = null;
		}
		
		public bool isDone
		{
			get
			{
				return m_bDone;
			}
		}
		
		public int error
		{
			get
			{
				// Reads the shared PackageRef, so it reflects the error code this loader set.
				return m_iPackageRef.error;
			}
		}
		
		public PackageRef package
		{
			get
			{
				return m_iPackageRef;
			}
		}
		
		private void LoadDatFile()
		{
			if ( m_strSourcePath.Contains("file://") || m_strSourcePath.Contains("http://") )
			{
				m_wwwData = new WWW( m_strSourcePath + m_strPackageName + DATA_EXT );
				
				m_eStep = TStep.EWaitLoadingFile;
			}
			else
			{
				m_datFile = new DataFile( m_strSourcePath + m_strPackageName + DATA_EXT, m_strDebugName );
				if ( !m_datFile.valid )
				{
					m_iPackageRef.error = PackageLoader.EFileError;
					m_bDone = true;
				}
				else
				{
					m_eStep = TStep.EReadingFile;
				}
			}
		}
		
		private void LoadDatFileA()
		{
			m_eStep = TStep.EReadingFile;
		}
		
		private void ReadDatFile()
		{
			m_byteInfo = m_datFile.ReadFile();
			ReadPackageInfo( m_iPackageRef, m_byteInfo );
			m_byteInfo = null;
			
			m_byteBundle = m_datFile.ReadFile();
			m_datFile.Close();
			m_datFile = null;
			
			m_eStep = TStep.EPreLoadBundle;
		}
		
		private void ReadDatFileA()
		{
			DataFile infoFile = new DataFile( m_strSourcePath + m_strPackageName + PackageLoader.DATA_EXT + ".info", m_strDebugName );
			
			if ( infoFile.valid )
			{
				ReadPackageInfoNumber(m_iPackageRef, infoFile.ReadFile());
				ReadPackageInfo( m_iPackageRef, infoFile.ReadFile() );

				if ( SystemInfo.systemMemorySize < 700 )
				{
					m_wwwBundle = WWW.LoadFromCacheOrDownload( Global.LOCAL_FILE_PATH_ROOT +
					                                          m_strSourcePath + m_strPackageName + PackageLoader.DATA_EXT,
					         	m_iPackageRef.verNumber);
				}
				else
				{
					m_wwwBundle = new WWW( Global.LOCAL_FILE_PATH_ROOT + m_strSourcePath + m_strPackageName + PackageLoader.DATA_EXT );
				}
					
					
				m_wwwBundle.threadPriority = m_priority;
				m_eStep = TStep.EWaitLoadingBundle;
				
				infoFile.Close();
			}
			else
			{
				infoFile.Close();
				m_iPackageRef.error = PackageLoader.EFileInfoError;
				m_bDone = true;
			}
		}
		
		/// <summary>
		/// Reads "&lt;SourcePath&gt;&lt;name&gt;.bytes.info", whose first block is the version
		/// number and second the dependency list, then opens "&lt;SourcePath&gt;&lt;name&gt;.bytes"
		/// with AssetBundle.CreateFromFile in the same call. Either way the loader finishes in this
		/// one step: a missing info file gives EFileInfoError, and a null bundle gives
		/// EPackageError through CheckPackageValid.
		/// </summary>
		private void ReadDatFileB()
		{
			DataFile infoFile = new DataFile( m_strSourcePath + m_strPackageName + ".bytes.info", m_strDebugName );
			
			if ( infoFile.valid )
			{
				ReadPackageInfoNumber(m_iPackageRef, infoFile.ReadFile());
				ReadPackageInfo( m_iPackageRef, infoFile.ReadFile() );
				m_iPackageRef.bundle = AssetBundle.CreateFromFile(m_strSourcePath + m_strPackageName + PackageLoader.DATA_EXT);

				CheckPackageValid();
						
				infoFile.Close();
				m_bDone = true;
				
			}
			else
			{
				infoFile.Close();
				m_iPackageRef.error = PackageLoader.EFileInfoError;
				m_bDone = true;
			}
		}
		
		private void PreLoadBundle()
		{
		    bool bAndroidMemoryIsCompress = false;
			
			if ( bAndroidMemoryIsCompress )
			{
				m_tmpFilePath = Application.temporaryCachePath + "/" + m_strPackageName + ".dat";
         	
				File.WriteAllBytes( m_tmpFilePath, m_byteBundle );
				m_byteBundle = null;
				
				m_wwwBundle = new WWW( "file://" + m_tmpFilePath );
				m_wwwBundle.threadPriority = m_priority;
				
				m_eStep = TStep.EWaitLoadingTmpBundle;
			}
			else
			{
				m_bundleLoadRequest = AssetBundle.CreateFromMemory(m_byteBundle);
				m_byteBundle = null;
				
				m_eStep = TStep.EWaitCreateBundleFromMemory;
			}
		}
		
		private void CheckPackageValid()
		{
			// Turns a null bundle into EPackageError, so coroutines polling this package see it as
			// finished and failed.
			if ( m_iPackageRef.bundle == null )
			{
				WiDebug.LogError( "get package error " + m_iPackageRef.name );
				m_iPackageRef.error = PackageLoader.EPackageError;
			}
		}
	};
}
