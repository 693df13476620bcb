/*
 * Shows a button that logs one app event with a description parameter and no purchase amount, then
 * writes to the log where its results can be viewed.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";

                string logEvent = "fb_mobile_achievement_unlocked";
                // Null means the event carries no value to sum.
                float? purchaseAmount = null;
                var parameters = new Dictionary<string, object> { { AppEventParameterName.Description, "Clicked 'Log AppEvent' button" } };

                FB.LogAppEvent(logEvent, purchaseAmount, parameters);

                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
