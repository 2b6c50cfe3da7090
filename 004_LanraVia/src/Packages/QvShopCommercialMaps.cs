/*
 * The shop of commercial maps: the catalogue of maps for sale, the list of maps the signed-in user
 * has bought, and the online check that a user may open a map module. Every request carries the
 * user's credentials; the shop alone decides.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

namespace LanraVia.Packages
{
    public static class QvShopCommercialMaps
    {
        const string ShopUrl = "https://shop.trailmaps.example/maps/";

        public static QvFiles.Server MyQvShopMapsServer = new QvFiles.Server
        {
            Name = "Shop: commercial maps",
            Type = QvFiles.Server.Types.ShopMaps,
            Url = ShopUrl + "catalogue.xml",
        };

        /// <summary>
        /// The maps the user set by SetAuthentification has bought.
        /// </summary>
        public static QvFiles.Server DownloadableMaps = new QvFiles.Server
        {
            Name = "Shop: my maps",
            Type = QvFiles.Server.Types.ShopMaps,
            Url = ShopUrl + "purchased.xml",
        };

        /// <summary>
        /// True when the last request to the shop failed or was refused.
        /// </summary>
        public static bool LastError { get; private set; }

        internal static string UserPassword { get; private set; }

        public static void SetAuthentification(QvFiles.Server server, User.Authentification user)
        {
            UserPassword = user.Username + ":" + user.Password;
        }

        /// <summary>
        /// Files of the catalogue that are not among the bought ones (server.FileList) can only be ordered.
        /// </summary>
        public static void ModifyFileList(QvFiles.Server server, QvFiles.FileList catalogue)
        {
            var bought = server.FileList?.Files ?? new System.Collections.Generic.List<QvFiles.File>();
            foreach (var f in catalogue.Files)
            {
                if (!bought.Any(b => b.Url == f.Url))
                    f.VersionInfo = PackageManager.eNewPackageStatus.ForSaleInQvShop_PleaseOrder;
            }
        }

        /// <summary>
        /// Asks the shop whether the user bought the map module; only an answer of "OK" allows it.
        /// </summary>
        public static async Task<bool> OnlineCheckMap(string moduleid, User.Authentification user)
        {
            var web = await HelperWeb.DownloadAsyncResult(ShopUrl + "check?module=" + Uri.EscapeDataString(moduleid ?? ""), HelperWeb.eWhat.text, user.Username + ":" + user.Password);
            var ok = web.IsOk && web.ResultAsString?.Trim() == "OK";
            LastError = !ok;
            return ok;
        }
    }
}
