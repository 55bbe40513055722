/// <summary>
/// Error codes of the backend's answers, and the client's own for a request that failed on the way.
/// </summary>
public enum WSErrorCode
{
    /// <summary>
    /// The request did not reach the server or no answer came back.
    /// </summary>
    UnityHttpRequestNetworkError = -1,
    Error = 1,
    ApiResultInvalid = 2,
    CantParseError = 3,
    TokenExpired = 1001,
    EmailIsExist = 1101,
    EmailNotExist = 1102,
    InvalidCode = 1103,
    TooManyAccountLogin = 1104,
}
