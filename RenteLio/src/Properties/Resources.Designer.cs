namespace RenteLio.Properties
{
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RenteLio.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string MISEED_KEY
        {
            get
            {
                return ResourceManager.GetString("MISEED_KEY", resourceCulture);
            }
        }

        internal static string MISEED_IV
        {
            get
            {
                return ResourceManager.GetString("MISEED_IV", resourceCulture);
            }
        }

        internal static string BASE_AUTH_USER
        {
            get
            {
                return ResourceManager.GetString("BASE_AUTH_USER", resourceCulture);
            }
        }

        internal static string BASE_AUTH_USER_PS
        {
            get
            {
                return ResourceManager.GetString("BASE_AUTH_USER_PS", resourceCulture);
            }
        }

        internal static string BASE_AUTH_PASSWD
        {
            get
            {
                return ResourceManager.GetString("BASE_AUTH_PASSWD", resourceCulture);
            }
        }

        internal static string BASE_AUTH_PASSWD_PS
        {
            get
            {
                return ResourceManager.GetString("BASE_AUTH_PASSWD_PS", resourceCulture);
            }
        }

        internal static string MCUDL_NAME
        {
            get
            {
                return ResourceManager.GetString("MCUDL_NAME", resourceCulture);
            }
        }

        internal static string MPRDL_NAME_1
        {
            get
            {
                return ResourceManager.GetString("MPRDL_NAME_1", resourceCulture);
            }
        }

        internal static string MPRDL_NAME_2
        {
            get
            {
                return ResourceManager.GetString("MPRDL_NAME_2", resourceCulture);
            }
        }

        internal static string MKEY_INSTALLDIR
        {
            get
            {
                return ResourceManager.GetString("MKEY_INSTALLDIR", resourceCulture);
            }
        }

        internal static string MKEY_BINDIR
        {
            get
            {
                return ResourceManager.GetString("MKEY_BINDIR", resourceCulture);
            }
        }

        internal static string MKEY_ROOT
        {
            get
            {
                return ResourceManager.GetString("MKEY_ROOT", resourceCulture);
            }
        }

        internal static string MKEY_DEF_RLP
        {
            get
            {
                return ResourceManager.GetString("MKEY_DEF_RLP", resourceCulture);
            }
        }

        internal static string MKEY_DEF_WEB
        {
            get
            {
                return ResourceManager.GetString("MKEY_DEF_WEB", resourceCulture);
            }
        }

        internal static string MKEY_DEF_FWUP
        {
            get
            {
                return ResourceManager.GetString("MKEY_DEF_FWUP", resourceCulture);
            }
        }

        internal static string MKEY_UPDATE_TMP
        {
            get
            {
                return ResourceManager.GetString("MKEY_UPDATE_TMP", resourceCulture);
            }
        }

        internal static string MKEY_ELLEREN_SETTING
        {
            get
            {
                return ResourceManager.GetString("MKEY_ELLEREN_SETTING", resourceCulture);
            }
        }

        internal static string MKEY_VERSION
        {
            get
            {
                return ResourceManager.GetString("MKEY_VERSION", resourceCulture);
            }
        }

        internal static string MKEY_PROFILE
        {
            get
            {
                return ResourceManager.GetString("MKEY_PROFILE", resourceCulture);
            }
        }

        internal static string MKEY_PROFILE_SEARCH
        {
            get
            {
                return ResourceManager.GetString("MKEY_PROFILE_SEARCH", resourceCulture);
            }
        }

        internal static string MKEY_INSTALLMODE
        {
            get
            {
                return ResourceManager.GetString("MKEY_INSTALLMODE", resourceCulture);
            }
        }

        internal static string MKEY_FWUP_WITH_RLP
        {
            get
            {
                return ResourceManager.GetString("MKEY_FWUP_WITH_RLP", resourceCulture);
            }
        }

        internal static string PARAM_PROXY_FILE
        {
            get
            {
                return ResourceManager.GetString("PARAM_PROXY_FILE", resourceCulture);
            }
        }

        internal static string FINI_PRODUCTNO
        {
            get
            {
                return ResourceManager.GetString("FINI_PRODUCTNO", resourceCulture);
            }
        }

        internal static string FINI_RIPVERSION
        {
            get
            {
                return ResourceManager.GetString("FINI_RIPVERSION", resourceCulture);
            }
        }

        internal static string FINI_AUTHDATE
        {
            get
            {
                return ResourceManager.GetString("FINI_AUTHDATE", resourceCulture);
            }
        }

        internal static string FINI_SERIALKEY
        {
            get
            {
                return ResourceManager.GetString("FINI_SERIALKEY", resourceCulture);
            }
        }

        internal static string FINI_PCID
        {
            get
            {
                return ResourceManager.GetString("FINI_PCID", resourceCulture);
            }
        }

        internal static string FINI_LOCALID
        {
            get
            {
                return ResourceManager.GetString("FINI_LOCALID", resourceCulture);
            }
        }

        internal static string FINI_AUTHMODE
        {
            get
            {
                return ResourceManager.GetString("FINI_AUTHMODE", resourceCulture);
            }
        }

        internal static string FINI_EXPITYDATE
        {
            get
            {
                return ResourceManager.GetString("FINI_EXPITYDATE", resourceCulture);
            }
        }

        internal static string MFILE_NAME_PROGRAM
        {
            get
            {
                return ResourceManager.GetString("MFILE_NAME_PROGRAM", resourceCulture);
            }
        }

        internal static string MFILE_NAME_PROFILE
        {
            get
            {
                return ResourceManager.GetString("MFILE_NAME_PROFILE", resourceCulture);
            }
        }

        internal static string MFILE_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MFILE_EXTENSION", resourceCulture);
            }
        }

        internal static string MPRODUCT_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MPRODUCT_FOLDER", resourceCulture);
            }
        }

        internal static string MPROFILE_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MPROFILE_FOLDER", resourceCulture);
            }
        }

        internal static string MFIRMWARE_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MFIRMWARE_FOLDER", resourceCulture);
            }
        }

        internal static string MBACKUP_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MBACKUP_FOLDER", resourceCulture);
            }
        }

        internal static string MDOWNLOAD_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MDOWNLOAD_FOLDER", resourceCulture);
            }
        }

        internal static string MSAVE_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MSAVE_FOLDER", resourceCulture);
            }
        }

        internal static string MTMP_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MTMP_FOLDER", resourceCulture);
            }
        }

        internal static string MLOG_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MLOG_FOLDER", resourceCulture);
            }
        }

        internal static string MROM_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MROM_FOLDER", resourceCulture);
            }
        }

        internal static string MPRM_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MPRM_FOLDER", resourceCulture);
            }
        }

        internal static string MUPPARM_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MUPPARM_FOLDER", resourceCulture);
            }
        }

        internal static string MUNDOPARM_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MUNDOPARM_FOLDER", resourceCulture);
            }
        }

        internal static string MUNDO_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MUNDO_FOLDER", resourceCulture);
            }
        }

        internal static string MUNZIP_TEMP_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MUNZIP_TEMP_FOLDER", resourceCulture);
            }
        }

        internal static string MUNZIP_TEMP_FOLDER_FIRM_PROG
        {
            get
            {
                return ResourceManager.GetString("MUNZIP_TEMP_FOLDER_FIRM_PROG", resourceCulture);
            }
        }

        internal static string MUNZIP_TEMP_FOLDER_FIRM
        {
            get
            {
                return ResourceManager.GetString("MUNZIP_TEMP_FOLDER_FIRM", resourceCulture);
            }
        }

        internal static string MPROFILE_MDB_NAME
        {
            get
            {
                return ResourceManager.GetString("MPROFILE_MDB_NAME", resourceCulture);
            }
        }

        internal static string MPRINTER_FOLDER
        {
            get
            {
                return ResourceManager.GetString("MPRINTER_FOLDER", resourceCulture);
            }
        }

        internal static string MPROFILE_INSTALL_LIST
        {
            get
            {
                return ResourceManager.GetString("MPROFILE_INSTALL_LIST", resourceCulture);
            }
        }

        internal static string MCONVERTERLOG_FILE_NAME
        {
            get
            {
                return ResourceManager.GetString("MCONVERTERLOG_FILE_NAME", resourceCulture);
            }
        }

        internal static string MINKTYPE_DISCHARGE
        {
            get
            {
                return ResourceManager.GetString("MINKTYPE_DISCHARGE", resourceCulture);
            }
        }

        internal static string MINKTYPE_WHITE
        {
            get
            {
                return ResourceManager.GetString("MINKTYPE_WHITE", resourceCulture);
            }
        }

        internal static string MDS_TBLKEY_MODEL
        {
            get
            {
                return ResourceManager.GetString("MDS_TBLKEY_MODEL", resourceCulture);
            }
        }

        internal static string MDS_TBLKEY_AREA
        {
            get
            {
                return ResourceManager.GetString("MDS_TBLKEY_AREA", resourceCulture);
            }
        }

        internal static string MDS_TBLKEY_COLORSET
        {
            get
            {
                return ResourceManager.GetString("MDS_TBLKEY_COLORSET", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_MODEL
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_MODEL", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_MODELSUB
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_MODELSUB", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_MODELIN
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_MODELIN", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_MODELIN_NAME
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_MODELIN_NAME", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_NAME
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_NAME", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_AREACD
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_AREACD", resourceCulture);
            }
        }

        internal static string MDS_CLM_NAME_INKVARIATIONCD
        {
            get
            {
                return ResourceManager.GetString("MDS_CLM_NAME_INKVARIATIONCD", resourceCulture);
            }
        }

        internal static string MODE_LICENSE
        {
            get
            {
                return ResourceManager.GetString("MODE_LICENSE", resourceCulture);
            }
        }

        internal static string MODE_PROGRAMDL
        {
            get
            {
                return ResourceManager.GetString("MODE_PROGRAMDL", resourceCulture);
            }
        }

        internal static string MODE_PROFILEDL
        {
            get
            {
                return ResourceManager.GetString("MODE_PROFILEDL", resourceCulture);
            }
        }

        internal static string MODE_RIPEXE
        {
            get
            {
                return ResourceManager.GetString("MODE_RIPEXE", resourceCulture);
            }
        }

        internal static string MODE_PRINTERMANAGER
        {
            get
            {
                return ResourceManager.GetString("MODE_PRINTERMANAGER", resourceCulture);
            }
        }

        internal static string MODE_PROFILEMANAGER
        {
            get
            {
                return ResourceManager.GetString("MODE_PROFILEMANAGER", resourceCulture);
            }
        }

        internal static string MODE_PROGRAMUP
        {
            get
            {
                return ResourceManager.GetString("MODE_PROGRAMUP", resourceCulture);
            }
        }

        internal static string MODE_AGLICENSEPAGE
        {
            get
            {
                return ResourceManager.GetString("MODE_AGLICENSEPAGE", resourceCulture);
            }
        }

        internal static string MODE_CONFIRMLICENSE
        {
            get
            {
                return ResourceManager.GetString("MODE_CONFIRMLICENSE", resourceCulture);
            }
        }

        internal static string MODE_FWUP_PRG_UP
        {
            get
            {
                return ResourceManager.GetString("MODE_FWUP_PRG_UP", resourceCulture);
            }
        }

        internal static string MUTEX_NAME
        {
            get
            {
                return ResourceManager.GetString("MUTEX_NAME", resourceCulture);
            }
        }

        internal static string MPRODUCTNO
        {
            get
            {
                return ResourceManager.GetString("MPRODUCTNO", resourceCulture);
            }
        }

        internal static string MROM_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MROM_EXTENSION", resourceCulture);
            }
        }

        internal static string MPRM_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MPRM_EXTENSION", resourceCulture);
            }
        }

        internal static string MLPC_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MLPC_EXTENSION", resourceCulture);
            }
        }

        internal static string MPARAMETER_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MPARAMETER_EXTENSION", resourceCulture);
            }
        }

        internal static string MUNDO_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("MUNDO_EXTENSION", resourceCulture);
            }
        }

        internal static string MMODEL_JF1631
        {
            get
            {
                return ResourceManager.GetString("MMODEL_JF1631", resourceCulture);
            }
        }

        internal static string MMODEL_JF1610
        {
            get
            {
                return ResourceManager.GetString("MMODEL_JF1610", resourceCulture);
            }
        }

        internal static string MFIRM1394_STAT
        {
            get
            {
                return ResourceManager.GetString("MFIRM1394_STAT", resourceCulture);
            }
        }

        internal static string MFIRM1394_PLOT
        {
            get
            {
                return ResourceManager.GetString("MFIRM1394_PLOT", resourceCulture);
            }
        }

        internal static string MNOSERIALNUMBER
        {
            get
            {
                return ResourceManager.GetString("MNOSERIALNUMBER", resourceCulture);
            }
        }

        internal static string MPRODUCTS_NAME
        {
            get
            {
                return ResourceManager.GetString("MPRODUCTS_NAME", resourceCulture);
            }
        }

        internal static string MARG_G_ADMIN
        {
            get
            {
                return ResourceManager.GetString("MARG_G_ADMIN", resourceCulture);
            }
        }

        internal static string MARG_G_USERS
        {
            get
            {
                return ResourceManager.GetString("MARG_G_USERS", resourceCulture);
            }
        }
    }
}
