/*
 * Builds one backend request by chaining calls on a new instance: the constructor fixes the URL,
 * and Get, GetQuery, Post and Put each set the verb and return the same object. QuaritoUnityHttp
 * reads Method, Body and FullUrl when it sends. Each call changes only what it sets, so Post after
 * GetQuery keeps the query and FullUrl still appends it.
 */
using System;
using System.Collections.Generic;
using Quarito.Http;

namespace Quarito.Internal
{
    /// <summary>
    /// A backend request: its URL, verb, query and body. GET with no query is the default.
    /// </summary>
    public class QuaritoRequestCommon
    {
        public string Url { get; }
        public QuaritoHttpMethod Method { get; private set; } = QuaritoHttpMethod.GET;
        public QuaritoRequestBody Body { get; private set; }
        public Dictionary<string, string> Query { get; private set; } = new Dictionary<string, string>();

        public QuaritoRequestCommon(string url)
        {
            Url = url;
        }

        public QuaritoRequestCommon Get()
        {
            Method = QuaritoHttpMethod.GET;
            return this;
        }

        public QuaritoRequestCommon GetQuery(Dictionary<string, string> query)
        {
            Method = QuaritoHttpMethod.GET;
            // A null query becomes empty, so FullUrl returns the bare URL.
            Query = query ?? new Dictionary<string, string>();
            return this;
        }

        public QuaritoRequestCommon Post(QuaritoRequestBody body)
        {
            Method = QuaritoHttpMethod.POST;
            Body = body;
            return this;
        }

        public QuaritoRequestCommon Put(QuaritoRequestBody body)
        {
            Method = QuaritoHttpMethod.PUT;
            Body = body;
            return this;
        }

        /// <summary>
        /// The URL with the query, its values escaped.
        /// </summary>
        public string FullUrl()
        {
            if (Query.Count == 0)
            {
                return Url;
            }
            var parts = new List<string>();
            foreach (var pair in Query)
            {
                parts.Add(Uri.EscapeDataString(pair.Key) + "=" + Uri.EscapeDataString(pair.Value));
            }
            // Uses & when the URL already has its own query, e.g. Url "a?x=1" with {q: "b c"}
            // gives "a?x=1&q=b%20c"; a null key or value throws in EscapeDataString.
            return Url + (Url.Contains("?") ? "&" : "?") + string.Join("&", parts);
        }
    }
}
