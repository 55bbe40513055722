/// <summary>
/// xu li cac ErrorCode ma WS tra ve
/// </summary>
public static class ErrorCodeHandler
{
    /// <summary>
    /// Maps a raw WebSocket error code to a message for the player, or to an empty string when no
    /// message is defined for it.
    /// </summary>
    public static string GetErrorLocalizedString(int wsErrorCodeInt)
    {
        WSErrorCode wsErrorCode;
        // Integers outside the enum are turned into WSErrorCode.Error first, so the cast below
        // never produces an undeclared enum value.
        if (System.Enum.IsDefined(typeof(WSErrorCode), wsErrorCodeInt))
        {
            wsErrorCode = (WSErrorCode)wsErrorCodeInt;
        } else
        {
            wsErrorCode = WSErrorCode.Error;
        }

        switch (wsErrorCode)
        {
            case WSErrorCode.CantParseError:
                return "An error has occurred, please try again later.";
            case WSErrorCode.UnityHttpRequestNetworkError:
                return "No internet connection";
            case WSErrorCode.EmailIsExist:
                return "This email already linked to an account";
            case WSErrorCode.EmailNotExist:
                return "This Email does not exist";
            case WSErrorCode.InvalidCode:
                return "Code is invalid";
            case WSErrorCode.TooManyAccountLogin:
                return "You have reach maximum login limit. Only 2 accounts are allowed on the same device. Please try again by using other accounts which has been successfully logged in before.";
            // Callers should read an empty string as "no message to show" and fall back to their
            // own text.
            default:
                return string.Empty;
        }

    }
}
