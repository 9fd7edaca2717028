/*
 * Encrypts and decrypts strings with Rijndael, using a key and IV fetched from a native DLL for
 * each target kind. CodeString does the real work: when encrypting, UTF-8 text becomes base64
 * ciphertext, and when decrypting, base64 becomes UTF-8 text. procFlg chooses one of three seed
 * pairs for network, key, or any other value, which is treated as parameter. CreateCodeNumber
 * changes two seed numbers according to a mode, and ChgKeyBin fits the returned key bytes to the
 * algorithm's size. The other public methods chain CodeString to convert between parameter and
 * network ciphertext, with CheckLength guarding the input; every method reports errors through
 * EllerenException and returns false instead of throwing.
 */
using System;
using RenteLio;
using RenteLio.EllerenExcept;
using RenteLio.NtComDll;
using System.Security.Cryptography;
using System.Text;
using System.IO;

namespace RenteLio.Code
{
	/// <summary>
	/// 暗号を制御するクラス
	/// </summary>
	public class CodeCtrl
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CodeCtrl()
        {
        }


		/// <summary>
		/// 暗号と復号を実施します。
		/// </summary>
		/// <param name="IsEncrypt">処理方向</param>
		/// <param name="procFlg">対象</param>
		/// <param name="inString">入力文字列</param>
		/// <param name="outString">出力文字列</param>
		/// <returns>0：失敗 1：成功</returns>
		public static bool CodeString(bool IsEncrypt , int procFlg , string inString , ref string outString)
		{
            // 処理開始
            string procName = PropertyResource.GetString("CODE_STRING");

            // 変数宣言
            EllerenException me = new EllerenException(procName);

			bool blnRet = false;
            // Cleared first so that any failure leaves the output null.
            outString = null;

			try
			{
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_STRAT"));

				// 文字列ログ出力
				if (IsEncrypt)
				{
                    // When encrypting, the plaintext is written to the log as "***"; when
                    // decrypting, the ciphertext input is logged as is.
                    me.NtLogOut(2 , PropertyResource.GetString("CODE_STRING_LOG_BALL")
                        + "***"
                        + PropertyResource.GetString("CHAR_BALL")
                        + Convert.ToString(procFlg));
				}
				else
				{
                    me.NtLogOut(2, PropertyResource.GetString("CODE_STRING_LOG_BALL_BALL")
                        + inString
                        + PropertyResource.GetString("CHAR_BALL")
                        + Convert.ToString(procFlg));
				}

				// 入力文字列チェック
				if ((inString == null) || inString.Length == 0)
				{
					// 入力文字列がありません。
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("CODE_STRING_PARAM_ERR1"));
					// Null or empty input is rejected before any decoding.
					throw (me);
				}

				// 暗号・復号用バイト配列の値
				byte[] codeBinRet = null;
				byte[] codeBin = null;
				// 文字列をオクテットバイトへ変換
				if (IsEncrypt)
				{
					codeBin = Encoding.UTF8.GetBytes(inString);
				}
				else
				{
					// Input that is not valid base64 throws FormatException here, which the
					// general catch turns into a false return.
					codeBin = Convert.FromBase64String(inString);
				}

				// 文字列型変数
				StringBuilder codeKeyStr = new StringBuilder(ComConst.AbComConst.CODE_MAX_KEY_SIZE);
				// Buffers sized by the constants; GetCodeInfo fills them with the key and IV
				// strings.
				StringBuilder codeIvStr = new StringBuilder(ComConst.AbComConst.CODE_MAX_IV_SIZE);

				// 対象毎に初期値と鍵取り出し
				string codeKey = null;
				string codeIv = null;

				// Any procFlg other than the network or key flag falls through to the parameter
				// seeds.
				if (procFlg == ComConst.AbComConst.CODE_FLG1_NW)
				{
					// 暗号文向け
					codeIv = ComConst.AbComConst.CODE_SEED_IV1;
					codeKey = ComConst.AbComConst.CODE_SEED_KEY1;
				}
				else if (procFlg == ComConst.AbComConst.CODE_FLG2_KEY)
				{
					// 鍵向け
					codeIv = ComConst.AbComConst.CODE_SEED_IV2;
					codeKey = ComConst.AbComConst.CODE_SEED_KEY2;
				}
				else
				{
					// パラメータ向け
					codeIv = ComConst.AbComConst.CODE_SEED_IV3;
					codeKey = ComConst.AbComConst.CODE_SEED_KEY3;
				}
				
				// Both seeds start from fixed constants and are changed by CreateCodeNumber in
				// create mode before GetCodeInfo receives them.
				int seed1 = ComConst.AbComConst.NT_SEC_KEY_CODE_A;
				int seed2 = ComConst.AbComConst.NT_SEC_KEY_CODE_B;

                // 暗号・復号用の数字を作成
                CodeCtrl.CreateCodeNumber(ComConst.AbComConst.NT_SEC_KEY_CREATE_CREATE, ref seed1, ref seed2);
				// Only NT_FAILED is treated as failure; any other return value goes on to use the
				// buffers.
				if (NtComDllCtrl.GetCodeInfo(seed1 , seed2 , procFlg , codeKey , codeIv , codeKeyStr , codeIvStr) == ComConst.AbComConst.NT_FAILED)
				{
					// 暗号と復号に必要な情報を取得できません。
					procName = PropertyResource.GetString("CODE_STRING_PARAM_ERR2");
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, procName);
					throw (me);
				}
            
