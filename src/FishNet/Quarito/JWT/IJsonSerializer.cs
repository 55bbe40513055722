/*
 * Declares a swappable JSON serializer contract and the HMAC algorithm names used for JWT signing.
 */
namespace FishNet.Quarito.JWT
{
    public interface IJsonSerializer
    {
        string Serialize(object obj);
        T Deserialize<T>(string json);
    }

    public enum JwtHashAlgorithm
    {
        HS256,
        HS384,
        HS512
    }

}
