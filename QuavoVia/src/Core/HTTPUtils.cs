using System;
using System.Net.Http;
using System.Threading;

namespace QuavoVia.Core
{
    public static class HTTPUtils
    {
        private static readonly HttpClient client = new HttpClient();

        /// <summary>
        /// True when a GET of the URL answers with a success status within timeoutPostRequest.
        /// </summary>
        public static bool CheckExistUrl(string url)
        {
            try
            {
                using (CancellationTokenSource cts = new CancellationTokenSource(Constants.timeoutPostRequest))
                using (HttpResponseMessage response = client.GetAsync(url, cts.Token).Result)
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
