namespace HABOHS
{
    /// <summary>
    /// 保守サービスの定数
    /// </summary>
    public class HABDataService
    {
        /// <summary>
        /// 保守サービスの認証方式
        /// </summary>
        public enum MAINTE_AUTHTYPE
        {
            // Basic認証（フォーム認証）
            MAINTE_Basic = 1,
        }

        /// <summary>
        /// Signinの結果
        /// </summary>
        public enum RES
        {
            // 認証失敗
            ERR_AUTH_FAILED = 0,
            // パスワード有効期限切れ
            WRN_AUTH_EXPIRED = 2,
        }
    }
}
