/*
 * Loads a score leaderboard into _listUser, linked to a Facebook profile when the user is logged
 * in. Start prepares the list and leads to InitFB. A logged-in user is looked up in DialogName,
 * which pushes their profile and stored best score before CallBackFB requests the top list. A
 * logged-out user requests the top list directly. CallBack parses the reply and clears _checkWait,
 * and the static name, email and id carry the profile into later requests.
 */
using UnityEngine;  
using System.Collections.Generic;
using LitJson;
using Facebook.Unity;
using System;


public class GetLeaderBoardControl : MonoBehaviour {

    public static string name;
    public static string birthday;
    public static string email;
    public static string id;

    /// <summary>
    /// True while a leaderboard request is outstanding; set in InitFB and cleared only once
    /// CallBack has filled the list.
    /// </summary>
    public static bool _checkWait;


    public static GetLeaderBoardControl Instance;
    public List<userPrifile> _listUser;
    // Use this for initialization
    void Start () {
        Instance = this;
        _checkWait = false;

        _listUser = new List<userPrifile>();
        // Eleven placeholder entries: index 0 for the current player and the rest for the top
        // list, which the request asks to be ten long.
        for (int i = 0; i < 11; i++)
        {
            userPrifile ups = new userPrifile();

            _listUser.Add(ups);
   
        }



        // FB.Init calls InitFB when ready, and Onhiden receives the SDK's game-visibility changes.
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitFB, Onhiden);
        }
        else
        {
            InitFB();
        }
       
       

    }

    public void InitFB() {

        if (FB.IsLoggedIn)
        {
            LoginFB();
        }
        else
        {
        
            GetListTop();
        }
        // Set once requests are started. CallBack clears it once the answer has been read.
        _checkWait = true;
    }

    private void LoginFB()
    {
        // The reply goes to DialogName, which reads these fields; email may be absent.
        FB.API("/me?fields=first_name,last_name,email,id", Facebook.Unity.HttpMethod.GET, DialogName);
        
    }

    private void GetListTop() {
        // Sends the stored best score with the current profile fields and asks for ten entries
        // starting at zero.
        string url = "http://lb.leaderboard.example/index.php?index=listtop&app_id=fairy_run&platform=android&team=game&lb_name=score&fb_id=" + id + "&fb_name=" + WWW.EscapeURL(name) + "&fb_email=" + WWW.EscapeURL(email) + "&fb_avatar_url=http://graph.facebook.com/" + id + "/picture?type=square&fb_birthday&version_code=1&param_score=" + PlayerPrefs.GetInt("best") + "&get_param_score=1&start=0&tonumber=10&order=-1&duration=all";
        WebRequest.Get(url, CallBack);
    }

    void Onhiden(bool isGameshow)
    {
        // A zero time scale pauses time-scaled updates while the game is hidden; one restores
        // normal speed.
        if (!isGameshow)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    void DialogName(IResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
            // On an error the top list is still requested, with whatever profile fields are
            // already stored.
            GetListTop();
            return;
        }
        name = result.ResultDictionary["first_name"].ToString() + " "+ result.ResultDictionary["last_name"].ToString();

        // A name of ten or more characters keeps its first ten and gains "...", so a
        // fifteen-character name becomes thirteen.
        if (name.Length>= 10) {
            name = name.Remove(10, name.Length - 10) + "...";
        }

        if (result.ResultDictionary.ContainsKey("email"))
        {
            email = result.ResultDictionary["email"].ToString();
           
        }

        id = result.ResultDictionary["id"].ToString();
        Debug.Log(email);
        string url = "http://lb.leaderboard.example/index.php?index=pushstat&app_id=fairy_run&platform=android&team=game&lb_name=score&fb_id=" + id + "&fb_name=" + WWW.EscapeURL(name) + "&fb_email=" + WWW.EscapeURL(email) + "&fb_avatar_url=http://graph.facebook.com/" + id + "/picture?type=square&fb_birthday&version_code=1&param_score=" + PlayerPrefs.GetInt("best");
        // The top list is fetched only if this push succeeds.
        WebRequest.Get(url, CallBackFB);
    }

    void CallBackFB(bool result, string data)
    {
        if (result)
        {
            GetListTop();
        }
    }

    void CallBack(bool result, string data)
    {
        if (result)
        {
            JsonData json = JsonMapper.ToObject(data);

            userPrifile ups = new userPrifile();
            ups.facebookID = json["score"]["player"]["fb_id"].ToString();
            ups.name = WWW.UnEscapeURL(json["score"]["player"]["fb_name"].ToString());
            ups.score = Convert.ToInt32(json["score"]["player"]["score"].ToString());
            ups.email = WWW.UnEscapeURL(email);
            ups.urlImage = "http://graph.facebook.com/" + id + "/picture?type=small";
            ups.birthday = birthday;
            ups.position = json["score"]["player"]["position"].ToString();
            _listUser[0] = ups;

            // Keeps the larger of the server score and the locally stored best.
            if (Convert.ToInt32(json["score"]["player"]["score"].ToString()) > PlayerPrefs.GetInt("best"))
            {
                PlayerPrefs.SetInt("best", Convert.ToInt32(json["score"]["player"]["score"].ToString()));
            }
           


            for (int i = 0; i < json["score"]["list_top"].Count; i++)
            {
                userPrifile _ups = new userPrifile();
                _ups.facebookID = json["score"]["list_top"][i]["fb_id"].ToString();

                _ups.name = WWW.UnEscapeURL(json["score"][1][i]["fb_name"].ToString());
                _ups.score = Convert.ToInt32(json["score"][1][i]["score"].ToString());
                _ups.urlImage = "http://graph.facebook.com/" + json["score"]["list_top"][i]["fb_id"].ToString() + "/picture?type=square" ;

                _ups.position = json["score"]["list_top"][i]["position"].ToString();

                // Top entry i goes to slot i + 1, behind the player's slot.
                _listUser[i+1] = _ups;

              
            }
            // Cleared only on a successful reply; a failed request leaves it set.
            _checkWait = false;
        }
    }
}
