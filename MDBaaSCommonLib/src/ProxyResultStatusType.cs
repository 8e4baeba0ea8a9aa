namespace MDBaaSCommonLib
{
    /// <summary>
    /// プロキシ結果ステータスの種別を表わします。
    /// </summary>
    public enum ProxyResultStatusType
    {
        /// <summary>
        /// 不明(なにかおかしいことが起きました)
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// 正常に処理が終了しました
        /// </summary>
        OK = 1,

        /// <summary>
        /// クライアント内でエラーが発生しました
        /// </summary>
        NGinClient = 2,

        /// <summary>
        /// サーバが処理を終了できませんでした(サーバがエラーを発生させた場合もこれ)
        /// </summary>
        NGinServer = 3
    }
}
