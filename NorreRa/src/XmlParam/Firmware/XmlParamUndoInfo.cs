/*
 * Holds the parameters of the undo-information XML file in a Hashtable inherited from AbXmlParam,
 * keyed by element names read from resources. The constructor sets the file name and root name,
 * then fills the table with a file-name entry and twelve keys that start as null. Each string
 * property reads or writes one of those keys. Init records the given full path as
 * m_WinParentFolder; it catches exceptions from its body, logs them through EllerenException and
 * returns false.
 */
using System;
using System.Collections;

using NorreRa.Properties;
using NorreRa.EllerenExcept;

namespace NorreRa.XmlParam.Firmware
{
	/// <summary>
	/// Undo情報クラス(undoinfo.xmlファイルアクセス)
	/// </summary>
	public class XmlParamUndoInfo : AbXmlParam
    {

        /// <summary>
        /// These keys are read from resources once, when the type is first used, and are shared by
        /// every instance. The properties and infoFSHashset must use the same field for a given
        /// element, or a property would read a different table entry than the one seeded.
        /// </summary>
        private static string  const_sValue               =                              Resource.Properties.XmlElement.value               ;
        private static string  const_sOldver              =  Resource.Properties.XmlParameter.oldver              ;
        private static string  const_sOldStepInfo         =  Resource.Properties.XmlParameter.oldstepInfo         ;
        private static string  const_sOldROMname          =  Resource.Properties.XmlParameter.oldROMname          ;
        private static string  const_sOldPRMname          =  Resource.Properties.XmlParameter.oldPRMname          ;
        private static string  const_sOldPARMname         =  Resource.Properties.XmlParameter.oldPARMname         ;
        private static string  const_sOldSendROMTime      =  Resource.Properties.XmlParameter.oldSendROMTime      ;
        private static string  const_sOldUpdateROMTime     =  Resource.Properties.XmlParameter.oldUpdateROMTime     ;
        private static string  const_sOldSendPARMTime     =  Resource.Properties.XmlParameter.oldSendPARMTime     ;
        private static string  const_sNewver              =  Resource.Properties.XmlParameter.newver              ;
        private static string  const_sNewUpver            =  Resource.Properties.XmlParameter.newUpver            ;
        private static string  const_sNewPRMname          =  Resource.Properties.XmlParameter.newPRMname          ;
        private static string  const_sNewGetPARMTime      =  Resource.Properties.XmlParameter.newGetPARMTime      ;

        // クラス生成通知情報
        private string m_todoMsgInfo;

		/// <summary>
		/// コンストラクタ
		/// </summary>
        public XmlParamUndoInfo() : base()
		{
			// クラス生成通知情報を設定
			m_todoMsgInfo = Resource.Properties.ComFunc.todoCreateXmlParamUndoInfoClassFuncMsg;

            // strFileName must be set before infoFSHashset runs, because that method stores it as
            // the first table entry.
            this.strFileName = Resource.Properties.ComFunc.undoInfo_FileName;
            // const_sValue also serves as the root element name.
            this.strRootName = const_sValue;

			// hashtable設定
			m_paramList = new Hashtable();
			m_paramList.Clear();
			// Hashtable.Add throws ArgumentException on a duplicate key, so if two of the resource
			// key strings were equal, the constructor would throw here.
			infoFSHashset();

		}	// コンストラクタ終了




        public bool Init( string UndoInfoFileFullPath )
		{
			return todo_init(UndoInfoFileFullPath);
		}




        /// <summary>
        /// Set OldVerinfoTagの値
        /// </summary>
        public string Oldver
        {
            // The Hashtable indexer replaces the entry seeded by infoFSHashset, or adds a new one
            // if the key is missing.
            set
            {
                m_paramList[const_sOldver] = value;
            }
            get
            {
                // Returns null until the value is set, because infoFSHashset seeds the key with
                // null.
                return (string)m_paramList[const_sOldver];
            }
        }

        /// <summary>
        /// Set OldStepInfoTagの値
        /// </summary>
        public string OldStepInfo
        {
            // OldStepInfo and every later property follow the same get/set pattern, each bound to
            // its own static key field.
            set
            {
                m_paramList[const_sOldStepInfo] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldStepInfo];
            }
        }

