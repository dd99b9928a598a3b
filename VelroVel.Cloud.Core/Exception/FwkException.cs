namespace VelroVel.Cloud.Core.Exception
{
    /// <summary>
    /// Base exception whose message always starts with the code in brackets, because both
    /// constructors pass their text through CustomMessage before handing it to System.Exception.
    /// </summary>
    public class FwkException : System.Exception
    {
        public FwkException(string code, string message) : base(CustomMessage(code, message))
        {
        }

        public FwkException(string code, string message, System.Exception innerException) : base(
            CustomMessage(code, message), innerException)
        {
        }

        /// <summary>
        /// Code "E42" with message "missing id" gives "[E42] missing id"; a null code or message
        /// turns into empty text in that spot.
        /// </summary>
        private static string CustomMessage(string code, string message)
        {
            return $"[{code}] {message}";
        }
    }

    /// <summary>
    /// Adds no members, so callers can catch it apart from other FwkException errors while its
    /// message keeps the same bracketed prefix.
    /// </summary>
    public class FwkBadRequestException : FwkException
    {
        public FwkBadRequestException(string code, string message) : base(code, message)
        {
        }

        public FwkBadRequestException(string code, string message, System.Exception innerException) : base(code, message,
            innerException)
        {
        }
    }

    /// <summary>
    /// Like FwkBadRequestException, this is only a distinct type to catch and adds no behaviour.
    /// </summary>
    public class FwkNotFoundException : FwkException
    {
        public FwkNotFoundException(string code, string message) : base(code, message)
        {
        }

        public FwkNotFoundException(string code, string message, System.Exception innerException) : base(code, message,
            innerException)
        {
        }
    }
}
