/*
 * How an API request authenticates; ThetaAuthAPI passes NONE for calls sent without the access
 * token.
 */
namespace Quarito.Internal
{
    public enum AuthType
    {
        NONE,
        TOKEN,
        ADMIN
    }
}
