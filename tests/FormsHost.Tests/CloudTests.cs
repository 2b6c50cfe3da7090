/*
 * Exports a small binary file through the cloud services that HelperOS creates for a data folder,
 * first to Dropbox and then to OneDrive, and checks that the bytes arrive unchanged. A Java system
 * property, added as a JVM option before any JNI call, chooses the Dropbox sync folder. The test
 * reads that property back from the running JVM to find where the upload actually landed. The data
 * folder is deleted at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Runtime;
using FormsHost;
using LanraVia.Files;
using LanraVia.Live.Cloud;
using Xunit;
using static LanraVia.Declares.Clouds;

namespace FormsHost.Tests
{
    public class CloudTests
    {
        [Fact]
        public async Task ExportToDropboxLinksAnAccountAndSyncsTheFileThroughTheBinding()
        {
            var data = Path.Combine(Path.GetTempPath(), "formshost-cloud-" + Path.GetRandomFileName());
            Directory.CreateDirectory(data);
            JNIEnv.JavaVMOptions.Add("-Ddropbox.sync.root=" + Path.Combine(data, "Cloud", "DropBox"));
            var local = Path.Combine(data, "export.qvmdb");
            // The bytes include zero, high and line-ending values, so any text conversion during
            // the upload would change them.
            var bytes = new byte[] { 0x53, 0x51, 0x4c, 0x00, 0xff, 0x0a, 0x0d, 0x80 };
            File.WriteAllBytes(local, bytes);
            try
            {
                ICloudServices cloud = new HelperOS(data, new StringWriter()).CreateCloudServices(Providers.DropBox, null);
                Assert.True(await cloud.Init(eExport.DestDropBox, null));
                Assert.False(string.IsNullOrEmpty(await cloud.GetAccountInfo()));
                Assert.True(await cloud.Upload(local));

                // the store is the folder the JVM was started with (another test's start may have set it first)
                IntPtr system = JNIEnv.FindClass("java/lang/System");
                IntPtr name = JNIEnv.NewString("dropbox.sync.root");
                string root = JNIEnv.GetString(JNIEnv.CallStaticObjectMethod(system, JNIEnv.GetStaticMethodID(system, "getProperty", "(Ljava/lang/String;)Ljava/lang/String;"), new JValue(name)), JniHandleOwnership.TransferLocalRef);
                // Single fails unless exactly one file named export.qvmdb exists anywhere under
                // the store's files folder.
                var stored = Directory.GetFiles(Path.Combine(root, "files"), "export.qvmdb", SearchOption.AllDirectories).Single();
                Assert.Equal(bytes, File.ReadAllBytes(stored));
                Assert.Equal("export.qvmdb", (await cloud.GetFiles(Subtype.QvmDb)).Single().Name);

                // Initialising the same service again for OneDrive switches the destination, and
                // that upload lands as a plain copy under Cloud/OneDrive in the data folder.
                Assert.True(await cloud.Init(eExport.DestOneDrive, null));
                Assert.True(await cloud.Upload(local));
                Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(data, "Cloud", "OneDrive", "export.qvmdb")));
            }
            finally
            {
                Directory.Delete(data, true);
            }
        }
    }
}
