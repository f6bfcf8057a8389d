namespace Gallerex.GALLANO {
    using System.Collections.Generic;

    /// <summary>
    /// pfuids maps a platform number to that platform's user ID, per its doc comment.
    /// </summary>
    public struct PlatformUsers
    {
        /// <summary>
        /// 共通ユーザーID
        /// </summary>
        public long cuid;

        /// <summary>
        /// 外部pfuids
        /// </summary>
        public Dictionary<long, string> pfuids;

        /// <summary>
        /// アプリ独自ユーザID
        /// </summary>
        public string appuid;
    }
}
