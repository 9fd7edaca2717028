using System;
using System.IO;
using System.Reflection;
using TelriVik.Firmware;

namespace Tests.Firmware
{
    /// <summary>
    /// A Step3 printer for the simulated printer's state file (stubs/native/printer.c): the Step3 model (the
    /// model name PrinterConditionManager gives Model300000), maintenance flags marking a Step3 device (0x20) of
    /// parameter step 2 (0x01), idle until ModeChangeFunction puts it in update mode; and the picture of its
    /// initialize operation that the Step3 pages show.
    /// </summary>
    internal static class Step3Printer
    {
        public const string Model = "300000";

        public static string State(string firmware)
        {
            return "model=" + Model + "\nfirmware=" + firmware + "\nserial=SN0003\nkind=33\nparameters=printer.prm\n";
        }

        /// <summary>
        /// Serves the parameter definitions of the printer's firmware (1.00) under the name the download unpacks
        /// a printer's own ones from: the archive's name with "zip" for the parameter extension (FileDataOldPRM).
        /// </summary>
        public static void OldPrmAsZip(FirmwareHome home)
        {
            File.Copy(Path.Combine(home.Catalogue, "m1_100.fwp"), Path.Combine(home.Catalogue, "m1_100.zip"));
            string catalogue = Path.Combine(home.Catalogue, "catalogue.xml");
            File.WriteAllText(catalogue, File.ReadAllText(catalogue).Replace("prm=\"m1_100.fwp\"", "prm=\"m1_100.zip\""));
        }

        /// <summary>
        /// Saves a blank picture under the name FileResourceCtrl gives for the model's initialize operation: the
        /// environment folder, the separator, the key and the extension (hidden strings, runs of '_').
        /// </summary>
        public static void InitializePicture()
        {
            string key = new PrinterConditionManager().create(Model).InitializeOperation;
            Type table = typeof(WzdMainForm).Assembly.GetType("FirmwareUpdate.StringTable");
            string separator = (string)table.GetMethod("DecodeSegment062", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            string[] extensions = (string[])typeof(FileResourceCtrl).GetField("extensions", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(FileResourceCtrl.Instance);
            new System.Drawing.Bitmap(1, 1).Save(FileResourceCtrl.Instance.GetFolderNamePath(FileResourceCtrl.FolderID.fdEnv) + separator + key + extensions[2], System.Drawing.Imaging.ImageFormat.Png);
        }
    }
}
