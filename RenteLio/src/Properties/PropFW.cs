/*
 * Carries a device's model name, serial number and firmware version as plain strings with getters
 * and setters; PropDevice holds one of these for each device.
 */
namespace RenteLio.Properties
{
    using RenteLio.EllerenExcept;
    using RenteLio.NtComDll;
    using RenteLio.ComConst;

    //■［機　能］ 機種ファームウェアバージョンプロパティクラス
    public class PropFW
    {
        private string model = null;        // 機種名
        private string serialno = null;     // 製造番号
        private string fwVer = null;        // ファームウェアバージョン(XX-XX-XX の形式)

        //■［機　能］ コンストラクタ
        //■［引　数］ なし
        //■［戻り値］ なし
        public PropFW()
        {
            // 初期値を設定する。
            model = null;
            // The parameterless form leaves all three values null until their setters run.
            serialno = null;
            fwVer = null;
        }
        //■［機　能］ コンストラクタ(引数有り)
        //■［引　数］ pr_model:機種文字, pr_serialno:製造番号, pr_ver:ファームウェアバージョン
        //■［戻り値］ なし
        public PropFW(string pr_model, string pr_serialno, string pr_ver)
        {
            // 引数の値を設定する。
            model = pr_model;
            // The values are stored exactly as passed, with no check of the version format and no
            // check for null.
            serialno = pr_serialno;
            fwVer = pr_ver;
        }

        //以下プロパティ
        public string propModel
        {
            get
            {
                return this.model;
            }
            set
            {
                this.model = value;
            }
        }
        public string propSerialno
        {
            get
            {
                return this.serialno;
            }
            set
            {
                this.serialno = value;
            }
        }
        public string propFWVer
        {
            get
            {
                return this.fwVer;
            }
            set
            {
                this.fwVer = value;
            }
        }
    }
}
