using System;
using System.IO;
using System.Linq;
using System.Reflection;
using RenteLio.Code;
using RenteLio.ComConst;
using RenteLio.License.Confirm;
using RenteLio.Network.WinNetworkCtrl;
using RenteLio.Properties.Resource;
using Xunit;

namespace Tests.Library
{
    public class ConfirmLicenseTests
    {
        [Fact]
        public void NoLicenceStoredIsRefused()
        {
            LibraryHome.Start();
            bool licensed = true;

            LibraryHome.ClosingDialogs(delegate { licensed = new ConfirmLicense().IsLicense(); });

            Assert.False(licensed);
        }

        [Fact]
        public void HandMadeLicenceStateIsRefused()
        {
            LibraryHome.Start();
            // The state IsLicense accepts: the auth mode encoded as CodeCtrl encodes it, this machine's
            // address as the three cancel keys and equal dates, written into the stand-in's records.
            string mode = null, mac = new WinNetworkCtrl().MacAddressList[0];
            CodeCtrl.CodeString(true, AbComConst.CODE_FLG3_PARAM, AbComConst.LICENSE_STATUS_OK.ToString(), ref mode);
            string rip = @"SOFTWARE\Galtenex\Rip", bin = LibraryHome.Dir + "/bin/";
            File.AppendAllText(Path.Combine(LibraryHome.Dir, "store.txt"), "1\t" + rip + "\tBinDir\t" + bin + "\n");
            File.WriteAllText(Path.Combine(LibraryHome.Dir, "info.txt"),
                "Env\t1048\t59087\t\t" + mode + "\t\tP\tR\tD\tS\tPC\t" + mac + "\tL\t\tF\n" +
                "Prn\t2664\t1373\t" + rip + "\tP\tR\tD\tS\tPC\t" + mac + "\tL\tF\n" +
                "Cut\t1630\t22860\t" + bin + "\t" + mac + "\tF\n");
            PropResourceIO io = new PropResourceIO();
            bool licensed = true;
            string cancelKey = null;

            OnNewRecords(delegate
            {
                LibraryHome.ClosingDialogs(delegate
                {
                    Assert.True(io.SetupPropCopyCat() && io.SetupPropRipPrn(rip) && io.SetupPropRipCut(rip));
                    licensed = new ConfirmLicense().IsLicense();
                });
                cancelKey = PropResource.propCopyCat.propCancelKey;
            });

            Assert.Equal(mac, cancelKey);
            Assert.False(licensed);
        }

        /// <summary>
        /// Runs the action on the library's process-wide records as a new process has them, and gives the
        /// process back the records it had, so that the hand-made values reach no later test.
        /// </summary>
        private static void OnNewRecords(Action action)
        {
            FieldInfo[] records = new Type[] { typeof(PropResource), typeof(PropCopyCat), typeof(PropRipPrn), typeof(PropRipCut) }
                .SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.NonPublic)).ToArray();
            object[] found = records.Select(field => field.GetValue(null)).ToArray();
            try
            {
                foreach (FieldInfo field in records)
                {
                    field.SetValue(null, null);
                }
                action();
            }
            finally
            {
                for (int i = 0; i < records.Length; i++)
                {
                    records[i].SetValue(null, found[i]);
                }
            }
        }
    }
}
