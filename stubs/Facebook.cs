// Sign-in stand-in for the Facebook plugin: Init and log-in succeed at once with the permissions asked, and
// ShareLink prints what is shared and answers a post id.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
	public interface ILoginResult { }

	public interface IShareResult
	{
		bool Cancelled { get; }
		string Error { get; }
		string PostId { get; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }
		public string UserId { get; internal set; }
		public IEnumerable<string> Permissions { get; internal set; }
	}

	public static class FB
	{
		class Result : ILoginResult, IShareResult
		{
			public bool Cancelled { get { return false; } }
			public string Error { get { return null; } }
			public string PostId { get; set; }
		}

		static int posts;
		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

		/// <summary>
		/// onHideUnity is never called here, while the SDK calls it when its UI hides or shows the
		/// game.
		/// </summary>
		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			IsInitialized = true;
			onInitComplete();
		}

		/// <summary>
		/// Empty here; the SDK logs an app activation event.
		/// </summary>
		public static void ActivateApp() { }

		public static void LogInWithPublishPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
		{
			AccessToken.CurrentAccessToken = new AccessToken { UserId = "1", Permissions = permissions.ToList() };
			callback(new Result());
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IShareResult> callback)
		{
			Console.WriteLine("[Facebook] shared " + contentURL + " \"" + contentTitle + "\": " + contentDescription);
			callback(new Result { PostId = "post" + ++posts });
		}
	}
}