        /// <summary>
        /// Set OldROMnameTagの値
        /// </summary>
        public string OldROMname
        {
            set
            {
                m_paramList[const_sOldROMname] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldROMname];
            }
        }

        /// <summary>
        /// Set OldPRMnameTagの値
        /// </summary>
        public string OldPRMname
        {
            set
            {
                m_paramList[const_sOldPRMname] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldPRMname];
            }
        }

        /// <summary>
        /// Set OldPARMnameTagの値
        /// </summary>
        public string OldPARMname
        {
            set
            {
                m_paramList[const_sOldPARMname] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldPARMname];
            }
        }

        /// <summary>
        /// Set OldSendROMTimeTagの値
        /// </summary>
        public string OldSendROMTime
        {
            set
            {
                m_paramList[const_sOldSendROMTime] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldSendROMTime];
            }
        }

        /// <summary>
        /// Set OldUpdateROMTimeTagの値
        /// </summary>
        public string OldUpdateROMTime
        {
            set
            {
                m_paramList[const_sOldUpdateROMTime] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldUpdateROMTime];
            }
        }

        /// <summary>
        /// Set OldSendPARMTimeTagの値
        /// </summary>
        public string OldSendPARMTime
        {
            set
            {
                m_paramList[const_sOldSendPARMTime] = value;
            }
            get
            {
                return (string)m_paramList[const_sOldSendPARMTime];
            }
        }

        /// <summary>
        /// Set NewVerinfoTagの値
        /// </summary>
        public string Newver
        {
            set
            {
                m_paramList[const_sNewver] = value;
            }
            get
            {
                return (string)m_paramList[const_sNewver];
            }
        }

        /// <summary>
        /// Set NewUpVerinfoTagの値
        /// </summary>
        public string NewUpver
        {
            set
            {
                m_paramList[const_sNewUpver] = value;
            }
            get
            {
                return (string)m_paramList[const_sNewUpver];
            }
        }

        /// <summary>
        /// Set NewPRMnameTagの値
        /// </summary>
        public string NewPRMname
        {
            set
            {
                m_paramList[const_sNewPRMname] = value;
            }
            get
            {
                return (string)m_paramList[const_sNewPRMname];
            }
        }

        /// <summary>
        /// Set NewGetPARMTimeTagの値
        /// </summary>
        public string NewGetPARMTime
        {
            set
            {
                m_paramList[const_sNewGetPARMTime] = value;
            }
            get
            {
                // Casting a null entry to string yields null, so an unset value reads as null
                // rather than throwing.
                return (string)m_paramList[const_sNewGetPARMTime];
            }
        }


        /// <summary>
        /// Init メソッド
        /// </summary>
		/// <param name="fullPath">IN : Undo情報ファイルのフルパス</param> 
		/// <returns>True: success, False: Error</returns>
		private bool todo_init(string fullPath)
		{
			// Stays false unless the try block reaches its end, so any caught exception makes Init
			// return false.
			bool retFlag = false;

			// 例外エラー情報クラスをインスタンス
			//   ・ここで宣言された変数はfinallyの対象
			EllerenException ellerenExept = new EllerenException(this.m_todoMsgInfo + Resource.Properties.ComFunc.todoLastdesk_desk_readFunc);


			// EllerenException errors are reported through their own output mode; any other exception
			// is shown in a dialog.
			try 
			{
				// Show Debug comment
				ellerenExept.NtLogOut(1,Resource.Properties.ComFunc.todoCommentMark);



				// ローカルフォルダ設定 プロパティ(絶対パス)
				this.m_WinParentFolder = fullPath;


				// The path is stored as given, with no existence check, so success here only means
				// the assignment ran.
				retFlag = true;

			}
			catch (EllerenException miwserr)
			{
				// InitのCatch
				miwserr.NtOutwithMode();
			}
			catch (Exception fileErr) 
			{
				// Non-EllerenException errors are wrapped: their message becomes the parameter of
				// the EllerenException created above, and that exception is shown in a dialog.
				ellerenExept.SetParameter (fileErr.Message);
				ellerenExept.NtErrOutWithDialog();
			}

			finally 
			{
				// Runs on both success and failure, so each call closes its log output with the
				// delimiter after the comment mark written at the start.
				ellerenExept.NtLogOut(1, Resource.Properties.ComFunc.todoDelimiterMark);
			}

			return retFlag;
		}




 
        /// <summary>
        /// undoinfo.xmlのパラメータを初期設定する
        /// </summary>
		private void infoFSHashset()
		{

			//--- <value("_KEY_")>
            m_paramList.Add(AbXmlParam.m_sValue, (object)this.strFileName);

            //---  <oldver>
            m_paramList.Add(const_sOldver, null);

            //--- <oldstepInfo>
            m_paramList.Add(const_sOldStepInfo, null);

            //--- <oldROMname>
            m_paramList.Add(const_sOldROMname, null);

            //---  <oldPRMname>
            m_paramList.Add(const_sOldPRMname, null);

            //---  <oldPARMname>
            m_paramList.Add(const_sOldPARMname, null);

            //---  <oldSendROMTime>
            m_paramList.Add(const_sOldSendROMTime, null);

            //---  <oldUpdateROMTime>
            m_paramList.Add(const_sOldUpdateROMTime, null);

            //---  <oldSendPARMTime>
            m_paramList.Add(const_sOldSendPARMTime, null);

            //---  <newver>
            m_paramList.Add(const_sNewver, null);

            //---  <newupver>
            m_paramList.Add(const_sNewUpver, null);

            //---  <newPRMname>
            m_paramList.Add(const_sNewPRMname, null);

            //---  <newGetPARMTime>
            m_paramList.Add(const_sNewGetPARMTime, null);

		}	// infoFSHashset()終了




	}	/* End class */
}
