/*
 * Finds the device list file through a registry key and holds device entries in a list that
 * callers can read or prune. Init must be called with the key first: it reads the install folder
 * under the local machine hive and appends a fixed relative path and file name to form
 * devInfoPath. Failures are logged or shown by the exception helper and reach the caller only as
 * false. getDeviceList and removeDevice both work on the same xmlAryEntryTop list.
 */
using System;
using System.Collections;
using System.Text;

using RenteLio.EllerenExcept;
using RenteLio.Properties;
using RenteLio.NtComDll;
using RenteLio.ComConst;
using RenteLio.ActionInfo;

namespace RenteLio.XmlParam
{
    /// <summary>
    /// デバイスXMLパラメータクラス
    /// <summary>
    public class XmlParamDevices : AbXmlArrayParam
    {
        /// <summary>XMLルートノード名</summary>
        private String XML_ROOTNAME;

         public XmlParamDevices()
        {
            /* XMLヘッダ,ルートノード設定 */
            XML_ROOTNAME = ActionInfoConst.PARAM_DEVICE_ROOT;

            /* 配列ヘッダ設定 */
            xmlAryEntryTop = new ArrayList();
            xmlAryEntryTop.Clear();

            strXmlEncoding = ActionInfoConst.XML_ENCODE;
            xmlAryEntryTop.Clear();

            setDefNode();

        }
         /// <summary>
         /// Returns true only when the install folder was read and devInfoPath was set; on false,
         /// devInfoPath is left unchanged.
         /// </summary>
         public Boolean Init(String regkey)
         {
             return getSerialList(regkey);
         }

        /// <summary>
        /// デバイスレジストリを取得する。
        /// <summary>
        /// <param name="regKey">レジストリキー</param>
        private Boolean getSerialList(String regKey)
        {
             String errInfo;
             Boolean flag = false;
             EllerenException mlExcept = new EllerenException(XML_ROOTNAME + ActionInfoConst.MLOG_DEVICE_GETDEVINFO);

            try
            {
                /* ログ出力*/
                /* 起動ログ */
                mlExcept.NtLogOut(1,
                                  ActionInfoConst.MLOG_INFO_STATEMENT_GETDEVICES_STR);

                /* デバイスインストールフォルダのパスを取得する */
                StringBuilder cszInstalldir = new StringBuilder(AbComConst.REG_MAX_KEY_SIZE);
               int ret;
               // The native call fills the builder, whose capacity is REG_MAX_KEY_SIZE, and any
               // return other than NT_SUCCESS counts as failure.
               ret = NtComDllCtrl.GetSzEntry(AbComConst.REG_LOCAL_MACHINE, regKey, AbComConst.REG_KEY_INSTALLDIR, cszInstalldir);
                if ( ret != AbComConst.NT_SUCCESS )
                {
                    // ディレクトリ取得失敗
                    errInfo = ActionInfoConst.PARAM_DEVICE_ERR_REG_GET_DIR + AbComConst.REG_KEY_INSTALLDIR  +  ActionInfoConst.PARAM_DEVICE_ERR_REG_KEY + regKey + ActionInfoConst.PARAM_DEVICE_ERR_REG_GET_FAILED;
                    mlExcept.SetParameter(EllerenException.OUT_MODE_ERROUT, errInfo);
                    // Thrown so that the EllerenException catch below outputs it in the mode just
                    // set, leaving flag false.
                    throw mlExcept;
                }

                /* レジストリファイルのパスを取得する */
                devInfoPath = cszInstalldir + ActionInfoConst.DEV_LICENSE_PATH + AbComConst.PARAM_DEVICE_FILE;

                flag = true;

            }
             catch (EllerenException me)
            {
                me.NtOutwithMode();
            }
            catch (Exception e)
            {
                mlExcept.SetParameter(e.Message);
                mlExcept.NtErrOutWithDialog();

            }
            finally
            {
                /* 終了ログ */
                mlExcept.NtLogOut(1,
                                  ActionInfoConst.MLOG_INFO_STATEMENT_GETDEVICES_END);
            }
            return flag;
         }

        private void setDefNode()
        {
        }
         /// <summary>
        /// デバイス一覧を返却する
        /// <summary>
        public ArrayList getDeviceList()
         {
             // Returns the same list instance, so changes a caller makes to it also change this
             // object's list.
             return xmlAryEntryTop;
         }


        /// <summary>
        /// デバイス削除する
        /// <summary>
        public void removeDevice(string pr_Serial)
         {
             String serial = null;
             Properties.PropFW deviceInfo;



             // Walking from the end lets RemoveAt drop an item without shifting any index still to
             // be visited, so every match is removed. For example, with [A, B, A] and serial A,
             // index 2 and then index 0 are removed, leaving [B].
             for (int i = xmlAryEntryTop.Count - 1; i >= 0; i--)
             {
                 deviceInfo = (Properties.PropFW)xmlAryEntryTop[i];
                 serial = deviceInfo.propSerialno;

                 // The comparison is ordinal and case-sensitive, and an entry whose propSerialno
                 // is null throws NullReferenceException here.
                 if (serial.Equals(pr_Serial))
                 {
                     xmlAryEntryTop.RemoveAt(i);
                 }
             }

         }



    }
}
