/*
 * Drives the home menu: the settings and FAQ panels, gem purchases, scene changes, the pet shown
 * on screen, and an energy system that gates starting a game. Energy is a PlayerPrefs count capped
 * at 10 that gains one point per 600 seconds, measured from the "oriEner" timestamp stored as
 * invariant-culture text. Start credits time that passed while the app was closed, and Update
 * credits time while it runs. play first runs the choi animation on "may(Clone)"; half a second
 * later clickplay loads the Game scene and takes one energy point. Purchases follow the same
 * IAPManager event flow as the in-game buttons.
 */
using UnityEngine;
using System;
using Spine.Unity;
using PathologicalGames;
using DarkTonic.MasterAudio;
using System.Globalization;

public class ButtonControll : MonoBehaviour
{
    public GameObject panelsetting;
    public GameObject FQApanel;
    public GameObject energy;
    /// <summary>
    /// Static flag set true in Start; play and ButtonControlPlay.ReSpawm act only while it is true.
    /// </summary>
    public static bool _clickPlay;
    public UILabel[] _lb;
    public GameObject _loading;
    int timeEner;
    /// <summary>
    /// Seconds until the next energy point, counting down from 600 to 1; it is recomputed in Start
    /// and in every Update while energy is below 10.
    /// </summary>
    public static int checktime;
    public SkeletonAnimation _thu;
    public SkeletonDataAsset[] _skedata1;
    public Rigidbody2D _rig;
    public Animator _ani;
    public GameObject _leaderBoard;

    void IAPManager_On_Fail(string error, int mess)
    {
        _loading.SetActive(false);
    }

    void OnEnable()
    {
        IAPManager.On_Success += IAPManager_On_Success;
        IAPManager.On_Fail += IAPManager_On_Fail;
    }

    void OnDisable()
    {
        IAPManager.On_Success -= IAPManager_On_Success;
        IAPManager.On_Fail -= IAPManager_On_Fail;
    }

