/*
 * Logs a player into Facebook, or out if already logged in. After login, it pushes the player's
 * profile and best score to a leaderboard server, then asks for the player's rank and ten top
 * entries. Control runs as a callback chain: LoginFB, HandleResult, DialogName, CallBackFB, then
 * CallBack, and each step starts the next only when its own input succeeded. The steps share state
 * through static fields on GetLeaderBoardControl and the "best" key in PlayerPrefs.
 */
using UnityEngine;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using LitJson;
public class FacebookInGame : MonoBehaviour {

    public  void LoginFB()
    {
        // Acts as a toggle: one call logs in and the next logs out.
        if (!FB.IsLoggedIn)
        {
            List<string> perm = new List<string>();
            perm.Add("email");
            perm.Add("public_profile");
            perm.Add("user_friends");
            FB.LogInWithReadPermissions(perm, HandleResult);
            // Set as soon as the login request starts, before its callback has run.
            LeaderBoadControl.Chang = true;
        }
        else
        {
            FB.LogOut();
            // Logging out clears the local best score; after the next login, CallBack restores it
            // from the server score if that is higher.
            PlayerPrefs.SetInt("best", 0);
           
        }
    }
    private void HandleResult(IResult resul)
    {
        // An error stops the chain, so nothing is requested from the Graph API.
        if (resul.Error != null)
        {
            Debug.Log(resul.Error);
            return;
        }
        if (FB.IsLoggedIn)
        {
            // Asks only for the fields DialogName reads; email may be absent, so DialogName checks
            // for it.
            FB.API("/me?fields=first_name,last_name,email,id", HttpMethod.GET, DialogName);
        }
        else
        {
            Debug.Log("Login failed");
        }
    }
    
    void DialogName(IResult result)
    {
        // While _checkWait is set, profile results are dropped and nothing is sent.
        if (GetLeaderBoardControl._checkWait)
        {
            return;
        }
        
        if (result != null && result.Error == null)
        {
            // If this Facebook id is already stored, the push is skipped, so a repeated login with
            // the same account sends nothing.
            if (GetLeaderBoardControl.id == result.ResultDictionary["id"].ToString())
                return;
            GetLeaderBoardControl.name = result.ResultDictionary["first_name"].ToString() + " " + result.ResultDictionary["last_name"].ToString();
            // Long names are cut to ten characters plus an ellipsis; for example, a 15-character
            // name keeps its first 10 characters followed by "...".
            if (GetLeaderBoardControl.name.Length >= 10)
            {
                GetLeaderBoardControl.name = GetLeaderBoardControl.name.Remove(10, GetLeaderBoardControl.name.Length - 10) + "...";
            }
            // Without the email key, the email stored earlier stays in place.
            if (result.ResultDictionary.ContainsKey("email"))
            {
                GetLeaderBoardControl.email = result.ResultDictionary["email"].ToString();
            }

            GetLeaderBoardControl.id = result.ResultDictionary["id"].ToString();
            // Pushes the profile and the local best score; name and email are URL-escaped because
            // the name always contains a space.
            string url = "http://lb.leaderboard.example/index.php?index=pushstat&app_id=YOUR_APP_ID" +
                "&platform=android&team=game&lb_name=score" +
                "&fb_id=" + GetLeaderBoardControl.id +
                "&fb_name=" + WWW.EscapeURL(GetLeaderBoardControl.name) +
                "&fb_email=" + WWW.EscapeURL(GetLeaderBoardControl.email) +
                "&fb_avatar_url=http://graph.facebook.com/" + GetLeaderBoardControl.id + "/picture?type=square" +
                "&fb_birthday&version_code=1&param_score=" + PlayerPrefs.GetInt("best");

            WebRequest.Get(url, CallBackFB);
        }
    }
    void CallBackFB(bool result, string data)
    {
        // The ranking request is sent only after a successful push, so it always follows it.
        if (result)
        {
            // Same query as the push, plus paging: start 0, ten entries, order -1, duration all.
            string url = "http://lb.leaderboard.example/index.php?index=listtop&app_id=YOUR_APP_ID" +
                "&platform=android&team=game&lb_name=score" +
                "&fb_id=" + GetLeaderBoardControl.id +
                "&fb_name=" + WWW.EscapeURL(GetLeaderBoardControl.name) +
                "&fb_email=" + WWW.EscapeURL(GetLeaderBoardControl.email) +
                "&fb_avatar_url=http://graph.facebook.com/" + GetLeaderBoardControl.id + "/picture?type=square" +
                "&fb_birthday&version_code=1&param_score=" + PlayerPrefs.GetInt("best") +

                "&get_param_score=1&start=0&tonumber=10&order=-1&duration=all";
            WebRequest.Get(url, CallBack);
        }
    }
    void CallBack(bool result,string data)
    {
        if (result)
        {
            // The reply is read as score.player for this user and score.list_top for the ranked
            // entries.
            JsonData json = JsonMapper.ToObject(data);
            Debug.Log(data);

            userPrifile user = new userPrifile();
            user.facebookID = json["score"]["player"]["fb_id"].ToString();
            user.name = WWW.UnEscapeURL(json["score"]["player"]["fb_name"].ToString());
            user.score = System.Convert.ToInt32(json["score"]["player"]["score"].ToString());
            user.email = WWW.UnEscapeURL(GetLeaderBoardControl.email);
            user.urlImage = "http://graph.facebook.com/" + GetLeaderBoardControl.id + "/picture?type=small";
            user.birthday = GetLeaderBoardControl.birthday;
            user.position = json["score"]["player"]["position"].ToString();

            // Slot 0 of _listUser holds the current player; top entries go in slots 1 onward.
            GetLeaderBoardControl.Instance._listUser[0] = user;

            // The server score replaces the local best only when it is higher; for example, local
            // 120 with server 150 stores 150, while server 90 leaves 120.
            if (System.Convert.ToInt32(json["score"]["player"]["score"].ToString()) > PlayerPrefs.GetInt("best"))
            {
                PlayerPrefs.SetInt("best", System.Convert.ToInt32(json["score"]["player"]["score"].ToString()));
            }
            // The top list is copied only when the player's position is 1 through 9; otherwise the
            // slots after 0 keep their earlier entries.
            if (System.Convert.ToInt32(user.position) > 0 && System.Convert.ToInt32(user.position) < 10)
            {
                for (int i = 0; i < json["score"]["list_top"].Count; i++)
                {

                    userPrifile user1 = new userPrifile();
                    user1.facebookID = json["score"]["list_top"][i]["fb_id"].ToString();
                    user1.name = WWW.UnEscapeURL(json["score"][1][i]["fb_name"].ToString());
                    user1.score = System.Convert.ToInt32(json["score"][1][i]["score"].ToString());
                    user1.urlImage = "http://graph.facebook.com/" + json["score"]["list_top"][i]["fb_id"].ToString() + "/picture?type=square";
                    user1.position = json["score"]["list_top"][i]["position"].ToString();
                    // Entry i goes to slot i + 1 because slot 0 holds the player.
                    GetLeaderBoardControl.Instance._listUser[i + 1] = user1;
                }
            }
        }
       
    }
}
