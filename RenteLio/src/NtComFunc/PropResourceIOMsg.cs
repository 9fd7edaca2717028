/*
 * Holds fixed English texts, grouped as paired START and END markers named after processing steps,
 * followed by failure messages about getting or setting information.
 */
namespace RenteLio.NtComFunc
{
    /// <summary>
    /// PropResourceIO のログ・エラーメッセージ定数クラス
    /// </summary>
    public class PropResourceIOMsg
    {
        /// <summary>
        /// Each field is public static but neither const nor readonly, so any code can overwrite it
        /// and every later reader sees the new text. The values come in pairs made of a step name
        /// followed by " START" or " END", as in "CheckWinInfo START".
        /// </summary>
        public static string JP_C_CHECK_WIN_INFO_START = "CheckWinInfo START";
        public static string JP_C_CHECK_WIN_INFO_END = "CheckWinInfo END";
        public static string JP_C_CHECK_ELLEREN_ENV_INFO_START = "CheckEllerenEnvInfo START";
        public static string JP_C_CHECK_ELLEREN_ENV_INFO_END = "CheckEllerenEnvInfo END";
        public static string JP_C_SETUP_PROP_COPY_CAT_START = "SetupPropCopyCat START";
        public static string JP_C_SETUP_PROP_COPY_CAT_END = "SetupPropCopyCat END";
        public static string JP_C_SETUP_PROP_RIP_PRN_START = "SetupPropRipPrn START";
        public static string JP_C_SETUP_PROP_RIP_PRN_END = "SetupPropRipPrn END";
        public static string JP_C_SETUP_PROP_RIP_CUT_START = "SetupPropRipCut START";
        public static string JP_C_SETUP_PROP_RIP_CUT_END = "SetupPropRipCut END";
        public static string JP_C_SAVE_PROP_COPY_CAT_START = "SavePropCopyCat START";
        public static string JP_C_SAVE_PROP_COPY_CAT_END = "SavePropCopyCat END";
        public static string JP_C_SAVE_PROP_RIP_PRN_START = "SavePropRipPrn START";
        public static string JP_C_SAVE_PROP_RIP_PRN_END = "SavePropRipPrn END";
        public static string JP_C_SAVE_PROP_RIP_CUT_START = "SavePropRipCut START";
        public static string JP_C_SAVE_PROP_RIP_CUT_END = "SavePropRipCut END";
        /// <summary>
        /// The step name in this pair keeps its lowercase "in", so a search of the logs must match
        /// that spelling exactly.
        /// </summary>
        public static string JP_C_SETUP_PROP_COPY_CAT_IN_WIN_INI_START = "SetupPropCopyCatinWinIni START";
        public static string JP_C_SETUP_PROP_COPY_CAT_IN_WIN_INI_END = "SetupPropCopyCatinWinIni END";
        /// <summary>
        /// From here on, each value is a complete sentence that names what failed to be read or
        /// written, with no code or placeholder to fill in.
        /// </summary>
        public static string JP_C_FAILED_GET_BINDIR = "Failed to get the bin folder.";
        public static string JP_C_FAILED_GET_ELLEREN_ENV_INFO = "Failed to get the environment information.";
        public static string JP_C_FAILED_SET_ELLEREN_ENV_INFO = "Failed to set the environment information.";
        public static string JP_C_FAILED_GET_ELLEREN_INFO_IN_WIN_INI = "Failed to get the Windows information.";
        public static string JP_C_FAILED_GET_PRN_INFO = "Failed to get the printer information.";
        public static string JP_C_FAILED_SET_PRN_INFO = "Failed to set the printer information.";
        public static string JP_C_FAILED_GET_CUT_INFO = "Failed to get the cutter information.";
        public static string JP_C_FAILED_SET_CUT_INFO = "Failed to set the cutter information.";
    }
}
