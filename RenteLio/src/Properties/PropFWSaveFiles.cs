/*
 * Holds six firmware file paths: three for the current PRM, parameter and ROM files kept as
 * backups, and three for the files to be written to the controller. Every path starts as null, and
 * each property is a plain get/set with no checks.
 */
namespace RenteLio.Properties
{
    public class PropFWSaveFiles
    {
        /// <summary>
        /// Old fields describe the backup side and New fields the files to be written; each field
        /// belongs to exactly one property below.
        /// </summary>
        private string m_oldPRMPath;
        private string m_oldParamPath;
        private string m_oldRomPath;
        private string m_newPRMPath;
        private string m_newParamPath;
        private string m_newRomPath;

        //コンストラクタ
        public PropFWSaveFiles()
        {
            // Null means no path has been chosen yet, so readers must check for it; an empty
            // string set later is stored as given.
            m_oldPRMPath = null;
            m_oldParamPath = null;
            m_oldRomPath = null;
            m_newPRMPath = null;
            m_newParamPath = null;
            m_newRomPath = null;
        }

        //プロパティ
        //現行PRM（バックアップ用）のファイルパス
        public string propOldPRMPath
        {
            get
            {
                return m_oldPRMPath;
            }
            set
            {
                m_oldPRMPath = value;
            }
        }

        //現行パラメタ（バックアップ用）のファイルパス
        public string propOldParamPath
        {
            get
            {
                return m_oldParamPath;
            }
            set
            {
                m_oldParamPath = value;
            }
        }

        //現行ROM（バックアップ用）のファイルパス
        public string propOldRomPath
        {
            get
            {
                return m_oldRomPath;
            }
            set
            {
                m_oldRomPath = value;
            }
        }

        //コントローラに書き込むPRMのファイルパス
        public string propNewPRMPath
        {
            get
            {
                return m_newPRMPath;
            }
            set
            {
                m_newPRMPath = value;
            }
        }

        //コントローラに書き込むパラメタのファイルパス
        public string propNewParamPath
        {
            get
            {
                return m_newParamPath;
            }
            set
            {
                m_newParamPath = value;
            }
        }

        //コントローラに書き込むROMのファイルパス
        public string propNewRomPath
        {
            get
            {
                return m_newRomPath;
            }
            set
            {
                m_newRomPath = value;
            }
        }
    }
}