				// RijndaelManaged defaults to a 256-bit key, a 128-bit block, CBC and PKCS7
				// padding, so Key.Length is 32 and IV.Length is 16 when the fitting below runs.
				RijndaelManaged myRijndael = new RijndaelManaged();
				// The key string's UTF-8 bytes are fitted to 32 bytes; a 40-byte string, for
				// example, is folded by XOR into 32.
				myRijndael.Key = CodeCtrl.ChgKeyBin(Encoding.UTF8.GetBytes(codeKeyStr.ToString()) , myRijndael.Key.Length);
				myRijndael.IV = CodeCtrl.ChgKeyBin(Encoding.UTF8.GetBytes(codeIvStr.ToString()) , myRijndael.IV.Length);
				// メモリストリーム
				MemoryStream msDecrypt = new MemoryStream();
				// The inner finally disposes the stream and clears the algorithm even when
				// encryption or decryption throws; the exception then goes on to the outer catch.
				try
				{
					if (IsEncrypt)
					{
						// MemoryStream のオブジェクトを暗号化データの書き込み用にして
						// CryptoStream と組み合わせて暗号化
						using (ICryptoTransform encryptor = myRijndael.CreateEncryptor())
						using (CryptoStream csEncypt = new CryptoStream(msDecrypt , encryptor , CryptoStreamMode.Write))
						{
							// 暗号化
							csEncypt.Write(codeBin , 0, codeBin.Length);
							// FlushFinalBlock writes the last padded block, and ToArray is read
							// only after it so the output is complete.
							csEncypt.FlushFinalBlock();
					
							// 出力ストリーム
							codeBinRet = msDecrypt.ToArray();
						}
					}
					else
					{
						// MemoryStream のオブジェクトを復号化データの書き込み用にして
						// CryptoStream と組み合わせて復号化
						using (ICryptoTransform decryptor = myRijndael.CreateDecryptor())
						using (CryptoStream csEncypt = new CryptoStream(msDecrypt , decryptor , CryptoStreamMode.Write))
						{
							// 復号化
							csEncypt.Write(codeBin , 0, codeBin.Length);
							// When decrypting, the final flush checks the padding, so a wrong key
							// or damaged input throws CryptographicException and the method
							// returns false.
							csEncypt.FlushFinalBlock();
					
							// 出力ストリーム
							codeBinRet = msDecrypt.ToArray();
						}
					}
				}
				finally
				{
					msDecrypt.Dispose();
					myRijndael.Clear();
				}

				if (IsEncrypt)
				{
					// Ciphertext is returned as base64, the same form the decrypt branch expects
					// as input.
					outString = Convert.ToBase64String(codeBinRet);
				}
				else
				{
                    outString = Encoding.UTF8.GetString(codeBinRet);
				}