    void OnDestroy()
    {
        IAPManager.On_Success -= IAPManager_On_Success;
        IAPManager.On_Fail -= IAPManager_On_Fail;
    }
    void IAPManager_On_Success(GooglePurchase item)
    {
        _loading.SetActive(false);
        if (item.productId == "handful_of_gems")
        {
            PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) + 20);
        }
        else
            if (item.productId == "pile_of_gems")
            {
                PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) + 112);
            }
            else
                if (item.productId == "pot_of_gems")
                {
                    PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) + 225);
                }
                else
                    if (item.productId == "chest_of_gems")
                    {
                        PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) + 460);
                    }
                    else
                        if (item.productId == "mountain_of_gems")
                        {
                            PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) + 1200);
                        }

    }
    public void handful()
    {
        IAPManager.instance.PurchaseProduct("handful_of_gems");
        _loading.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    public void pile()
    {
        IAPManager.instance.PurchaseProduct("pile_of_gems");
        _loading.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    public void pot()
    {
        IAPManager.instance.PurchaseProduct("pot_of_gems");
        _loading.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    public void chest()
    {
        IAPManager.instance.PurchaseProduct("chest_of_gems");
        _loading.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    public void mountain()
    {
        IAPManager.instance.PurchaseProduct("mountain_of_gems");
        _loading.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    void Start()
    {
        _clickPlay = true;
        // Instantiating the Resources prefab "may" names the object "may(Clone)", so this lookup
        // stops a second copy being created when one already exists.
        if (GameObject.Find("may(Clone)") == null)
        {
            Instantiate(Resources.Load("may"));
        }
        if (Application.loadedLevelName == "Home")
        {
            MasterAudio.StopEverything();
            AudioControll._audi.openbg("menu");
        }
        // Whole seconds since "oriEner"; when the key is missing the default is the current time,
        // which gives 0. The format stores only hours and minutes, so seconds are dropped on every
        // save.
        timeEner = (int)(DateTime.Now - (DateTime.ParseExact(PlayerPrefs.GetString("oriEner", DateTime.Now.ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture)), "ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture))).TotalSeconds;

        // Worked example: an "oriEner" 1500 s ago gives checktime 600 - 300 = 300 and _plus 2, so
        // two points are credited and 300 s remain until the next one.
        checktime = 600 - (timeEner % 600);
        int _plus = timeEner / 600;
        PlayerPrefs.SetInt("energy", PlayerPrefs.GetInt("energy", 10) + _plus);

        // A full or over-full count is clamped to 10 and the timestamp is left as it is.
        if (PlayerPrefs.GetInt("energy", 10) >= 10)
        {
            PlayerPrefs.SetInt("energy", 10);
        }
        else
        {
            // Moves "oriEner" back by the partial progress, 300 s in the example (5 minutes, 0
            // seconds), so the leftover time is kept when the timestamp restarts.
            DateTime _date = DateTime.Now.AddMinutes(-((600 - checktime) / 60));
            _date = _date.AddSeconds(-((600 - checktime) % 60));

            PlayerPrefs.SetString("oriEner", _date.ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
        }
        AudioControll._audi.openbg("menu");


        if (IAPManager.instance.listItem.ContainsKey("handful_of_gems"))
        {
            _lb[0].text = IAPManager.instance.listItem["handful_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("chest_of_gems"))
        {
            _lb[3].text = IAPManager.instance.listItem["chest_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("pile_of_gems"))
        {
            _lb[1].text = IAPManager.instance.listItem["pile_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("pot_of_gems"))
        {
            _lb[2].text = IAPManager.instance.listItem["pot_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("mountain_of_gems"))
        {
            _lb[4].text = IAPManager.instance.listItem["mountain_of_gems"];
        }

        // The pet number is the last character of "SLpet" (the default "lvpet1" gives 1), and it
        // selects _skedata1[_pet - 1].
        int _pet = Convert.ToInt32(PlayerPrefs.GetString("SLpet", "lvpet1")[PlayerPrefs.GetString("SLpet", "lvpet1").Length - 1].ToString());
        // Pet 2 gets its own setup: no collider, a kinematic body, a raised y of 1.2 and movement
        // by the Animator. Every other pet uses physics at y 0 with the Animator off.
        if (_pet == 2)
        {
            _thu.skeletonDataAsset = _skedata1[1];
            _thu.Reset();
            _thu.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            _rig.isKinematic = true;
            _thu.transform.localPosition = new Vector3(_thu.transform.localPosition.x, 1.2f, 10f);
            _ani.enabled = true;
        }
        else
        {
            _thu.skeletonDataAsset = _skedata1[_pet - 1];
            _thu.gameObject.GetComponent<BoxCollider2D>().enabled = true;
            _rig.isKinematic = false;
            _ani.enabled = false;
            _thu.transform.localPosition = new Vector3(_thu.transform.localPosition.x, 0f, 10f);
            _thu.Reset();
        }
    }

    #region======== SomeFuntion
    /// <summary>
    /// Resets Time.timeScale to 0.9 because a pause sets it to 0, and 0.9 is the running value that
    /// pauseBt checks for.
    /// </summary>
    public void home()
    {
        Application.LoadLevel("Home");
        MasterAudio.StopEverything();
        Time.timeScale = 0.9f;
    }

    public void LeaderBoard()
    {
        _leaderBoard.SetActive(true);
    }
    void Update()
    {
        // Energy regenerates only while below 10. Each time 600 s pass, one point is added and the
        // timestamp restarts at the current time, so seconds beyond 600 are dropped here, whereas
        // Start keeps them.
        if (PlayerPrefs.GetInt("energy", 10) < 10)
        {
            timeEner = (int)(DateTime.Now - (DateTime.ParseExact(PlayerPrefs.GetString("oriEner", DateTime.Now.ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture)), "ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture))).TotalSeconds;
            checktime = 600 - (timeEner % 600);
            if (timeEner >= 600)
            {
                Debug.Log("aaaa");
                PlayerPrefs.SetInt("energy", PlayerPrefs.GetInt("energy") + 1);
                PlayerPrefs.SetString("oriEner", DateTime.Now.ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
            }
        }
    }

    #endregion

    #region======== SETTINGPANEL

    /// <summary>
    /// Opens settings with a 0.3 s grow tween; unlike the in-game version, it uses scaled time and
    /// leaves the other panels visible.
    /// </summary>
    public void settingbutton()
    {
        if (!panelsetting.activeInHierarchy)
        {
            LeanTween.cancel(panelsetting);
            panelsetting.transform.localScale = Vector3.zero;
            panelsetting.SetActive(true);
            LeanTween.scale(panelsetting, new Vector3(1, 1, 1), 0.3f).setEase(LeanTweenType.easeOutBack);
            AudioControll._audi.opensound("button_tap");
        }
    }

    public void SETTINGPANELOFF()
    {
        if (panelsetting.activeInHierarchy)
        {
            LeanTween.cancel(panelsetting);
            // The panel is deactivated only when the shrink tween finishes.
            LeanTween.scale(panelsetting, new Vector3(0, 0, 0), 0.3f).setOnComplete(() =>
            {
                panelsetting.SetActive(false);
            });
            AudioControll._audi.opensound("button_tap");
        }
    }

    #endregion=============

    public void hienFQA()
    {
        FQApanel.SetActive(true);
        AudioControll._audi.opensound("button_tap");
    }
    public void anFQA()
    {
        FQApanel.SetActive(false);
        AudioControll._audi.opensound("button_tap");
    }
    public void Shop()
    {
        Application.LoadLevel("Shop");
        AudioControll._audi.opensound("button_tap");
    }
    public void play()
    {
        if (_clickPlay)
        {
            if (PlayerPrefs.GetInt("energy", 10) > 0)
            {

                AudioControll._audi.opensound("button_tap");
                // Runs the "may(Clone)" animation first and delays the scene load by 0.5 s through
                // Invoke.
                GameObject.Find("may(Clone)").GetComponent<maycontrol>().choi();
                Invoke("clickplay", 0.5f);
            }
            else
            {
                energy.SetActive(true);
            }
        }
    }
    void clickplay()
    {
        CancelInvoke("clickplay");
        Application.LoadLevel("Game");
        GameObject.Find("may(Clone)").GetComponent<maycontrol>().outplay();
        // If energy was full, regeneration starts timing now from the first point spent; otherwise
        // the running timer is kept.
        if (PlayerPrefs.GetInt("energy", 10) == 10)
        {
            PlayerPrefs.SetString("oriEner", DateTime.Now.ToString("ddd dd MMM h:mm tt yyyy", CultureInfo.InvariantCulture));
        }
        // Energy is never taken below 0.
        if (PlayerPrefs.GetInt("energy", 10) > 0)
        {
            PlayerPrefs.SetInt("energy", PlayerPrefs.GetInt("energy", 10) - 1);
        }
    }
}
