// Stand-in for the Unity engine, not Unity itself: WWWForm and WWW, which really send the form as
// an HTTP POST (application/x-www-form-urlencoded). A failed request is kept as its error.
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	public class WWW : CustomYieldInstruction
	{
		readonly Task<HttpResponseMessage> request;

		public WWW(string url, WWWForm form)
		{
			request = new HttpClient().PostAsync(url, new FormUrlEncodedContent(form.fields));
		}

		public bool isDone => request.IsCompleted;

		public string error => !isDone ? null
			: request.Status != TaskStatus.RanToCompletion ? request.Exception?.GetBaseException().Message ?? "canceled"
			: request.Result.IsSuccessStatusCode ? null : (int)request.Result.StatusCode + " " + request.Result.ReasonPhrase;

		public override bool keepWaiting => !isDone;
	}
}
