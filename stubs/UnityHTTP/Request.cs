// Small working replacement for the UnityHTTP library: a real request through HttpClient, whose
// callback gets the response.
using System;
using UnityEngine;

namespace UnityHTTP
{
	public class Response
	{
		public string Text;
	}

	public class Request
	{
		public Response response;
		readonly string method, uri;

		public Request(string method, string uri)
		{
			this.method = method;
			this.uri = uri;
		}

		public void Send(Action<Request> callback)
		{
			response = new Response { Text = WWW.Fetch(method, uri).Result.text };
			callback(this);
		}
	}
}
