namespace Quarito.Http
{
    /// <summary>
    /// The HTTP verbs the backend calls use.
    /// </summary>
    public enum QuaritoHttpMethod
    {
        GET,
        POST,
        PUT
    }
}
