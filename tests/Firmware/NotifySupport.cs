using System.Drawing;
using System.Drawing.Imaging;
using TelriVik.Firmware;

namespace Tests.Firmware
{
    internal static class NotifySupport
    {
        /// <summary>
        /// Installs the picture of the notify-setting dialog's refresh button (a blank one), which the
        /// dialog loads when it is created.
        /// </summary>
        public static void InstallRefreshPicture()
        {
            new Bitmap(1, 1).Save(FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdImage) + ActionInfoFirmware.Instance.strRefreshImg, ImageFormat.Png);
        }
    }
}
