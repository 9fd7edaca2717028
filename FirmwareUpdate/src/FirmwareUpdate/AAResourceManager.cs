/*
 * Loads resources from files whose names are a numeric hash of the usual resource file name. Both
 * managers override GetResourceFileName to take the name the base class builds for a culture and
 * pass it through the shared ComputeFileNameHash. Any lookup that goes through GetResourceFileName
 * therefore asks for the hashed name, and a change to the hash renames every file that either
 * manager looks for.
 */
using System;
using System.Globalization;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace FirmwareUpdate
{
    /// <summary>
    /// AAResourcemangerクラス。
    /// </summary>
    class HashedResourceManager : ResourceManager
    {
        #region Protected メソッド

        /// <summary>
        /// ベースの ResourceManager で読み込みに失敗した場合の
        /// リソースファイルの名前を作成する。
        /// </summary>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>リソースファイルの名前</returns>
        protected override string GetResourceFileName(CultureInfo culture)
        {
            // 結果を返す
            return ComputeFileNameHash(base.GetResourceFileName(culture));
        }

        #endregion

        #region Internal メソッド
        /// <summary>
        /// ワードを係数に変換するメソッド
        /// </summary>
        /// <param name="word">ワード</param>
        /// <returns>係数</returns>
        internal static String ComputeFileNameHash(String word)
        {
            // 内部変数を初期化する。
            char[] chars = word.ToCharArray();
            // The hash starts at zero, so an empty name gives "0"; a null name would throw at
            // ToCharArray above.
            UInt32 hash = 0;

            // ワードを係数に変換する。
            for (int i = 0; i < chars.Length; i++)
            {
                // XORs the character's 16-bit code into the low bits of the hash.
                hash ^= chars[i];
                // Rotates the 32-bit hash right by one, moving bit 0 to bit 31. For "A" (65): the
                // XOR gives 65, and the rotation gives 32 plus 2147483648, which is 2147483680.
                // The file name is then "2147483680".
                hash = hash >> 1 | (hash & 1) << 31;
            }

            // 係数を返す。
            return hash.ToString();
        }
        #endregion

        #region Public メソッド
        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="baseName">リソース名</param>
        /// <param name="assembly">読み込むアセンブリ</param>
        public HashedResourceManager(string baseName, Assembly assembly)
            : base(baseName, assembly)
        {
        }
        #endregion
    }

    /// <summary>
    /// ComponentResourceManager のカスタマイズ。
    /// </summary>
    class HashedComponentResourceManager : ComponentResourceManager
    {
        #region Protected メソッド

        /// <summary>
        /// ベースの ResourceManager で読み込みに失敗した場合の
        /// リソースファイルの名前を作成する。
        /// </summary>
        /// <param name="culture">カルチャ情報</param>
        /// <returns>リソースファイルの名前</returns>
        protected override string GetResourceFileName(CultureInfo culture)
        {
            // 結果を返す
            return HashedResourceManager.ComputeFileNameHash(base.GetResourceFileName(culture));
        }
        #endregion

        #region Public メソッド

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="type">リソース名</param>
        public HashedComponentResourceManager(Type type)
            : base(type)
        {
        }

        #endregion
    }
}
