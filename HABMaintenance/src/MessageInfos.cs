/*
 * Declares the form mode enumeration and a static class of Japanese constant strings for dialogs,
 * log entries, confirmations, validation errors, warnings and CSV import/export status. Because
 * they are const, each value is inlined wherever it is referenced. Placeholders such as {0} are
 * filled by the caller with string.Format.
 */
namespace DrameVia
{
    #region 列挙子
    /// <summary>
    /// 動作モード
    /// </summary>
    public enum HABMAddressBooksFormMode
    {
        /// <summary>新規</summary>
        New,
        /// <summary>編集</summary>
        Edit
    }
    #endregion

    #region クラス
    public static class MessageInfo
    {


        #region ■インフォメーション画面■ 
        /// <summary>
        /// Information dialog texts. InfoMsg002 breaks its two sentences with CRLF and asks the
        /// user to check the service URL, user ID and password.
        /// </summary>
        public const string InfoMsg001 = "サービスのURLを設定してください。";
        public const string InfoMsg002 = "サービスに接続できません。\r\nサービスのURL、及びユーザーID／パスワードを確認してください。";
        public const string InfoMsg003 = "メンテナンスツールを使用するには、管理者権限が必要です。";
        public const string InfoMsg004 = "同じアドレス帳コードを持つアドレス帳が存在しています。";
        /// <summary>
        /// {0} takes the retention period, in days, of the stored authentication information.
        /// </summary>
        public const string InfoMsg005 = "認証情報の保持期間を {0}日に更新しました。";
        public const string InfoMsg006 = "高度なセキュリティを使用するには、ユーザーのパスワードを再登録して頂く必要があります。";
        #endregion

        #region ■ログメッセージ■
        /// <summary>
        /// Heading text meaning "error details". The log messages below each name the operation
        /// that failed, such as starting the tool, loading, updating, moving or deleting
        /// departments, addresses, address books and usage groups.
        /// </summary>
        public const string LogErrTitle = "【エラー詳細】";
        public const string LogMsg002 = "メンテナンスツールの起動に失敗しました。";
        public const string LogMsg004 = "Webサービスの参照に失敗しました。";
        public const string LogMsg005 = "階層の表示中にエラーが発生しました。";
        public const string LogMsg006 = "データ更新中にエラーが発生しました。";
        public const string LogMsg007 = "データ取得中にエラーが発生しました。";
        public const string LogMsg008 = "メンテナンスツールの起動中にエラーが発生しました。";
        public const string LogMsg009 = "移動またはコピー中にエラーが発生しました。";
        public const string LogMsg010 = "該当する部署が見つかりません。";
        public const string LogMsg011 = "部署データの表示時にエラーが発生しました。";
        public const string LogMsg012 = "アドレスデータの表示時にエラーが発生しました。";
        public const string LogMsg013 = "部署のコピー中にエラーが発生しました。";
        public const string LogMsg014 = "部署の登録中にエラーが発生しました。";
        public const string LogMsg015 = "部署の更新中にエラーが発生しました。";
        public const string LogMsg016 = "部署の削除中にエラーが発生しました。";
        public const string LogMsg017 = "アドレスの登録中にエラーが発生しました。";
        public const string LogMsg018 = "アドレスの更新中にエラーが発生しました。";
        public const string LogMsg019 = "アドレスの削除中にエラーが発生しました。";
        public const string LogMsg020 = "機能設定の取得中にエラーが発生しました。";
        public const string LogMsg021 = "機能設定の保存中にエラーが発生しました。";

        public const string LogMsg022 = "アドレス帳の登録中にエラーが発生しました。";
        public const string LogMsg023 = "アドレス帳の更新中にエラーが発生しました。";
        public const string LogMsg024 = "アドレス帳の削除中にエラーが発生しました。";

        public const string LogMsg025 = "利用グループの登録中にエラーが発生しました。";
        public const string LogMsg026 = "利用グループの更新中にエラーが発生しました。";
        public const string LogMsg027 = "利用グループの削除中にエラーが発生しました。";

        #endregion

        #region ■確認メッセージ■
        /// <summary>
        /// Yes/no confirmation prompts. Each breaks the line with a bare \n before asking whether
        /// to proceed.
        /// </summary>
        public const string QueMsg001 = "入力内容を登録します。\nよろしいですか？";
        public const string QueMsg002 = "選択中の利用グループを削除します。\nよろしいですか？";
        public const string QueMsg003 = "選択中のアドレス帳を削除します。\nよろしいですか？";
        public const string QueMsg004 = "この項目を削除します。\nよろしいですか？";
        public const string QueMsg005 = "項目の一覧を初期値に戻します。\nよろしいですか？";
        #endregion

        #region ■エラー詳細メッセージ■
        public const string ErrMsg001 = "グループ名を入力してください。";
        public const string ErrMsg002 = "入力されたグループ名は既に登録されています。";
        /// <summary>
        /// Validation text for mail addresses longer than 300 characters. The 300 is fixed in the
        /// text, so changing the accepted length also means editing this string.
        /// </summary>
        public const string ErrMsg003 = "300文字を超えるメールアドレスが入力されています。";
        public const string ErrMsg004 = "重複した入力されたメールアドレスが入力されています。";

        public const string ErrMsg005 = "アドレス帳コードを入力してください。";
        public const string ErrMsg006 = "アドレス帳名を入力してください。";
        /// <summary>
        /// States the accepted display order range, 0 through 999999, as fixed text that must match
        /// whatever range is actually checked.
        /// </summary>
        public const string ErrMsg007 = "表示順は、0～999999の範囲内を指定してください。";
        public const string ErrMsg008 = "利用ユーザーを入力してください。";

        public const string ErrMsg009 = "表示項目を一件以上選択してください。";

        #endregion

        #region ■警告メッセージ■
        public const string WarnMsg001 = "表示項目より項目を選択してください。";
        public const string WarnMsg002 = "表示順の変更は一項目のみ選択して行ってください。";
        public const string WarnMsg003 = "項目一覧より項目を選択してください。";
        #endregion

        #region ■CSVメッセージ■
        /// <summary>
        /// CSV dialog and status texts. CSVInfoMsg008 has no closing punctuation, unlike its
        /// neighbours. The CSVLogMsg entries below describe failures during import, export and
        /// fetching export data.
        /// </summary>
        public const string CSVInfoMsg001 = "キャンセルしますか？";
        public const string CSVInfoMsg002 = "インポートするファイルを指定してください。";
        public const string CSVInfoMsg003 = "インポートデータがありません。";
        public const string CSVInfoMsg004 = "CSVファイルの出力先を指定してください。";
        public const string CSVInfoMsg005 = "ファイルのパスが正しく指定されていません。";
        public const string CSVInfoMsg006 = "指定されたディレクトリが存在しません。";
        public const string CSVInfoMsg007 = "指定されたファイルが存在しません。";
        public const string CSVInfoMsg008 = "データのエクスポート中";
        public const string CSVInfoMsg009 = "データのエクスポートが完了しました。";
        public const string CSVInfoMsg010 = "CSVインポートをキャンセルしました。";
        public const string CSVInfoMsg011 = "CSVファイルのインポートが完了しました。";
        public const string CSVInfoMsg012 = "CSVエクスポートをキャンセルしました。";

        public const string CSVLogMsg001 = "インポート処理中にエラーが発生しました。";
        public const string CSVLogMsg002 = "エクスポート処理中にエラーが発生しました。";
        public const string CSVLogMsg003 = "エクスポートデータの取得中にエラーが発生しました。";

        #endregion
    }
    #endregion
}
