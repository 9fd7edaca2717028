/*
 * Keeps a table of the four download data objects, old and new ROM and old and new parameter data,
 * keyed by the downloadFile enum. create must run once before GetDownloadFileData; until then
 * lookups find nothing and return null. Both methods log through a EllerenException carrying the
 * class log prefix.
 */
using System;
using System.Collections;
using RenteLio.EllerenExcept;

namespace TelriVik.Firmware {
    public class DownloadFileDataManager {
        #region 列挙型
        /// <summary>
        /// Values are used boxed as Hashtable keys, so lookups must pass this enum; a plain int
        /// such as 0 does not equal the boxed enum and finds nothing.
        /// </summary>
        public enum downloadFile : int {
            ddfOldRom = 0,
            ddfNewRom = 1,
            ddfOlfPrm = 2,
            ddfNewPrm = 3,
        }
        #endregion 

        #region メンバ変数
        /// <summary>ハッシュテーブル</summary>
        protected Hashtable DownloadFiles;
        string _LocalLog;
        #endregion

        #region メンバ関数
        //--------------------------------------------------------------------------------------
        public DownloadFileDataManager() {
            this._LocalLog = (string)FirmwareUpdate.StringTable.GetText210();
            this.DownloadFiles = new Hashtable();
            this.DownloadFiles.Clear();
        }
        //--------------------------------------------------------------------------------------
        /// <summary>ハッシュテーブル作成</summary>
        public bool create() {
            bool bRet = false;
            EllerenException EllerenEx = new EllerenException(this._LocalLog + (string)FirmwareUpdate.StringTable.GetText209());

            try {
                // ハッシュテーブルにDownloadFileDataインスタンスをセットする
                this.DownloadFiles.Add(downloadFile.ddfOldRom, new FirmwareUpdate.OldRomFileData());
                this.DownloadFiles.Add(downloadFile.ddfNewRom, new FirmwareUpdate.RomFileData());
                this.DownloadFiles.Add(downloadFile.ddfOlfPrm, new FileDataOldPRM());
                this.DownloadFiles.Add(downloadFile.ddfNewPrm, new FirmwareUpdate.PrmDownloadData());

                bRet = true;
            }
            catch (EllerenException ellerenEx) {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception e) {
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }

            finally {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }
            return (bRet);
        }

        public AbDownloadFileData GetDownloadFileData(downloadFile ddfID) {
            AbDownloadFileData objGet = null;
            EllerenException EllerenEx = new EllerenException(this._LocalLog + (string)FirmwareUpdate.StringTable.GetText208());

            try {
                // The Hashtable indexer gives null for a missing key, so before create this
                // returns null without throwing; a stored object of another type would fail the
                // cast, be reported, and also return null.
                objGet = (AbDownloadFileData)this.DownloadFiles[ddfID];
            }

            catch (EllerenException ellerenEx) {
                ellerenEx.NtOutwithMode();
            }
            catch (Exception e) {
                EllerenEx.SetParameter(e.Message);
                EllerenEx.NtErrOutWithDialog();
            }
            finally {
                EllerenEx.NtLogOut(1, (string)FirmwareUpdate.StringTable.DecodeSegment015());
            }

            return (objGet);
        }
        #endregion
    }
}
