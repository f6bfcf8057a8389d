/*
 * Error record with internal code, external code and message; two fields are marked obsolete.
 */
namespace Gallerex.Impl {
    using System;

    public struct ErrorDetail
    {
        [Obsolete]
        public long Code;
        public long InCode;
        public long ExCode;
        [Obsolete]
        public string Detail;
        public string Message;
    }
}
