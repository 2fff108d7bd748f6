// Stand-in for the Facebook SDK for Unity (a sign-in service is not rebuilt): it signs in the one
// account that the host or a test sets, and answers the Graph paths and app requests that the game
// sends from that account, at once. While Offline, Graph requests fail; a login still goes through,
// as the SDK signs in again from the token it keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Facebook.Unity
{
	public enum HttpMethod
	{
		GET,
		POST
	}

	public interface IResult
	{
		string Error { get; }
		string RawResult { get; }
	}

	public interface IGraphResult : IResult
	{
		Dictionary<string, object> ResultDictionary { get; }
		Texture2D Texture { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	class Result : IGraphResult, ILoginResult, IAppRequestResult
	{
		public string Error { get; set; }
		public string RawResult { get; set; }
		public Dictionary<string, object> ResultDictionary { get; set; }
		public Texture2D Texture { get; set; }

		public static Result Of(Dictionary<string, object> answer)
		{
			return new Result { ResultDictionary = answer, RawResult = JsonSerializer.Serialize(answer) };
		}
	}

	/// <summary>The player's account on the service: set only by the host or a test.</summary>
	public class FacebookAccount
	{
		public string Id;
		public string Name;
		public List<string> Friends = new List<string>();
		public int PictureSize = 720; // the side of the uploaded photo; a picture is never scaled above it
		public readonly List<IDictionary<string, string>> Posts = new List<IDictionary<string, string>>();
		public readonly List<(string message, int? maxRecipients)> Requests = new List<(string, int?)>();
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public static class FB
	{
		public static FacebookAccount Account;
		public static bool Offline;
		static Action<bool> hideUnity;

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			IsInitialized = true;
			hideUnity = onHideUnity;
			onInitComplete();
		}

		/// <summary>Shows the login dialog over the game: the account logs in, or with none the login is cancelled.</summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			hideUnity?.Invoke(false);
			Debug.Log("Facebook login dialog shown, time scale " + Time.timeScale);
			hideUnity?.Invoke(true);
			if (Account == null) {
				callback(Result.Of(new Dictionary<string, object> { { "cancelled", true } }));
				return;
			}
			IEnumerable<string> granted = AccessToken.CurrentAccessToken?.Permissions ?? new string[0];
			AccessToken.CurrentAccessToken = new AccessToken { UserId = Account.Id, Permissions = granted.Union(permissions).ToList() };
			callback(Result.Of(new Dictionary<string, object> { { "user_id", Account.Id }, { "granted_permissions", string.Join(",", permissions) } }));
		}

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			LogInWithReadPermissions(permissions, callback);
		}

		public static void API(string query, HttpMethod method, Action<IGraphResult> callback, IDictionary<string, string> formData)
		{
			string[] parts = query.Split('?');
			if (!IsLoggedIn) {
				callback(new Result { Error = "An active access token must be used to query " + parts[0] });
			} else if (Offline) {
				callback(new Result { Error = "The network is unreachable" });
			} else if (parts[0] == "/me" && method == HttpMethod.GET) {
				callback(Result.Of(new Dictionary<string, object> { { "id", Account.Id }, { "name", Account.Name } }));
			} else if (parts[0] == "/me/picture" && method == HttpMethod.GET) {
				Dictionary<string, string> size = parts[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
				var texture = new Texture2D(Math.Min(int.Parse(size["width"]), Account.PictureSize), Math.Min(int.Parse(size["height"]), Account.PictureSize));
				callback(new Result { Texture = texture, RawResult = "image " + texture.width + "x" + texture.height });
			} else if (parts[0] == "/me/taggable_friends" && method == HttpMethod.GET) {
				var friends = Account.Friends.Select(f => new Dictionary<string, object> { { "name", f } }).ToList();
				callback(Result.Of(new Dictionary<string, object> { { "data", friends } }));
			} else if (parts[0] == "/me/feed" && method == HttpMethod.POST && !AccessToken.CurrentAccessToken.Permissions.Contains("publish_actions")) {
				callback(new Result { Error = "Posting to the feed needs the publish_actions permission" });
			} else if (parts[0] == "/me/feed" && method == HttpMethod.POST) {
				Account.Posts.Add(new Dictionary<string, string>(formData));
				callback(Result.Of(new Dictionary<string, object> { { "id", Account.Id + "_" + Account.Posts.Count } }));
			} else {
				callback(new Result { Error = "Unknown path " + method + " " + parts[0] });
			}
		}

		public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, Action<IAppRequestResult> callback)
		{
			if (!IsLoggedIn) {
				callback(new Result { Error = "An active access token must be used to send app requests" });
				return;
			}
			Account.Requests.Add((message, maxRecipients));
			callback(Result.Of(new Dictionary<string, object> { { "request", Account.Requests.Count.ToString() }, { "to", to ?? new string[0] } }));
		}

		internal static void Reset()
		{
			Account = null;
			Offline = false;
			hideUnity = null;
			IsInitialized = false;
			AccessToken.CurrentAccessToken = null;
		}
	}
}
