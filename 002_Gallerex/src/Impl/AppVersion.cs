namespace Gallerex.Impl {
    /// <summary>
    /// Version data; compare these numbers to decide on a forced or optional update.
    /// </summary>
    public struct AppVersion
    {
        /// <summary>
        /// 最新のバージョン番号
        /// </summary>
        public int latest;
        /// <summary>
        /// 必須バージョンの番号
        /// </summary>
        public int must;
        /// <summary>
        /// 審査用端末の未対応バージョンの番号
        /// </summary>
        public int? examination;
        /// <summary>
        /// マーケットURL
        /// </summary>
        public string marketURL;
    }
}