				blnRet = true;
			}
			catch (EllerenException me_in)
			{
				// 指定されたモードで終了する。
				me_in.NtOutwithMode();
			}
			catch (Exception e)
			{
				me.SetParameter(e.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_END"));
			}

			return blnRet;
		}

        /// <summary>
        /// 暗号と復号に使用する数字を作成する
        /// </summary>
        /// <param name="procID">処理ID</param>
        /// <param name="key1Number">鍵１</param>
        /// <param name="key2Number">鍵２</param>
		public static void CreateCodeNumber(int procID , ref int key1Number , ref int key2Number)
        {
			// Each procID applies its own integer arithmetic with resource values, and any unknown
			// procID zeroes both numbers. Division truncates (7 / 2 gives 3), arithmetic is
			// unchecked by default so overflow wraps, and a zero divisor would throw
			// DivideByZeroException, which this method does not catch.
			if (procID == ComConst.AbComConst.NT_SEC_KEY_CREATE_CREATE)
			{
				// 作成時の数字へ変換
				key1Number = key1Number + PropertyResource.GetInt("SET_PROXY_INIT");
				key2Number = key2Number / PropertyResource.GetInt("GET_ATTACH_INFO");
			}
			else if (procID == ComConst.AbComConst.NT_SEC_KEY_CREATE_PRN)
			{
				// 印刷時の数字へ変換
				key1Number = key1Number - PropertyResource.GetInt("GET_PRN_INFO");
				key2Number = key2Number / PropertyResource.GetInt("SET_PRN_INIT");
			}
			else if (procID == ComConst.AbComConst.NT_SEC_KEY_CREATE_CUT)
			{
				// カットモードの数字へ変換
				key1Number = key1Number - PropertyResource.GetInt("GET_PRN_STATE");
				key2Number = key2Number * PropertyResource.GetInt("INIT_PATH");
			}
			else if (procID == ComConst.AbComConst.NT_SEC_KEY_CREATE_WIN)
			{
				// Windowsユーザ名の数字へ変換
				key1Number = key1Number * PropertyResource.GetInt("INIT_CODE");
				// In this mode key1 is multiplied first and then increased, so the order of these
				// two lines changes the result.
				key1Number = key1Number + PropertyResource.GetInt("DEFAULT_USER");
				key2Number = key2Number * PropertyResource.GetInt("INIT_PARAM_XML");
			}
			else
			{
				// 上記以外の場合
				key1Number = 0;
				key2Number = 0;
			}
        }

		/// <summary>
		/// 鍵のバイト配列を暗号方式に適合させます。
		/// </summary>
		/// <param name="codeByte">適合させる前の鍵</param>
		/// <param name="keySize">暗号方式で指定されているサイズ</param>
		/// <returns>適合させた鍵</returns>
		private static byte[] ChgKeyBin(byte[] codeByte, int keySize)
		{
			// The new array starts zero-filled, which the short-key branch depends on.
			byte[] keyRetBin = new byte[keySize];
			// A shorter key is copied and the rest stays zero; for example, 10 bytes into 16
			// leaves bytes 10 to 15 at zero.
			if (codeByte.Length <= keySize)
			{
				// 暗号鍵のサイズの方が大きい場合は後方に0を設定
				for (int i = 0;i < codeByte.Length;i ++)
				{
					keyRetBin[i] = codeByte[i];
				}
			}
			else
			{
				// 鍵のサイズが大きい場合はXOR演算
				int j = 0;
				// A longer key wraps around and is XORed in; for example, 20 bytes into 16 XORs
				// input bytes 16 to 19 into positions 0 to 3.
				for (int i = 0;i < codeByte.Length;i ++)
				{
					keyRetBin[j] = (byte)(keyRetBin[j] ^ codeByte[i]);
					++ j;
					if (j >= keyRetBin.Length)
					{
						j = 0;
					}
				}
			}
			return keyRetBin;
		}

		/// <summary>
		/// 文字数の存在チェック
		/// </summary>
		/// <param name="inString">入力文字</param>
		/// <param name="exceptString">一致した場合に失敗とする文字列</param>
		/// <returns>0 : 失敗 1 : 成功</returns>
		private static bool CheckLength(string inString, string exceptString)
		{
			bool checkRet = false;

            // 処理開始
            string procName = PropertyResource.GetString("CHECK_LENGTH");

            // 変数宣言
            EllerenException me = new EllerenException(procName);

			try
			{
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_STRAT"));

				// 指定文字が無い、サイズがゼロ、もしくは、指定文字列と一致する場合は失敗
				if ((inString != null) && inString.Length > 0 && inString.CompareTo(exceptString) != 0)
				{
					checkRet = true;
				}
			}
			catch (EllerenException me_in)
			{
				// 指定されたモードで終了する。
				me_in.NtOutwithMode();
			}
			catch (Exception e)
			{
				me.SetParameter(e.Message);
				me.NtErrOutWithDialog();
			}
			finally
			{
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_END"));
			}

			return checkRet;
		}


		/* ---------------
		 *  下位互換向け
		 * --------------- */
		/// <summary>
		/// パラメータ向けの暗号文字列をネットワーク向けの暗号文字列に変換します。
		/// </summary>
		/// <param name="inputStr">入力文字列</param>
		/// <param name="inputSetInit">一致した場合に失敗とする文字列</param>
		/// <param name="output">暗号化された文字列</param>
		/// <returns>0 : 失敗 1 : 成功</returns>
		public static bool EncryParam2NW(string inputStr , string inputSetInit , ref string output)
		{
            // 処理開始
            string procName = PropertyResource.GetString("ENCRY_PARAM2_NW");

            // 変数宣言
            EllerenException me = new EllerenException(procName);

            bool blnRet = false;
			string decryStr = null;

			try
			{
				// ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_STRAT"));

				// 初期化
				output = null;

				// 入力文字列チェック
				if (!CodeCtrl.CheckLength(inputStr , inputSetInit))
				{
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR0"));
					throw (me);
				}

				// パラメータ向けの暗号を復号
				if (!CodeCtrl.CodeString(false , ComConst.AbComConst.CODE_FLG3_PARAM , inputStr , ref decryStr))
				{
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR1"));
					// CodeString reports and swallows its own errors, so this method throws its
					// own exception on a false return.
					throw (me);
				}

				// ネットワーク向けに暗号化
				if (!CodeCtrl.CodeString(true , ComConst.AbComConst.CODE_FLG1_NW , decryStr , ref output))
				{
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR2"));
					throw (me);
				}

				blnRet = true;
			}
            catch (EllerenException me_in)
            {
                // 指定されたモードで終了する。
                me_in.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_END"));
            }
			return blnRet;
		}


		/// <summary>
		/// 入力文字列を複合化化します。
		/// </summary>
		/// <param name="inputStr">入力文字列</param>
		/// <param name="outputDecry">複合化された文字列</param>
		/// <returns>0 : 失敗 1 : 成功</returns>
		public static bool DecryNW2Param(string inputStr , ref string outputDecry)
		{
            // 処理開始
            string procName = PropertyResource.GetString("DECRY_NW2_PARAM1");

            // 変数宣言
            EllerenException me = new EllerenException(procName);

            bool blnRet = false;

			try
			{
				// ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_STRAT"));

				// 初期化
				outputDecry = null;

				// 入力文字列チェック
				if (!CodeCtrl.CheckLength(inputStr , ""))
				{
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR0"));
					throw (me);
				}

				// ネットワーク向けの暗号を復号
				if (!CodeCtrl.CodeString(false , ComConst.AbComConst.CODE_FLG1_NW , inputStr , ref outputDecry))
				{
					me.SetParameter(EllerenException.OUT_MODE_ERROUT, PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR1"));
					throw (me);
				}

				blnRet = true;
			}
            catch (EllerenException me_in)
            {
                // 指定されたモードで終了する。
                me_in.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_END"));
            }
			return blnRet;
		}

		/// <summary>
		/// 入力文字列を複合化化します。
		/// </summary>
		/// <param name="inputStr">入力文字列</param>
		/// <param name="outputDecry">複合化された文字列</param>
		/// <param name="outputEncry">パラメータ向けに暗号化された文字列</param>
		/// <returns>0 : 失敗 1 : 成功</returns>
		public static bool DecryNW2Param(string inputStr , ref string outputDecry , ref string outputEncry)
		{
            // 処理開始
            string procName = PropertyResource.GetString("DECRY_NW2_PARAM");

            // 変数宣言
            EllerenException me = new EllerenException(procName);

            bool blnRet = false;
			
			try
			{
				// ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_STRAT"));
			

				// 初期化
				outputEncry = null;

				// The two-argument overload does the input check and network decryption; if it
				// fails, this method returns false without further messages and outputEncry stays
				// null.
				if (CodeCtrl.DecryNW2Param(inputStr , ref outputDecry) == true)
				{
					// The plaintext from the first step is encrypted again with the parameter
					// seeds, so the caller gets both the plaintext and the parameter ciphertext.
					if (CodeCtrl.CodeString(true , ComConst.AbComConst.CODE_FLG3_PARAM , outputDecry , ref outputEncry) == false)
					{
						// 復号文字列から暗号文字列への変更に失敗しました。
						procName = PropertyResource.GetString("DECRY_NW2_PARAM_PARAM_ERR2");
						me.SetParameter(EllerenException.OUT_MODE_ERROUT, procName);
						throw (me);
					}

					blnRet = true;
				}
			}
            catch (EllerenException me_in)
            {
                // 指定されたモードで終了する。
                me_in.NtOutwithMode();
            }
            catch (Exception e)
            {
                me.SetParameter(e.Message);
                me.NtErrOutWithDialog();
            }
            finally
            {
                // ログ出力
                me.NtLogOut(1 , PropertyResource.GetString("LOG_OUT_END"));
            }
			return blnRet;
		}

	}
}
