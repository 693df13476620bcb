// Stand-in for the Facebook SDK (a sign-in service, not rebuilt): signing in signs in as the
// profile in the settings FB_ID, FB_FIRST_NAME, FB_LAST_NAME and FB_EMAIL; with no FB_ID it
// answers an error. "/me" answers that profile. Nothing leaves this machine.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        string Error { get; }
        IDictionary<string, object> ResultDictionary { get; }
        string RawResult { get; }
    }

    public enum HttpMethod { GET, POST, DELETE }

    public static class AppEventParameterName
    {
        public const string Description = "fb_description";
    }

    public static class Constants
    {
        /// <summary>
        /// Always false here. The real SDK reports true when running on a mobile platform.
        /// </summary>
        public static bool IsMobile { get { return false; } }
    }

    class Result : IResult
    {
        public string Error { get; set; }
        public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
        public string RawResult { get { return Error ?? string.Join(", ", ResultDictionary); } }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        public static string AppId { get { return "local"; } }

        static string Setting(string name) { return Environment.GetEnvironmentVariable(name); }

        static void Answer(Action<IResult> callback, Dictionary<string, object> values)
        {
            if (callback == null) return;
            if (!IsLoggedIn) callback(new Result { Error = "Not logged in" });
            else callback(new Result { ResultDictionary = values });
        }

        public static void Init(Action onInitComplete, Action<bool> onHideUnity)
        {
            IsInitialized = true;
            if (onInitComplete != null) onInitComplete();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<IResult> callback)
        {
            IsLoggedIn = !string.IsNullOrEmpty(Setting("FB_ID"));
            if (!IsLoggedIn) { if (callback != null) callback(new Result { Error = "Login failed: no profile (FB_ID is not set)" }); return; }
            Answer(callback, new Dictionary<string, object> { { "user_id", Setting("FB_ID") }, { "granted_permissions", string.Join(",", permissions) } });
        }

        public static void LogOut() { IsLoggedIn = false; }

        public static void API(string query, HttpMethod method, Action<IResult> callback)
        {
            // Only "/me" queries are answered, and the HTTP method is ignored. The real FB.API
            // sends any Graph query.
            if (!query.StartsWith("/me")) { callback(new Result { Error = "Unsupported query " + query }); return; }
            Dictionary<string, object> me = new Dictionary<string, object>
            {
                { "id", Setting("FB_ID") }, { "first_name", Setting("FB_FIRST_NAME") ?? "" }, { "last_name", Setting("FB_LAST_NAME") ?? "" },
            };
            if (!string.IsNullOrEmpty(Setting("FB_EMAIL"))) me["email"] = Setting("FB_EMAIL");
            Answer(callback, me);
        }

        public static void GetAppLink(Action<IResult> callback)
        {
            callback(new Result { ResultDictionary = new Dictionary<string, object> { { "url", "" } } });
        }

        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
            // valueToSum is ignored and the event is only logged, whereas the real SDK records the
            // summed value.
            Debug.Log("FB app event " + logEvent + " " + string.Join(", ", parameters));
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(Action<IResult> callback)
            {
                Answer(callback, new Dictionary<string, object> { { "user_id", Setting("FB_ID") }, { "access_token", "local-" + Setting("FB_ID") } });
            }

            /// <summary>
            /// Answers the same empty url as GetAppLink, and does so even when not logged in.
            /// </summary>
            public static void FetchDeferredAppLinkData(Action<IResult> callback) { GetAppLink(callback); }
        }
    }
}

namespace Facebook.Unity.Example
{
    /// <summary>The SDK's example menu: an OnGUI menu whose buttons the host clicks by label.</summary>
    public abstract class MenuBase : MonoBehaviour
    {
        protected string Status { get; set; }

        protected abstract void GetGui();

        protected bool Button(string label) { return GUILayout.Button(label); }

        protected void HandleResult(IResult result)
        {
            Status = result == null ? "Null Response" : result.Error != null ? "Error - " + result.Error : "Success - " + result.RawResult;
            LogView.AddLog(Status);
        }

        void OnGUI() { GetGui(); }
    }

    public static class LogView
    {
        public static void AddLog(string log) { Debug.Log(log); }
    }
}
