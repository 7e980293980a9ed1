namespace MivaTia.PrimeHandle
{
    /// <summary>
    /// Callers check status == SUCCESS before casting result; on failure, result carries error
    /// details instead of data.
    /// </summary>
    public struct ResultStruct
    {
        /// <summary>
        /// On success, the result is a string or array of strings returned by the server.
        /// On failure, the result gives more information on the error code, such as the directory where the error occured.
        /// </summary>
        public object result;

        /// <summary>
        /// Constant for a successful operation.
        /// </summary>
        public const int SUCCESS = 1;

        /// <summary>
        /// Status of the function call.
        /// </summary>
        public int status;

        /// <summary>
        /// Human readable message describing the error encountered
        /// </summary>
        public string statusMessage;

        /// <summary>
        /// Protocol reference. See internet RFC 2518 for the exact semantics of each error code.
        /// </summary>
        public int statusCode;
    };
}
