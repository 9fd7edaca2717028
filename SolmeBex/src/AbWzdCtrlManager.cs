/*
 * Base of a wizard's page manager. The subclass registers one controller per page in
 * createWzdCtrl; the order of registration gives the page numbers (the first is page 0), which the
 * controllers' page number fields refer to.
 */
using System.Collections.Generic;

namespace SolmeBex
{
    /// <summary>
    /// ウィザード画面制御クラスの管理(マネージャー)基底クラス
    /// </summary>
    public abstract class AbWzdCtrlManager
    {
        /// <summary>登録順(=パネルページ番号順)の画面制御クラス</summary>
        private List<AbWzdCtrl> m_wzdCtrls = new List<AbWzdCtrl>();

        /// <summary>
        /// 画面制御クラスのインスタンスを全て生成し、registerWzdCtrls で登録する
        /// </summary>
        /// <returns>正常終了:true</returns>
        protected internal abstract bool createWzdCtrl();

        /// <summary>
        /// 画面制御クラスを登録する(パネルページ番号は登録順)
        /// </summary>
        protected void registerWzdCtrls(AbWzdCtrl wzdCtrl)
        {
            this.m_wzdCtrls.Add(wzdCtrl);
        }

        /// <summary>
        /// パネルページ番号の画面制御クラスを返す
        /// </summary>
        public AbWzdCtrl getWzdCtrl(int pageNo)
        {
            return this.m_wzdCtrls[pageNo];
        }
    }
}
