/*
 * Static predicates read the shared ActionInfoFirmware.Instance state (step number, URLs and
 * version strings) and answer yes/no questions about which files and steps the firmware update
 * needs. None of them write that state, so they can be called in any order, but each sees whatever
 * the singleton holds at that moment. IsUPloadParameter builds on IsConvertParameter. The two
 * version checks parse strings as doubles, so unparsable text throws.
 */
using TelriVik.AppFirmware;
using TelriVik.Printer.Utility;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    public class StepConditionConfirm
    {
        public static bool IsPRMFileGet()
        {
            bool isPRMGet = false;

            // A step of 2 or more gives true whatever the URLs hold. Step 1 depends on the
            // converter URL. Step 0 or below stays false.
            if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)
            {
                isPRMGet = true;
            }
            else
            {
                if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1)
                {
                    // This is the same non-null, non-empty test as IsConverterWebGet. For example,
                    // step 1 with an empty New_converterUrl gives false.
                    if (ActionInfoFirmware.Instance.New_converterUrl != null && !ActionInfoFirmware.Instance.New_converterUrl.Equals(""))
                    {
                        isPRMGet = true;
                    }
                    else
                    {
                        isPRMGet = false;
                    }
                }
            }

            return isPRMGet;
        }

        public static bool IsOldPRMFileWebGet()
        {
            bool isOldFileGet = false;

            if (ActionInfoFirmware.Instance.Old_prmUrl != null && !ActionInfoFirmware.Instance.Old_prmUrl.Equals(""))
            {
                isOldFileGet = true;
            }

            return isOldFileGet;
        }

        public static bool IsNewPRMFileWebGet()
        {
            bool isNewPrmFileGet = false;

            // This is true only for a non-null, non-empty URL that also differs, by ordinal
            // comparison, from both StringTable strings.
            if (ActionInfoFirmware.Instance.New_prmUrl != null && !ActionInfoFirmware.Instance.New_prmUrl.Equals("") && !ActionInfoFirmware.Instance.New_prmUrl.Equals(StringTable.DecodeText090()) && !ActionInfoFirmware.Instance.New_prmUrl.Equals(StringTable.DecodeText091()))
            {
                isNewPrmFileGet = true;
            }

            return isNewPrmFileGet;
        }

        public static bool IsSamePRMFile()
        {
            bool bSamePRMFile = false;

            // A null New_prmUrl gives false; a null Old_prmUrl with a non-null New_prmUrl gives
            // false.
            if (ActionInfoFirmware.Instance.New_prmUrl != null && ActionInfoFirmware.Instance.New_prmUrl.Equals(ActionInfoFirmware.Instance.Old_prmUrl))
            {
                bSamePRMFile = true;
            }

            return bSamePRMFile;
        }

        public static bool IsConverterWebGet()
        {
            bool isNewConverterGet = false;

            if (ActionInfoFirmware.Instance.New_converterUrl != null && !ActionInfoFirmware.Instance.New_converterUrl.Equals(""))
            {
                isNewConverterGet = true;
            }

            return isNewConverterGet;
        }

        public static bool IsUPloadParameter()
        {
            bool isUploadParam = false;

            // Unlike IsPRMFileGet, only step 2 qualifies outright here. Step 3 gives false, and
            // step 1 needs IsConvertParameter to be true.
            if (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2 || (ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1 && IsConvertParameter()))
            {
                isUploadParam = true;
            }

            return isUploadParam;
        }

        public static bool IsConvertParameter()
        {
            bool isConvertParam = false;

            // When the max version equals the StringTable string, nothing is parsed and the result
            // is false. A null max version throws at Equals.
            if (!ActionInfoFirmware.Instance.New_converterReqMaxVersion.Equals(StringTable.DecodeText120()))
            {
                // double.Parse uses the invariant culture, so a version such as "1.10" reads as 1.1
                // and sorts below 1.9; both strings must parse or this throws.
                double nowVersion = double.Parse(ActionInfoFirmware.Instance.PrinterFWVersion, System.Globalization.CultureInfo.InvariantCulture);
                double newVersion = double.Parse(ActionInfoFirmware.Instance.New_converterReqMaxVersion, System.Globalization.CultureInfo.InvariantCulture);

                // The bound is inclusive: firmware 1.5 against a max of 1.5 gives true, while
                // firmware 1.6 gives false.
                if (nowVersion <= newVersion)
                {
                    isConvertParam = true;
                }
            }

            return isConvertParam;
        }

        public static bool IsVersionDownFW()
        {
            bool bVerDown = false;
            double actVer = 0.0;
            double reqVer = 0.0;

            actVer = double.Parse(ActionInfoFirmware.Instance.PrinterFWVersion, System.Globalization.CultureInfo.InvariantCulture);
            reqVer = double.Parse(ActionInfoFirmware.Instance.New_DownReqVersion, System.Globalization.CultureInfo.InvariantCulture);

            // There is no sentinel check here, so New_DownReqVersion must always parse. For
            // example, actual 2.0 against required 2.0 gives true, and 1.9 gives false.
            if (actVer >= reqVer)
            {
                bVerDown = true;
            }

            return bVerDown;
        }
    }
}
