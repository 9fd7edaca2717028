/*
 * Supplies the download URL, size and local file path for a new PRM file, but only when three
 * checks all pass: the printer's step number is at least 2, the new PRM was fetched from the web,
 * and it differs from the PRM already downloaded. Both overrides repeat the same three checks, so
 * they agree on whether a file applies. MakeUnCompdFilename also stores the resulting path in
 * shared printer-condition state, where later steps read it back.
 */
using System;
using System.IO;

using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace TelriVik.Firmware
{
    class FileDataNewPRM : AbDownloadFileData
    {
        //*************************************************************************************
        // define	：コンストラクタ
        // feature	：
        // parameter ：	なし
        // return	：なし
        // notice	：
        //*************************************************************************************
        public FileDataNewPRM()
        {
        }

        //*************************************************************************************
        // define	：GetDownloadURL
        // feature	：ダウンロードファイルURLと容量取得
        // parameter ：out URL	ファイルURL
        //            out Filesize	サイズ(Byte)
        // return	：bool	true：成功	false：失敗
        // notice	：
        //*************************************************************************************
        public override bool GetDownloadURL(out string URL, out long Filesize)
        {
            // Stays false unless all three checks pass, so callers skip the PRM download.
            bool ret = false;

            // The out values are set first so that a false return still leaves them defined: a
            // null URL and a zero size.
            URL = null;
            Filesize = 0;

            if ((ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)         //アップデート可能な機種のみにする
                && (StepConditionConfirm.IsNewPRMFileWebGet())                  //仕向地が取得出来ている場合
                && (!(StepConditionConfirm.IsSamePRMFile())))                 //新PRMと現状のダウンロードPRMの同期性判断
            {
                URL = ActionInfoFirmware.Instance.New_prmUrl;
                // The size is converted to an unsigned 32-bit value and then widened to long. A
                // value that cannot be converted makes Convert throw, and this method has no
                // catch.
                Filesize = Convert.ToUInt32(ActionInfoFirmware.Instance.New_prmSize);
                ret = true;
            }

            return ret;
        }

        //*************************************************************************************
        // 定　義：MakeUnCompdFilename	
        // 機　能：ダウンロードして保存する時のファイル名作成
        // パラメータ ： string DLfolder    ダウロードフォルダ
        //            string downloadurl	URLのアドレス
        // 戻り値：string 	ファイル名
        // ノート：解凍後のファイル名を返す
        //*************************************************************************************
        public override string MakeUnCompdFilename(string DLfolder, string downloadurl)
        {
            string ret = null;

            if ((ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)         //アップデート可能な機種のみにする
                && (StepConditionConfirm.IsNewPRMFileWebGet())                  //仕向地が取得出来ている場合
                && (!(StepConditionConfirm.IsSamePRMFile())))                 //新PRMと現状のダウンロードPRMの同期性判断
            {
                //ファイル名作成
                ret = Path.GetFileName(downloadurl);
                // Every "fwp" in the file name is replaced, not only the extension. For example, a
                // URL ending in "/x.fwp" gives "x." followed by the value of
                // FIRMWARE_PRM_FILE_NAME_EXTENSION.
                ret = ret.Replace("fwp", AbComConst.FIRMWARE_PRM_FILE_NAME_EXTENSION);
                // The path is stored in PrinterCondition.NewPRMFileFullPath.
                // WzdCtrlEndUndo.WriteUndoFile later takes the PRM file name from it for the undo
                // record.
                ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath = DLfolder + "\\" + ret;
                return ActionInfoFirmware.Instance.PrinterCondition.NewPRMFileFullPath;
            }

            // When the checks fail, null is returned and NewPRMFileFullPath keeps its earlier
            // value.
            return null;
        }
    }
}
