/*
 * Fetches the name stored for one machine code, machine subcode and output-setting code from the
 * OUTPUTSETTING table. It returns null when no row matches, when the name is null, or when any
 * step fails.
 */
using System;
using System.Data.OleDb;
using RenteLio.EllerenExcept;
using RenteLio.ComConst;

namespace RenteLio.ProfileMDB
{
    //プロファイルMDBコントロールクラス（出力設定名称）
    public partial class ProfilemdbCtrl
    {
        //■［機　能］ 出力設定名称の取得
        //■［引　数］ machineCD:機種コード, machineSubCD:機種サブコード, outputsettingcd:出力設定コード
        //■［戻り値］ 名称（該当なし、エラー時は null）
        private string GetOutputSettingNameProc(string machineCD, string machineSubCD, string outputsettingcd)
        {
            string retName = null;
            // Miwsの例外を宣言、インスタンス生成
            EllerenException ellerenExc = new EllerenException(this.classname + "GetOutputSettingName");
            // Like IsInstalled, this runs on the command that ConnectDB creates.
            try
            {
                // 開始ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.iz());

                // OLE DB binds the ? markers by position, so the three AddWithValue calls must
                // stay in this order, and the names passed to them play no part in matching.
                this._command.CommandText = "SELECT " + AbComConst.DS_CLM_NAME_NAME
                    + " FROM OUTPUTSETTING WHERE MACHINECD = ? AND MACHINESUBCD = ? AND OUTPUTSETTINGCD = ?";
                // The shared command may still hold parameters from an earlier call, and leftover
                // ones would shift the positional binding.
                this._command.Parameters.Clear();
                this._command.Parameters.AddWithValue("MACHINECD", machineCD);
                this._command.Parameters.AddWithValue("MACHINESUBCD", machineSubCD);
                this._command.Parameters.AddWithValue("OUTPUTSETTINGCD", outputsettingcd);
                object name = this._command.ExecuteScalar();
                // Clearing again keeps a later query on the same command, whose text has no
                // markers, from receiving these three values.
                this._command.Parameters.Clear();
                // ExecuteScalar returns null when no row matches and DBNull.Value when the column
                // is null. When several rows match, only the first row's value is read.
                if (name != null && name != DBNull.Value)
                {
                    retName = name.ToString();
                }
            }
            catch (EllerenException mex)
            {
                // 例外情報を出力する
                mex.NtOutwithMode();
            }
            catch (Exception ex)
            {
                // 致命的なシステムエラー
                ellerenExc.SetParameter(ex.Message);
                ellerenExc.NtErrOutWithDialog();
            }
            finally
            {
                // 終了ログ
                ellerenExc.NtLogOut(1, (string)ActionInfo.s.ia());
            }
            return retName;
        }
    }
}
