/*
 * Maps Java class names from three Java packages to the managed wrapper types that represent them,
 * so the runtime can pick the right managed type when a Java object crosses into managed code.
 * RegisterPackages hands the runtime each package prefix together with a converter delegate. When
 * the runtime meets a class from one of those packages, it calls the matching converter. The
 * converter builds its mapping table on first use and passes it to the shared Lookup helper.
 * Lookup turns the mapped name into a Type.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	/* This class helps register the managed types of this library with the
	 * supporting managed runtime layer. The RegisterPackages function can be
	 * used to ensure registration has occurred.
	 */
	internal class __TypeRegistrations {

		/// <summary>
		/// Mapping table for the client2 package. It stays null until the first lookup in that
		/// package and is reused after that.
		/// </summary>
		static string[] package_com_dropbox_client2_android_mappings;
		/// <summary>
		/// Mapping table for the sync package. It is filled lazily in the same way as the client2
		/// table.
		/// </summary>
		static string[] package_com_dropbox_sync_android_mappings;
		/// <summary>
		/// Mapping table for the analytics package, filled lazily like the others.
		/// </summary>
		static string[] package_com_dropbox_sync_android_analytics_mappings;

		/// <summary>
		/// Must run before the runtime can resolve these Java classes. Calling it only registers
		/// the converters; no mapping table is built until a class from one of the packages is
		/// actually looked up.
		/// </summary>
		public static void RegisterPackages ()
		{
			// The arrays are paired by position. The first prefix goes with the first
			// converter and the second with the second, so reordering one array without the other
			// would send lookups to the wrong table.
			TypeManager.RegisterPackages (
					new [] { "com/dropbox/client2/android", "com/dropbox/sync/android", "com/dropbox/sync/android/analytics" },
					new Converter<string, Type>[] {	lookup_com_dropbox_client2_android_package, lookup_com_dropbox_sync_android_package, lookup_com_dropbox_sync_android_analytics_package	});
		}

		/// <summary>
		/// Shared by both converters. It gets a table of "javaName:managedName" entries and the
		/// slash-separated Java class name, and returns the managed Type, or null when the class
		/// has no entry.
		/// </summary>
		static global::System.Type Lookup (string[] mappings, string javaType)
		{
			// Yields only the managed type name as a string, not a Type, so the name still has to
			// be resolved below.
			string type = TypeManager.LookupTypeMapping (mappings, javaType);
			
			// A Java class with no entry in the table gets null instead of an exception, so the
			// runtime can fall back to other handling.
			if (type == null)
				return null;
			
			// The name is not assembly-qualified. Type.GetType therefore searches the calling
			// assembly and the core library, and returns null rather than throwing if nothing
			// matches.
			return global::System.Type.GetType (type);
		}

		/// <summary>
		/// Converter for the client2 package, which holds a single mapping for its authentication
		/// activity.
		/// </summary>
		static global::System.Type lookup_com_dropbox_client2_android_package (string klass)
		{
			// The table is built only on the first call. An application that never meets a class
			// from this package never allocates it.
			if (package_com_dropbox_client2_android_mappings == null) {
				
				// Each entry joins a Java name in slash form and a managed full name with a colon.
				// For example, "com/dropbox/client2/android/AuthActivity" resolves to
				// DropboxSync.Android.Client2.AuthActivity.
				package_com_dropbox_client2_android_mappings = new string [] {
						"com/dropbox/client2/android/AuthActivity:DropboxSync.Android.Client2.AuthActivity",
				};
			}

			// The table is fully built at this point, so every call after the first goes straight
			// to the lookup.
			return Lookup (package_com_dropbox_client2_android_mappings, klass);
		}

		/// <summary>
		/// Converter for the sync package. It covers accounts, datastores, files, the sync service
		/// and the exception hierarchy.
		/// </summary>
		static global::System.Type lookup_com_dropbox_sync_android_package (string klass)
		{
			// This uses the same build-once pattern as the client2 converter. The array is
			// allocated on the first lookup in this package and reused afterwards.
			if (package_com_dropbox_sync_android_mappings == null) {
				
				// Entries are listed sorted by Java name. An inner Java class marked with '$' maps
				// to a managed nested name marked with '/'. For example,
				// "DbxAccount$ObsoleteDataException" maps to "DBAccount/ObsoleteDataException".
				// The Dbx prefix mostly becomes DB, but DbxPrincipal keeps its name.
				// DbxFileSystem$PathListener$Mode becomes the single nested name PathListenerMode.
				package_com_dropbox_sync_android_mappings = new string [] {
						"com/dropbox/sync/android/AnalyticsEvent:DropboxSync.Android.AnalyticsEvent",
						"com/dropbox/sync/android/CoreClient:DropboxSync.Android.CoreClient",
						"com/dropbox/sync/android/CoreClient$Factory:DropboxSync.Android.CoreClient/Factory",
						"com/dropbox/sync/android/DbxAccount:DropboxSync.Android.DBAccount",
						"com/dropbox/sync/android/DbxAccount$ObsoleteDataException:DropboxSync.Android.DBAccount/ObsoleteDataException",
						"com/dropbox/sync/android/DbxAccountInfo:DropboxSync.Android.DBAccountInfo",
						"com/dropbox/sync/android/DbxAccountInfo$QuotaInfo:DropboxSync.Android.DBAccountInfo/QuotaInfo",
						"com/dropbox/sync/android/DbxAccountManager:DropboxSync.Android.DBAccountManager",
						"com/dropbox/sync/android/DbxAccountManager$AppConfigStrings:DropboxSync.Android.DBAccountManager/AppConfigStrings",
						"com/dropbox/sync/android/DbxAccountManager$ConfigurationMismatchException:DropboxSync.Android.DBAccountManager/ConfigurationMismatchException",
						"com/dropbox/sync/android/DbxAtom:DropboxSync.Android.DBAtom",
						"com/dropbox/sync/android/DbxAuthActivity:DropboxSync.Android.DBAuthActivity",
						"com/dropbox/sync/android/DbxDatastore:DropboxSync.Android.DBDatastore",
						"com/dropbox/sync/android/DbxDatastore$Role:DropboxSync.Android.DBDatastore/Role",
						"com/dropbox/sync/android/DbxDatastoreInfo:DropboxSync.Android.DBDatastoreInfo",
						"com/dropbox/sync/android/DbxDatastoreManager:DropboxSync.Android.DBDatastoreManager",
						"com/dropbox/sync/android/DbxDatastoreManager$Factory:DropboxSync.Android.DBDatastoreManager/Factory",
						"com/dropbox/sync/android/DbxDatastoreStatus:DropboxSync.Android.DBDatastoreStatus",
						"com/dropbox/sync/android/DbxException:DropboxSync.Android.DBException",
						"com/dropbox/sync/android/DbxException$AlreadyOpen:DropboxSync.Android.DBException/AlreadyOpen",
						"com/dropbox/sync/android/DbxException$Cancelled:DropboxSync.Android.DBException/Cancelled",
						"com/dropbox/sync/android/DbxException$Disallowed:DropboxSync.Android.DBException/Disallowed",
						"com/dropbox/sync/android/DbxException$DiskSpace:DropboxSync.Android.DBException/DiskSpace",
						"com/dropbox/sync/android/DbxException$Exists:DropboxSync.Android.DBException/Exists",
						"com/dropbox/sync/android/DbxException$FileIO:DropboxSync.Android.DBException/FileIO",
						"com/dropbox/sync/android/DbxException$Interrupted:DropboxSync.Android.DBException/Interrupted",
						"com/dropbox/sync/android/DbxException$InvalidOperation:DropboxSync.Android.DBException/InvalidOperation",
						"com/dropbox/sync/android/DbxException$Network:DropboxSync.Android.DBException/Network",
						"com/dropbox/sync/android/DbxException$NetworkConnection:DropboxSync.Android.DBException/NetworkConnection",
						"com/dropbox/sync/android/DbxException$NetworkTimeout:DropboxSync.Android.DBException/NetworkTimeout",
						"com/dropbox/sync/android/DbxException$NotFound:DropboxSync.Android.DBException/NotFound",
						"com/dropbox/sync/android/DbxException$NoThumb:DropboxSync.Android.DBException/NoThumb",
						"com/dropbox/sync/android/DbxException$PackageManagerOperationFailedException:DropboxSync.Android.DBException/PackageManagerOperationFailedException",
						"com/dropbox/sync/android/DbxException$Parent:DropboxSync.Android.DBException/Parent",
						"com/dropbox/sync/android/DbxException$Quota:DropboxSync.Android.DBException/Quota",
						"com/dropbox/sync/android/DbxException$ReadOnly:DropboxSync.Android.DBException/ReadOnly",
						"com/dropbox/sync/android/DbxException$Request:DropboxSync.Android.DBException/Request",
						"com/dropbox/sync/android/DbxException$Response:DropboxSync.Android.DBException/Response",
						"com/dropbox/sync/android/DbxException$RetryLater:DropboxSync.Android.DBException/RetryLater",
						"com/dropbox/sync/android/DbxException$Server:DropboxSync.Android.DBException/Server",
						"com/dropbox/sync/android/DbxException$Ssl:DropboxSync.Android.DBException/Ssl",
						"com/dropbox/sync/android/DbxException$Unauthorized:DropboxSync.Android.DBException/Unauthorized",
						"com/dropbox/sync/android/DbxFields:DropboxSync.Android.DBFields",
						"com/dropbox/sync/android/DbxFields$AtomType:DropboxSync.Android.DBFields/AtomType",
						"com/dropbox/sync/android/DbxFields$MemFieldListOps:DropboxSync.Android.DBFields/MemFieldListOps",
						"com/dropbox/sync/android/DbxFields$SubclassInit:DropboxSync.Android.DBFields/SubclassInit",
						"com/dropbox/sync/android/DbxFields$ValueType:DropboxSync.Android.DBFields/ValueType",
						"com/dropbox/sync/android/DbxFile:DropboxSync.Android.DBFile",
						"com/dropbox/sync/android/DbxFile$StreamExclusionException:DropboxSync.Android.DBFile/StreamExclusionException",
						"com/dropbox/sync/android/DbxFile$TrackedFileInputStream:DropboxSync.Android.DBFile/TrackedFileInputStream",
						"com/dropbox/sync/android/DbxFile$TrackedFileOutputStream:DropboxSync.Android.DBFile/TrackedFileOutputStream",
						"com/dropbox/sync/android/DbxFileInfo:DropboxSync.Android.DBFileInfo",
						"com/dropbox/sync/android/DbxFileStatus:DropboxSync.Android.DBFileStatus",
						"com/dropbox/sync/android/DbxFileStatus$PendingOperation:DropboxSync.Android.DBFileStatus/PendingOperation",
						"com/dropbox/sync/android/DbxFileSystem:DropboxSync.Android.DBFileSystem",
						"com/dropbox/sync/android/DbxFileSystem$ChooserFactory:DropboxSync.Android.DBFileSystem/ChooserFactory",
						"com/dropbox/sync/android/DbxFileSystem$CreatePref:DropboxSync.Android.DBFileSystem/CreatePref",
						"com/dropbox/sync/android/DbxFileSystem$Factory:DropboxSync.Android.DBFileSystem/Factory",
						"com/dropbox/sync/android/DbxFileSystem$PathListener$Mode:DropboxSync.Android.DBFileSystem/PathListenerMode",
						"com/dropbox/sync/android/DbxFileSystem$RevPref:DropboxSync.Android.DBFileSystem/RevPref",
						"com/dropbox/sync/android/DbxFileSystem$ThumbFormat:DropboxSync.Android.DBFileSystem/ThumbFormat",
						"com/dropbox/sync/android/DbxFileSystem$ThumbSize:DropboxSync.Android.DBFileSystem/ThumbSize",
						"com/dropbox/sync/android/DbxList:DropboxSync.Android.DBList",
						"com/dropbox/sync/android/DbxList$MemListOps:DropboxSync.Android.DBList/MemListOps",
						"com/dropbox/sync/android/DbxPath:DropboxSync.Android.DBPath",
						"com/dropbox/sync/android/DbxPath$InvalidPathException:DropboxSync.Android.DBPath/InvalidPathException",
						"com/dropbox/sync/android/DbxPrincipal:DropboxSync.Android.DbxPrincipal",
						"com/dropbox/sync/android/DbxRecord:DropboxSync.Android.DBRecord",
						"com/dropbox/sync/android/DbxRecord$RecordListOps:DropboxSync.Android.DBRecord/RecordListOps",
						"com/dropbox/sync/android/DbxRuntimeException:DropboxSync.Android.DBRuntimeException",
						"com/dropbox/sync/android/DbxRuntimeException$AccessDenied:DropboxSync.Android.DBRuntimeException/AccessDenied",
						"com/dropbox/sync/android/DbxRuntimeException$BadIndex:DropboxSync.Android.DBRuntimeException/BadIndex",
						"com/dropbox/sync/android/DbxRuntimeException$BadState:DropboxSync.Android.DBRuntimeException/BadState",
						"com/dropbox/sync/android/DbxRuntimeException$BadType:DropboxSync.Android.DBRuntimeException/BadType",
						"com/dropbox/sync/android/DbxRuntimeException$Cache:DropboxSync.Android.DBRuntimeException/Cache",
						"com/dropbox/sync/android/DbxRuntimeException$Closed:DropboxSync.Android.DBRuntimeException/Closed",
						"com/dropbox/sync/android/DbxRuntimeException$Deleted:DropboxSync.Android.DBRuntimeException/Deleted",
						"com/dropbox/sync/android/DbxRuntimeException$IllegalArgument:DropboxSync.Android.DBRuntimeException/IllegalArgument",
						"com/dropbox/sync/android/DbxRuntimeException$Internal:DropboxSync.Android.DBRuntimeException/Internal",
						"com/dropbox/sync/android/DbxRuntimeException$Memory:DropboxSync.Android.DBRuntimeException/Memory",
						"com/dropbox/sync/android/DbxRuntimeException$NotCached:DropboxSync.Android.DBRuntimeException/NotCached",
						"com/dropbox/sync/android/DbxRuntimeException$Shutdown:DropboxSync.Android.DBRuntimeException/Shutdown",
						"com/dropbox/sync/android/DbxRuntimeException$SizeLimit:DropboxSync.Android.DBRuntimeException/SizeLimit",
						"com/dropbox/sync/android/DbxRuntimeException$System:DropboxSync.Android.DBRuntimeException/System",
						"com/dropbox/sync/android/DbxSyncService:DropboxSync.Android.DBSyncService",
						"com/dropbox/sync/android/DbxSyncService$ActivityTracker:DropboxSync.Android.DBSyncService/ActivityTracker",
						"com/dropbox/sync/android/DbxSyncService$ActivityTracker$Connection:DropboxSync.Android.DBSyncService/ActivityTracker/Connection",
						"com/dropbox/sync/android/DbxSyncService$ActivityTracker$State:DropboxSync.Android.DBSyncService/ActivityTracker/State",
						"com/dropbox/sync/android/DbxSyncService$LocalBinder:DropboxSync.Android.DBSyncService/LocalBinder",
						"com/dropbox/sync/android/DbxSyncService$NetworkReceiver:DropboxSync.Android.DBSyncService/NetworkReceiver",
						"com/dropbox/sync/android/DbxSyncStatus:DropboxSync.Android.DBSyncStatus",
						"com/dropbox/sync/android/DbxSyncStatus$OperationStatus:DropboxSync.Android.DBSyncStatus/OperationStatus",
						"com/dropbox/sync/android/DbxTable:DropboxSync.Android.DBTable",
						"com/dropbox/sync/android/DbxTable$QueryResult:DropboxSync.Android.DBTable/QueryResult",
						"com/dropbox/sync/android/DbxTable$ResolutionRule:DropboxSync.Android.DBTable/ResolutionRule",
						"com/dropbox/sync/android/DbxValue:DropboxSync.Android.DBValue",
				};
			}

			// Returns null for any sync-package class that has no entry in the table above.
			return Lookup (package_com_dropbox_sync_android_mappings, klass);
		}

		/// <summary>
		/// Converter for the analytics package, which holds the HTTP request events.
		/// </summary>
		static global::System.Type lookup_com_dropbox_sync_android_analytics_package (string klass)
		{
			if (package_com_dropbox_sync_android_analytics_mappings == null) {
				package_com_dropbox_sync_android_analytics_mappings = new string [] {
						"com/dropbox/sync/android/analytics/HttpRequestEvents:Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents",
						"com/dropbox/sync/android/analytics/HttpRequestEvents$Completed:Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents/Completed",
						"com/dropbox/sync/android/analytics/HttpRequestEvents$Error:Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents/Error",
						"com/dropbox/sync/android/analytics/HttpRequestEvents$HttpMethod:Com.Dropbox.Sync.Android.Analytics.HttpRequestEvents/HttpMethod",
				};
			}

			return Lookup (package_com_dropbox_sync_android_analytics_mappings, klass);
		}
	}
}
