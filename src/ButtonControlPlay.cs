/*
 * Handles the in-game buttons for pausing, the settings and FAQ panels, gem purchases and paying
 * gems to revive after death. Purchase buttons start an IAPManager purchase and show the loading
 * overlay. The IAPManager success or fail event hides that overlay, and a success also adds the
 * pack's gems to the PlayerPrefs "gem" count. The revive cost grows with PlayerControl.counths.
 * Pausing relies on Time.timeScale being 0.9 while play runs and 0 while paused. Start stores the
 * instance in instace so other scripts, such as the camera's Escape handler, can reach pauseBt.
 */
using UnityEngine;
using Spine.Unity;
using PathologicalGames;
using DarkTonic.MasterAudio;

public class ButtonControlPlay : MonoBehaviour
{
    public GameObject panelsetting;
    public PlayerControl player;
    public GameObject PanlePlay;
    public GameObject PanelHS;
    public GameObject PausePanel;
    /// <summary>
    /// Set in Start; CameraControl calls pauseBt through it when Escape is pressed.
    /// </summary>
    public static ButtonControlPlay instace;
    public GameObject FQApanel;
    public GameObject CallToGem;
    public UILabel[] _lb;
    public GameObject _loading;
    public BoxCollider PauseButton;

    /// <summary>
    /// Re-enables the pause button's collider and resets its sprite tint to white; it does nothing
    /// if no button is assigned.
    /// </summary>
    public void OnPauseClick()
    {
        if (PauseButton != null)
        {
            PauseButton.enabled = true;
            PauseButton.GetComponent<UISprite>().color = Color.white;
        }
    }

    /// <summary>
    /// A failed purchase only hides the loading overlay and leaves the gem count unchanged.
    /// </summary>
    void IAPManager_On_Fail(string error, int mess)
    {
        _loading.SetActive(false);
    }

    /// <summary>
    /// Subscribes to purchase results while enabled; OnDisable and OnDestroy remove the same
    /// handlers so a disabled or destroyed panel is not called back.
    /// </summary>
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
    /// <summary>
    /// Maps the product id to the number of gems added to the stored count, which defaults to 10
    /// when unset; for example, a first "pile_of_gems" on a fresh install stores 10 + 112 = 122.
    /// Unknown ids add nothing.
    /// </summary>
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
    /// <summary>
    /// Each pack button starts the store purchase for its fixed product id and shows the loading
    /// overlay until a success or fail event arrives.
    /// </summary>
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
    /// <summary>
    /// Fills the five price labels from IAPManager.listItem in the order handful, pile, pot, chest,
    /// mountain; a product missing from the list keeps its label's existing text.
    /// </summary>
    void Start()
    {
        instace = this;
        if (IAPManager.instance.listItem.ContainsKey("handful_of_gems"))
        {
            _lb[0].text = IAPManager.instance.listItem["handful_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("pile_of_gems"))
        {
            _lb[1].text = IAPManager.instance.listItem["pile_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("pot_of_gems"))
        {
            _lb[2].text = IAPManager.instance.listItem["pot_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("chest_of_gems"))
        {
            _lb[3].text = IAPManager.instance.listItem["chest_of_gems"];
        }
        if (IAPManager.instance.listItem.ContainsKey("mountain_of_gems"))
        {
            _lb[4].text = IAPManager.instance.listItem["mountain_of_gems"];
        }
    }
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
    /// <summary>
    /// Opens settings with a 0.3 s grow tween from zero scale and hides the play panel;
    /// setIgnoreTimeScale lets the tween run on unscaled time, so it still animates while
    /// Time.timeScale is 0.
    /// </summary>
    public void settingbutton()
    {
        if (!panelsetting.activeInHierarchy)
        {
            LeanTween.cancel(panelsetting);
            panelsetting.transform.localScale = Vector3.zero;
            panelsetting.SetActive(true);
            PanlePlay.SetActive(false);
            LeanTween.scale(panelsetting, new Vector3(1, 1, 1), 0.3f).setEase(LeanTweenType.easeOutBack).setIgnoreTimeScale(true);
            AudioControll._audi.opensound("button_tap");
        }
    }

    public void SETTINGPANELOFF()
    {
        if (panelsetting.activeInHierarchy)
        {
            LeanTween.cancel(panelsetting);
            AudioControll._audi.opensound("button_tap");
            // The panel is deactivated and the play panel restored only when the shrink tween
            // completes, so the close animation stays visible.
            LeanTween.scale(panelsetting, new Vector3(0, 0, 0), 0.3f).setIgnoreTimeScale(true).setOnComplete(() =>
            {
                panelsetting.SetActive(false);
                PanlePlay.SetActive(true);
            });

        }
    }

    public void ReSpawm()
    {
        // Revives happen only while ButtonControll._clickPlay is set; otherwise the press is
        // ignored.
        if (ButtonControll._clickPlay)
        {
            // The cost is 5 gems times one more than the revives already used: 5 for the first, 10
            // for the second and 15 for the third. With too few gems the gem prompt panel opens
            // instead.
            if (PlayerPrefs.GetInt("gem", 10) >= 5 * (PlayerControl.counths + 1))
            {
                // Spawns the "cir" effect under the camera and destroys it after 0.45 s.
                GameObject _pefbHs = (GameObject)Instantiate(Resources.Load("cir"));
                _pefbHs.transform.parent = Camera.main.transform;
                _pefbHs.transform.localPosition = new Vector3(6.4f, 0, 10f);
                Destroy(_pefbHs, 0.45f);
                PlayerControl._isdie = false;
                // Places the player 3.5 units behind the camera's x position at height 0.
                player.transform.position = new Vector2(Camera.main.transform.position.x - 3.5f, 0);

                // A big-body power-up is removed before the revive state is restored.
                if (PlayerControl._item == PlayerControl.item.bigbody)
                {
                    PlayerControl._play.unBig();
                }

                PlayerControl._play.backnodie();
                PlayerControl._play.fly();

                Transform _eff = PoolManager.Pools["eff"].Spawn("effeat");
                _eff.position = player.transform.position;
                _eff.parent = Camera.main.transform;

                PanelHS.SetActive(false);
                PanlePlay.SetActive(true);

                StartCoroutine(RoadTextcontrol._road.ScoreBonus());

                AudioControll._audi.opensound("button_tap");

                // The charge uses counths before the increment, matching the check above, so the
                // next revive costs 5 more.
                PlayerPrefs.SetInt("gem", PlayerPrefs.GetInt("gem", 10) - (5 * (PlayerControl.counths + 1)));
                PlayerControl.counths++;

            }
            else
            {
                CallToGem.SetActive(true);
            }
        }

    }

    /// <summary>
    /// When the app goes to the background during unpaused play, the pause panel opens through
    /// pauseBt.
    /// </summary>
    void OnApplicationPause(bool a)
    {
        if (a && Time.timeScale != 0f)
        {
            pauseBt();
        }
    }

    public void pauseBt()
    {
        // 0.9 is the running time scale set by CameraControl and ButtonControll.home, and pausing
        // sets it to 0, so a second press while paused, or any press after death, does nothing.
        if (Time.timeScale == 0.9f && !PlayerControl._isdie)
        {
            PanlePlay.SetActive(false);
            PanelHS.SetActive(false);
            PausePanel.SetActive(true);
            Time.timeScale = 0;
            AudioControll._audi.opensound("button_tap");
        }
    }
}
