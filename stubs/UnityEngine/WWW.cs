// Stand-in for Unity 4's WWW and WWWForm: a real HTTP POST of the form fields, sent in the background,
// one request at a time in the order the game makes them (each waits for the one made before it).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        }
    }

    public sealed class WWW
    {
        /// <summary>
        /// A request here fails after 10 seconds, with the exception message as its error, whereas
        /// Unity 4's WWW has no timeout.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        static Task last = Task.CompletedTask;
        readonly Task<string> request;
        string errorText;

        public WWW(string url, WWWForm form)
        {
            request = Post(last, url, form.fields);
            last = request;
        }

        async Task<string> Post(Task before, string url, List<KeyValuePair<string, string>> fields)
        {
            await before;
            try
            {
                using (HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(fields)))
                {
                    string body = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode)
                        errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
                    return body;
                }
            }
            catch (Exception e)
            {
                errorText = e.Message;
                return "";
            }
        }

        internal void Wait()
        {
            request.Wait();
        }

        internal bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string text
        {
            get { return request.IsCompleted ? request.Result : ""; }
        }

        public string error
        {
            get { return request.IsCompleted ? errorText : null; }
        }
    }
}
