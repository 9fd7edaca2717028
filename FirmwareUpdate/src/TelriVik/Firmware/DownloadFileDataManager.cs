/*
 * Keeps one download-file descriptor for each downloadFile value in a Hashtable keyed by the boxed
 * enum. create() fills the table with the four descriptors: old and new ROM, and old and new PRM.
 * GetDownloadFileData reads one back as AbDownloadFileData. Call create() once before any lookup;
 * until then every lookup returns null.
 */
using System;
using System.Collections;
using RenteLio.Localize;
using RenteLio.EllerenExcept;
using FirmwareUpdate;

namespace TelriVik.Firmware
{
    /// <summary>ファイル情報管理保持クラス</summary>
    public class DownloadFileDataManager
    {
        /// <summary>
        /// (private)ログクラス呼び出し元クラス名
        /// </summary>
        private string classname = "DownloadFileDataManager";

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DownloadFileDataManager()
        {
            DownloadFiles.Clear();
        }

        /// <summary>
        /// ファイル情報格納リスト
        /// </summary>
        protected Hashtable DownloadFiles = new Hashtable();

        /// <summary>
        /// 情報を作成する
        /// </summary>
        /// <returns>true(成功)</returns>
        public bool create()
        {
            bool bRet = false;
            // Built before the try so that both catch blocks and the finally can report through
            // the same context; the finally logs END whether the adds succeed or fail.
            EllerenException exp_Create = new EllerenException(classname + (string)StringTable.DecodeText084());
            try
            {
                #region 情報を作成し、リストに追加する

                // Hashtable.Add throws ArgumentException on a duplicate key, so a second create()
                // call fails on this first add, adds nothing, goes to the general catch and
                // returns false.
                DownloadFiles.Add(downloadFile.ddfOldRom, new FileDataOldROM());
                DownloadFiles.Add(downloadFile.ddfNewRom, new FileDataNewROM());
                DownloadFiles.Add(downloadFile.ddfOlfPrm, new FileDataOldPRM());
                DownloadFiles.Add(downloadFile.ddfNewPrm, new FileDataNewPRM());
                #endregion

                // Reached only when all four adds succeed.
                bRet = true;
            }
            catch (EllerenException exp_conf)
            {
                // An EllerenException reports itself through its own method; bRet stays false.
                exp_conf.NtOutwithMode();
            }
            catch (Exception exp_system)
            {
				exp_Create.SetParameter(exp_system.Message);
                exp_Create.NtErrOutWithDialog();
            }
            finally
            {
                exp_Create.NtLogOut(1, "END");
            }

            return bRet;
        }

        /// <summary>
        /// ダウンロードファイル情報取得
        /// </summary>
        /// <param name="ddfID">約定値enun値</param>
        public AbDownloadFileData GetDownloadFileData(downloadFile ddfID)
        {
            AbDownloadFileData FileData = null;
            EllerenException exp_Create = new EllerenException(classname + (string)StringTable.DecodeText083());
            try
            {
                // The Hashtable indexer returns null for a key it lacks, so a value not added by
                // create() gives null here instead of throwing.
                FileData = (AbDownloadFileData)DownloadFiles[ddfID];
            }
            catch (EllerenException exp_conf)
            {
                exp_conf.NtOutwithMode();
            }
            catch (Exception exp_system)
            {
				exp_Create.SetParameter(exp_system.Message);
                exp_Create.NtErrOutWithDialog();
            }
            finally
            {
                exp_Create.NtLogOut(1, "END");
            }

            return FileData;
        }
   
        /// <summary>列挙型のStatus値を定義する</summary>
        public enum downloadFile : int
        {
            /// <summary>
            /// These four values are the only keys create() stores.
            /// </summary>
            ddfOldRom = 0, ddfNewRom = 1, ddfOlfPrm = 2, ddfNewPrm = 3
        }

    }
}
