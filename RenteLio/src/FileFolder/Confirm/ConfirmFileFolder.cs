/*
 * Checks a file path before it is used: whether it names a file inside an existing folder, whether
 * the file exists, and whether the file lacks the read-only attribute. Each public method forwards
 * to a private check. That check builds an EllerenException carrying the class name, logs a start
 * entry, and throws that same object with a localized message and the caller's MsgMode when a test
 * fails. Its own catch reports it through NtOutwithMode, other exceptions are reported as a
 * warning dialog, and the finally block logs an end entry. A check returns true only when every
 * test passes, and false otherwise.
 */
using System;
using System.IO;
using RenteLio.EllerenExcept;
using RenteLio.Localize;
using RenteLio.Properties;

namespace RenteLio.FileFolder.Confirm {
    public class ConfirmFileFolder {
        /// <summary>
        /// CLSNAME prefixes the log context of every check, and each check appends its own suffix.
        /// </summary>
        private readonly string CLSNAME = (string)RenteLio.Properties.g.mz();

        public ConfirmFileFolder () {}

        /// <summary>
        /// 選択されたファイルパスが正しいかチェックする(外部API)
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
        public bool ConfirmFileSelect (string filepath , int MsgMode) {
			return p( filepath, MsgMode );
        }

        /// <summary>
        /// ファイルが存在するかチェックする(外部API)
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
        public bool IsFileExist (string filepath , int MsgMode) {
			return q( filepath, MsgMode );
        }

        /// <summary>
        /// 読み取り専属の属性許可がOFFかチェックする(外部API)
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
        public bool IsWritable (string filepath , int MsgMode) {
			return r( filepath, MsgMode );
        }

        /// <summary>
        /// 選択されたファイルパスが正しいかチェックする
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
        private bool p (string filepath , int MsgMode) {
            // 戻り値
            bool bl = false;

			// LIB
			string cmpfilepath = null;
			// cmpdir receives the file-name part of the path and cmppath the folder part.
			string cmppath = null;
			string cmpdir = null;
			// The file-name character set is used because only the part returned by GetFileName is
			// tested against it.
			char[] invalidPathChars = System.IO.Path.GetInvalidFileNameChars();

            // LOGの出力情報を用意
            EllerenException me = new EllerenException(this.CLSNAME + (string)RenteLio.Properties.g.mv());

            // me is created before the try so that the catch and finally blocks can use it. The
            // same object is thrown on a failed test and caught as me1.
            try {
                // ログ出力開始
                me.NtLogOut(1, (string)RenteLio.Properties.g.lj());

				cmpfilepath = filepath;

                // パスチェック
                if ( cmpfilepath == null || cmpfilepath == "" ) {
                    // Null or empty input is rejected here, so the Path calls below get a
                    // non-empty string.
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.mw() ) );
                    throw me;
				}

                // ファイル名の確認
                cmpdir = Path.GetFileName(cmpfilepath);
                // Trimming makes a name made only of spaces count as empty. For example, "C:\data\
                // " gives "   ", which trims to "" and fails, and so does "C:\data\".
                cmpdir = cmpdir.Trim();
                if (cmpdir.IndexOfAny(invalidPathChars) >= 0 || cmpdir.Length == 0) {
                    // ファイル名が正しくない
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.mx() ) );
                    throw me;
                }
                // A path that names an existing folder is rejected with the same message as a bad
                // file name.
                if ( Directory.Exists( cmpfilepath ) == true ) {
                    // ディレクトリだった
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.mx() ) );
                    throw me;
                }
                // For "C:\data\a.txt" this gives "C:\data". For a bare "a.txt" it gives an empty
                // string, which Directory.Exists reports as missing, so a path without a folder
                // fails.
                cmppath = Path.GetDirectoryName(cmpfilepath);
                if ( Directory.Exists( cmppath ) == false ) {
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.my() ) );
                    throw me;
                }

                // Reached only when all four tests pass. The file itself does not have to exist.
                bl = true;

			} catch (EllerenException me1) {
                // Log出力
                me1.NtOutwithMode();
            } catch (Exception e) {
                // Unexpected exceptions, such as an ArgumentException from the Path calls, are
                // reported with only their message, and bl stays false.
                me.SetParameter(e.Message);
                me.NtWarnOutWithDialog();
            } finally {
                // ログ出力終了
                me.NtLogOut(1, (string)RenteLio.Properties.g.lk());
            }

            return bl;
        }

        /// <summary>
        /// ファイルが存在するかチェックする
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
        private bool q (string filepath , int MsgMode) {
            // 戻り値
            bool bl = false;

            // LOGの出力情報を用意
            EllerenException me = new EllerenException(this.CLSNAME + (string)RenteLio.Properties.g.mt());

            try {
                // ログ出力開始
                me.NtLogOut(1, (string)RenteLio.Properties.g.lj());

				// File.Exists returns false rather than throwing for null, invalid or inaccessible
				// paths and for folders, so all of these take this branch.
				if ( !File.Exists( filepath ) ) {
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.mu() ) );
                    throw me;
				}

                bl = true;

			} catch (EllerenException me1) {
                // Log出力
                me1.NtOutwithMode();
            } catch (Exception e) {
                me.SetParameter(e.Message);
                me.NtWarnOutWithDialog();
            } finally {
                // ログ出力終了
                me.NtLogOut(1, (string)RenteLio.Properties.g.lk());
            }

            return bl;
        }

        /// <summary>
        /// 読み取り専属の属性許可がOFFかチェックする
        /// </summary>
        /// <param name="filepath">ファイルパス</param>
        /// <param name="MsgMode">メッセージ表示モード</param>
        /// <returns>true : 正常 , false : 異常</returns>
         private bool r (string filepath , int MsgMode) {
            // 戻り値
            bool bl = false;

            // LOGの出力情報を用意
            EllerenException me = new EllerenException(this.CLSNAME + (string)RenteLio.Properties.g.mr());

            // GetAttributes throws for a missing file, so a path that does not exist is reported
            // through the general catch and not with the read-only message.
            try {
                // ログ出力開始
                me.NtLogOut(1, (string)RenteLio.Properties.g.lj());

				// 読み取り専属かどうか
                if ( (File.GetAttributes(filepath) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly ) {
                    // The mask keeps only the ReadOnly bit, so other attributes such as Hidden do
                    // not change the result.
                    me.SetParameter(MsgMode, PropLocalize.propMessage.getString( (string)RenteLio.Properties.g.ms() ) );
                    throw me;
				}

                bl = true;

			} catch (EllerenException me1) {
                // Log出力
                me1.NtOutwithMode();
            } catch (Exception e) {
                me.SetParameter(e.Message);
                me.NtWarnOutWithDialog();
            } finally {
                // ログ出力終了
                me.NtLogOut(1, (string)RenteLio.Properties.g.lk());
            }

            // False means either the file is read-only or its attributes could not be read.
            return bl;
        }
    }
}
