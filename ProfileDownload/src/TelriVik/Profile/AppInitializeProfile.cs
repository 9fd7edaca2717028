/*
 * Sets the log module name from the first module of the executing assembly.
 */
using RenteLio.Initialize;

namespace TelriVik.Profile
{
    /// <summary>
    /// プロファイルダウンロードのアプリケーション初期化を行うクラスです。
    /// </summary>
    public class AppInitializeProfile : AbAppInitialize
    {
        /// <summary>
        /// 使用中のDLL名称取得メソッド(拡張子を除いたモジュール名をログのモジュール名にする)
        /// </summary>
        public override void setModuleName()
        {
            System.Reflection.Module module = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0];

            // Only the text before the first dot is kept, so a module named "Sample.dll" logs as
            // "Sample".
            this.m_NtLogModName = module.Name.Split('.')[0];
        }
    }
}
