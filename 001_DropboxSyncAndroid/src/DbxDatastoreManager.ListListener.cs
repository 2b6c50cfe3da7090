using Android.Runtime;

namespace DropboxSync.Android
{
    public partial class DBDatastoreManager
    {
        public partial interface IListListener
        {
            // Metadata.xml XPath method reference: path="/api/package[@name='com.dropbox.sync.android']/class[@name='DbxDatastoreManager']/interface[@name='DbxDatastoreManager.ListListener']/method[@name='onDatastoreListChange' and count(parameter)=1 and parameter[1][@type='com.dropbox.sync.android.DbxDatastoreManager']]"
            [Register ("onDatastoreListChange", "(Lcom/dropbox/sync/android/DbxDatastoreManager;)V", "GetOnDatastoreListChange_Lcom_dropbox_sync_android_DbxDatastoreManager_Handler:DropboxSync.Android.DBDatastoreManager/IListListenerInvoker, DropboxSync.Android")]
            void OnDatastoreListChange (global::DropboxSync.Android.DBDatastoreManager p0);
        }

    }
}
