using System;

namespace RenteLio
{
    /// <summary>
    /// ライブラリのリソース（Properties.Resources）を名前で取得するクラス
    /// </summary>
    public class PropertyResource
    {
        /// <summary>
        /// 指定した名前のリソース文字列を取得する
        /// </summary>
        /// <param name="name">リソース名</param>
        /// <returns>リソース文字列</returns>
        public static string GetString(string name)
        {
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture);
        }

        /// <summary>
        /// 指定した名前のリソースを数値で取得する
        /// </summary>
        /// <param name="name">リソース名</param>
        /// <returns>リソース数値</returns>
        public static int GetInt(string name)
        {
            return Convert.ToInt32(GetString(name));
        }
    }
}
