/*
 * Static checks that read the shared ActionInfoFirmware.Instance state and decide each gate of the
 * update. They report whether the printer supports the update, whether parameter and converter
 * files were fetched, whether parameters can be uploaded or converted, and whether the update
 * would not raise the firmware version. None of them changes state, so they may be called in any
 * order. The fields they read must already be filled in, because the version checks parse or
 * compare those fields directly and throw if they are missing.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using RenteLio.Localize;
using FirmwareUpdate;



namespace TelriVik.Firmware
{
    //*********************************************************************
    // ・必要条件判定用クラス
    //
    //*********************************************************************
	public class StepConditionConfirm
	{
		/// <summary>
		/// Holds no state; every check is static and needs no instance.
		/// </summary>
		public StepConditionConfirm()
		{
		}

		//===================================Step3============================================
		// Step3対応のデバイスかどうか
        public static bool IsStep3Device(int pr_menteflg)
		{
			bool retFlag = false;
			bool supportFlag;

			// Tests only bit 0x20 of the flags: 0x25 gives true, 0x05 gives false.
			supportFlag = ((pr_menteflg & 0x20) == 0x20);
			if (supportFlag == true)
			{
				retFlag = true;
			}

			return retFlag;
		}

		//====================================PRMファイルの条件判定=====================================
		// PRMファイルが取得済みかどうか
		public static bool IsPRMFileGet()
		{
			bool retFlag = false;

			//最初のステップ数が2以上だったら取得済みと判定する
			//もしくは、ステップ数が1でコンバータが取得済みの場合
			if (ActionInfoFirmware.Instance.PrinterFW_StepNumber >= 2)
			{
				// Any step number of 2 or more counts as fetched, for example 3; a value of 0 or
				// less never does.
				retFlag = true;
			}
			else if((ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1) && (ActionInfoFirmware.Instance.New_converterUrl != null) &&  (!(ActionInfoFirmware.Instance.New_converterUrl.Equals(""))))
			{
				// At step 1, a non-empty converter URL counts as the file being available, which
				// is the same test IsConverterWebGet makes.
				retFlag = true;
			}

			return retFlag;
		}

		//****************************************旧PRMファイルの条件判定***************************
		// 旧PRMファイルがWEB取得されてるかどうか
		public static bool IsOldPRMFileWebGet()
		{
			bool retFlag = false;
			if(ActionInfoFirmware.Instance.Old_prmUrl != null)
			{
				if(!(ActionInfoFirmware.Instance.Old_prmUrl.Equals("")) )
				{
					retFlag = true;
				}
			}
			return retFlag;
		}

		//****************************************新PRMファイルの条件判定***************************
		// 新PRMファイルがWEB取得されてるかどうか
		public static bool IsNewPRMFileWebGet()
		{
			bool retFlag = false;
			//ファイル名は空白はダメ。
			if(ActionInfoFirmware.Instance.New_prmUrl != null)
			{
				// Besides null and empty, two fixed strings from StringTable also count as no
				// file.
				if( (!(ActionInfoFirmware.Instance.New_prmUrl.Equals("")))
					&& (ActionInfoFirmware.Instance.New_prmUrl != StringTable.GetText47())
					&& (ActionInfoFirmware.Instance.New_prmUrl != StringTable.GetText48())
				)
				{
					retFlag = true;
				}
			}
			return retFlag;
		}


		//****************************************新旧PRMファイル同一性のチェック***************************
		// 新旧PRMファイルが一致するかどうか
		public static bool IsSamePRMFile()
		{
			bool retFlag = false;
			//設定ファイルの名前。無ければ空白。
			if((ActionInfoFirmware.Instance.New_prmUrl != null) && (ActionInfoFirmware.Instance.New_prmUrl.Equals(ActionInfoFirmware.Instance.Old_prmUrl)))
			{
				// Two empty names also count as the same; a null old name never matches, and a
				// null new name returns false before any comparison.
				retFlag = true;
			}
			return retFlag;
		}


		//====================================コンバータの条件判定=========================================

        /// <summary>
        ///	コンバータが取得済みかどうか
        ///		コンバータのURLが空でない場合、取得済みと判定する。
		/// </summary>
		/// <returns></returns>
		public static bool IsConverterWebGet()
		{
			bool retFlag = false;

			if((ActionInfoFirmware.Instance.New_converterUrl != null) && (ActionInfoFirmware.Instance.New_converterUrl != ""))
			{
				retFlag = true;
			}

			return retFlag;
		}

		//===================================PRMファイルの条件判定============================================
		//　PRMファイルを更新できるかどうか
        /// <summary>
		///	アップデートできるかどうか
		///		ステップ数が2、またはステップ数が1で変換可能な場合、更新できると判定する。
        /// </summary>
        /// <returns></returns>
		public static bool IsUPloadParameter()
		{
			bool retFlag = false;

			// Unlike IsPRMFileGet, this needs exactly 2, so step 3 gives false; because of
			// short-circuit evaluation, IsConvertParameter runs only at step 1.
			if((ActionInfoFirmware.Instance.PrinterFW_StepNumber == 2) 
				|| ((ActionInfoFirmware.Instance.PrinterFW_StepNumber == 1) && IsConvertParameter() )
				)
			{
				retFlag = true;
			}

			return retFlag;
		}

        /// <summary>
        /// コンバータパラメータを変換可否条件
        /// （コンバータが対応している最大FWバージョンが特定の値でなく、プリンタFWバージョンがその最大FWバージョン以下の場合変換可)
        /// </summary>
        /// <returns>変換可能場合</returns>
		public static bool IsConvertParameter()
		{
			bool retFlag = false;
			// When the maximum equals the StringTable.DecodeSegment064() value, the comparison is
			// skipped and the result is false.
			if(!(ActionInfoFirmware.Instance.New_converterReqMaxVersion == StringTable.DecodeSegment064()))
			{
				// double.Parse uses the invariant culture and throws on null or non-numeric text;
				// for example, printer "1.2" against maximum "1.3" gives 1.2 <= 1.3, so the result
				// is true.
				double dPrintVersion = double.Parse(ActionInfoFirmware.Instance.PrinterFWVersion, CultureInfo.InvariantCulture);
				double dConverterVersion = double.Parse(ActionInfoFirmware.Instance.New_converterReqMaxVersion, CultureInfo.InvariantCulture);
				if(dPrintVersion <= dConverterVersion)
				{
					retFlag = true;
				}
			}

			return retFlag;
		}


        //===================================Syvoza,R,FWの条件判定============================================
        /// <summary>
        /// ダウンロードしているソフトウエアバージョンが
        /// ダウンロード対象のバージョン以上か判定
        /// （プリンタFWバージョンがダウンロードしたファイルのFWバージョン以上の場合、古い）
        /// </summary>
        /// <returns>古い場合</returns>
		public static bool IsVersionDownFW()
		{
			bool retFlag = false;
			string printVersion = null;
			string konicVersion = null;
			printVersion = ActionInfoFirmware.Instance.PrinterFWVersion;
			konicVersion = ActionInfoFirmware.Instance.New_DownReqVersion;
			//Compare print version and current version
			//printVersion >= konicVersion
            if (konicVersion == null || double.Parse(printVersion, CultureInfo.InvariantCulture) >= double.Parse(konicVersion, CultureInfo.InvariantCulture))
			{
				// Reached when the printer version, read as a number like the other version
				// checks, is at or above the target: "10.0" against "9.0" gives true; a null
				// target also gives true, while a null printer version throws.
				retFlag = true;
			}
			return retFlag;
		}
	}
}
