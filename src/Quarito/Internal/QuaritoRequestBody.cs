using Newtonsoft.Json;

namespace Quarito.Internal
{
    /// <summary>
    /// A request's JSON body; a string is taken as JSON already made.
    /// </summary>
    public class QuaritoRequestBody
    {
        public string Json { get; }

        private QuaritoRequestBody(string json)
        {
            Json = json;
        }

        public static QuaritoRequestBody From(object body)
        {
            return new QuaritoRequestBody(body as string ?? JsonConvert.SerializeObject(body));
        }
    }
}
