// Stand-in for Unity's WWW and WWWForm: a real HTTP POST of the form's fields; yielding the WWW
// waits until the answer is in.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
	}

	public class WWW : CustomYieldInstruction
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string> request;

		public WWW(string url, WWWForm form)
		{
			this.url = url;
			request = Send(url, form);
		}

		static async Task<string> Send(string url, WWWForm form)
		{
			using (HttpResponseMessage response = await client.PostAsync(url, new FormUrlEncodedContent(form.fields)).ConfigureAwait(false))
			{
				string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
				if (!response.IsSuccessStatusCode) throw new HttpRequestException((int)response.StatusCode + " " + response.ReasonPhrase);
				return body;
			}
		}

		public string url { get; private set; }
		public bool isDone { get { return request.IsCompleted; } }
		// The frame that waits on a request lets the real request finish first (up to 10 s), so
		// simulated time does not outrun it.
		public override bool keepWaiting { get { return !((System.IAsyncResult)request).AsyncWaitHandle.WaitOne(10000); } }
		public string text { get { return request.Status == TaskStatus.RanToCompletion ? request.Result : ""; } }
		public string error { get { return request.IsFaulted ? request.Exception.GetBaseException().Message : null; } }
	}
}
