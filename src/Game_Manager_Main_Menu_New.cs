/*
 * Runs the main menu: three mutually exclusive panels (main, shop, quit) tracked by flags, a
 * showroom of five models, and sound, share and rewarded-video buttons. All persistent state lives
 * in PlayerPrefs. TOTAL_CASH funds purchases and rewards, IS_BIKEn_LOCKED at 1 marks model n as
 * bought, OPPONENT_CAR holds the selected model, and SOUND gates click sounds. The navigation
 * buttons cycle CurrentActiveBike through 1 to 5 and call an EnableBike method. That method shows
 * the model and its stats, plus either a lock text with the purchase button or the Next button.
 * Only an owned model's EnableBike writes OPPONENT_CAR, so the saved choice is the last owned
 * model viewed.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.Advertisements;

public class Game_Manager_Main_Menu_New : MonoBehaviour
{
    public GameObject MainObjects;
    public GameObject ShopObjects;
    public GameObject QuitObjects;
    public Image SoundButtonImage;
    public Sprite SoundOnSprite;
    public Sprite SoundOffSprite;

    /// <summary>
    /// Which panel is showing. Update reads these to route Escape.
    /// </summary>
    public bool Main_Objects;
    public bool Shop_Objects;
    public bool Quit_Objects;

    public GameObject Bike1;
    public GameObject Bike2;
    public GameObject Bike3;
    public GameObject Bike4;
    public GameObject Bike5;

    public GameObject Bike1Stats;
    public GameObject Bike2Stats;
    public GameObject Bike3Stats;
    public GameObject Bike4Stats;
    public GameObject Bike5Stats;


    public GameObject Bike2LockText;
    public GameObject Bike3LockText;
    public GameObject Bike4LockText;
    public GameObject Bike5LockText;

    public GameObject PurchaseButton;
    public GameObject NextButton;
    public GameObject InsuffTextObj;

    /// <summary>
    /// Holds 1 to 5 once a model is shown. It stays 0 until ShowAcquiredBike runs, and stays 0 if
    /// OPPONENT_CAR holds an unknown value. While it is 0, navigation changes no model and purchase
    /// only prints an error.
    /// </summary>
    public int CurrentActiveBike;

    /// <summary>
    /// Six effect prefabs. Each navigation click spawns one, picked at random, at
    /// BikeSwitchEffectCube's position.
    /// </summary>
    public GameObject BikeSwitchEffect1;
    public GameObject BikeSwitchEffect2;
    public GameObject BikeSwitchEffect3;
    public GameObject BikeSwitchEffect4;
    public GameObject BikeSwitchEffect5;
    public GameObject BikeSwitchEffect6;
    public GameObject BikeSwitchEffectCube;

    /// <summary>
    /// True for 0.5 s after a navigation click; FalseDelay clears it. Clicks in the meantime are
    /// ignored.
    /// </summary>
    private bool delay;

    public AudioClip ButtonClickSound;
    public AudioClip SimpleButtonClickSound;
    public Text TotalCashText;

    public GameObject RewardedVideoObjects;
    /// <summary>
    /// True while the rewarded video panel is open. Escape in the shop is ignored in that state.
    /// </summary>
    public bool Rewarded_Video_Objects;

    public camRot CR;


    // Use this for initialization

    void Awake()
    {
        // Runs only while FIRST_TIME_ONLY_1 is 0, so these defaults are written once and later
        // values are kept.
        if (PlayerPrefs.GetInt("FIRST_TIME_ONLY_1") == 0)
        {
            PlayerPrefs.SetInt("FIRST_TIME_ONLY_1", 1);
            PlayerPrefs.SetInt("BOOST_PICKUP_NUMBERS", 2);
            PlayerPrefs.SetInt("SLOW_PICKUP_NUMBERS", 2);
            PlayerPrefs.SetInt("SOUND", 1);
        }
    }
    void Start()
    {

        // Time.timeScale survives scene loads, and the gameplay screens can leave it at 0 or 0.5.
        Time.timeScale = 1f;
        // Hides every panel first. ShowMainObjects goes through Invoke, so the main panel appears
        // only after Start returns.
        DisableAll();
        ShowMainObjects();
        // Hides all models and stats, then ShowAcquiredBike shows only the saved one.
        DisableAllBikes();
        DisableAllBikesStats();
        ShowAcquiredBike();
        CheckSoundSprite();
    }
    // Update is called once per frame
    void Update()
    {
        // From main, Escape opens the quit panel, and from quit it returns to main. From the shop
        // it returns to main only when no rewarded video panel is open.
        if (Input.GetKeyDown("escape"))
        {
            if (Main_Objects == true)
            {
                ShowQuitObjects();
            }
            else if (Shop_Objects == true)
            {
                if (Rewarded_Video_Objects == false)
                {
                    ShowMainObjects();
                }
            }
            else if (Quit_Objects == true)
            {
                ShowMainObjects();
            }

        }

        // Rewritten every frame from PlayerPrefs, so purchases and rewards appear without an
        // explicit refresh.
        TotalCashText.text = "$" + PlayerPrefs.GetInt("TOTAL_CASH");
    }

    /// <summary>
    /// Opens the rewarded video panel and sets the flag that blocks Escape from leaving the shop.
    /// </summary>
    public void EnableRewardedVideoObjects()
    {
        RewardedVideoObjects.SetActive(true);
        Rewarded_Video_Objects = true;
    }
    public void DisableRewardedVideoObjects()
    {
        RewardedVideoObjects.SetActive(false);
        Rewarded_Video_Objects = false;
    }
    public void PlayRewardedVideo()
    {
        // The outcome arrives later through HandleShowResult.
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideoZone", options);
    }
    void HandleShowResult(ShowResult result)
    {
        // Every listed outcome closes the rewarded video panel; only Finished adds cash.
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. User rewarded  credits.");
                AddCash();
                DisableRewardedVideoObjects();

                break;
            case ShowResult.Skipped:
                DisableRewardedVideoObjects();
                Debug.LogWarning("Video was skipped.");

                break;
            case ShowResult.Failed:
                DisableRewardedVideoObjects();
                Debug.LogError("Video failed to show.");

                break;
        }
    }
    public void shareBT()
    {
        // Passes the same fixed text as the first and last arguments, with two empty strings in
        // between.
        NativeShare share = new NativeShare();


        share.Share("Dog Race 3D \n https://play.google.com/store/apps/details?id=com.example.dograce", "", "", "Dog Race 3D \n https://play.google.com/store/apps/details?id=com.example.dograce");


    }
    public void moreBT()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");

    }

    public void AddCash()
    {
        // Adds 3000 to TOTAL_CASH, treating a missing key as 0. For example, 12000 becomes 15000.
        PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH", 0) + 3000);
    }
    public void CheckSoundSprite()
    {
        // SOUND 1 shows the on sprite and 0 shows the off sprite. Any other value leaves the
        // sprite unchanged.
        if (PlayerPrefs.GetInt("SOUND") == 1)
        {
            SoundButtonImage.sprite = SoundOnSprite;
        }
        else if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            SoundButtonImage.sprite = SoundOffSprite;
        }
    }
    public void PlayButtonClickSound()
    {
        // Both click methods play only when SOUND is 1, at the main camera's position and volume
        // 0.6. They need a camera tagged MainCamera.
        if (PlayerPrefs.GetInt("SOUND") == 1)
        {
            AudioSource.PlayClipAtPoint(ButtonClickSound, Camera.main.transform.position, 0.6f);
        }

    }
    public void PlaySimpleButtonClickSound()
    {
        if (PlayerPrefs.GetInt("SOUND") == 1)
        {
            AudioSource.PlayClipAtPoint(SimpleButtonClickSound, Camera.main.transform.position, 0.6f);
        }
    }


    /// <summary>
    /// Each Show method below activates one stats object and hides the other four.
    /// </summary>
    public void DisableAllBikesStats()
    {

        Bike1Stats.SetActive(false);
        Bike2Stats.SetActive(false);
        Bike3Stats.SetActive(false);
        Bike4Stats.SetActive(false);
        Bike5Stats.SetActive(false);
    }
    public void ShowBike1Stats()
    {

        Bike1Stats.SetActive(true);
        Bike2Stats.SetActive(false);
        Bike3Stats.SetActive(false);
        Bike4Stats.SetActive(false);
        Bike5Stats.SetActive(false);
    }
    public void ShowBike2Stats()
    {

        Bike1Stats.SetActive(false);
        Bike2Stats.SetActive(true);
        Bike3Stats.SetActive(false);
        Bike4Stats.SetActive(false);
        Bike5Stats.SetActive(false);
    }
    public void ShowBike3Stats()
    {

        Bike1Stats.SetActive(false);
        Bike2Stats.SetActive(false);
        Bike3Stats.SetActive(true);
        Bike4Stats.SetActive(false);
        Bike5Stats.SetActive(false);
    }
    public void ShowBike4Stats()
    {

        Bike1Stats.SetActive(false);
        Bike2Stats.SetActive(false);
        Bike3Stats.SetActive(false);
        Bike4Stats.SetActive(true);
        Bike5Stats.SetActive(false);
    }
    public void ShowBike5Stats()
    {

        Bike1Stats.SetActive(false);
        Bike2Stats.SetActive(false);
        Bike3Stats.SetActive(false);
        Bike4Stats.SetActive(false);
        Bike5Stats.SetActive(true);
    }

    /// <summary>
    /// Model 1 has no lock text, and EnableBike1 never reads a lock key, so it only ever clears
    /// these.
    /// </summary>
    public void DisableAllBikeLockText()
    {

        Bike2LockText.SetActive(false);
        Bike3LockText.SetActive(false);
        Bike4LockText.SetActive(false);
        Bike5LockText.SetActive(false);
    }
    public void ShowBike2LockText()
    {

        Bike2LockText.SetActive(true);
        Bike3LockText.SetActive(false);
        Bike4LockText.SetActive(false);
        Bike5LockText.SetActive(false);
    }
    public void ShowBike3LockText()
    {

        Bike2LockText.SetActive(false);
        Bike3LockText.SetActive(true);
        Bike4LockText.SetActive(false);
        Bike5LockText.SetActive(false);
    }
    public void ShowBike4LockText()
    {

        Bike2LockText.SetActive(false);
        Bike3LockText.SetActive(false);
        Bike4LockText.SetActive(true);
        Bike5LockText.SetActive(false);
    }
    public void ShowBike5LockText()
    {

        Bike2LockText.SetActive(false);
        Bike3LockText.SetActive(false);
        Bike4LockText.SetActive(false);
        Bike5LockText.SetActive(true);
    }

    public void QuitApplication()
    {
        Application.Quit();

    }
    public void OnSoundButtonClick()
    {
        // Toggles SOUND between 1 and 0 and swaps the sprite to match. With any other stored value
        // the click does nothing.
        if (PlayerPrefs.GetInt("SOUND") == 1)
        {
            PlayerPrefs.SetInt("SOUND", 0);
            SoundButtonImage.sprite = SoundOffSprite;


        }
        else if (PlayerPrefs.GetInt("SOUND") == 0)
        {
            PlayerPrefs.SetInt("SOUND", 1);
            SoundButtonImage.sprite = SoundOnSprite;
        }

    }
    public void Next()
    {
        // Loads the selection scene after 0.5 s, using a synchronous load.
        Invoke("LoadLevelSelectionScene", 0.5f);
    }
    public void LoadLevelSelectionScene()
    {
        Application.LoadLevel("LevelSelection");
    }

    public void DisableAll()
    {
        Main_Objects = false;
        Shop_Objects = false;
        Quit_Objects = false;

        MainObjects.SetActive(false);
        ShopObjects.SetActive(false);
        QuitObjects.SetActive(false);
    }
    public void ShowMainObjects()
    {
        // Both routes go through Invoke, so SMO runs on a later frame even with a 0 delay.
        Invoke("SMO", 0f);
    }
    public void ShowMainObjectsWithDelay()
    {
        Invoke("SMO", 0.5f);
    }
    public void SMO()
    {
        Main_Objects = true;
        Shop_Objects = false;
        Quit_Objects = false;

        MainObjects.SetActive(true);
        ShopObjects.SetActive(false);
        QuitObjects.SetActive(false);


    }
    public void ShowShop()
    {
        // The shop opens 0.1 s after the click.
        Invoke("ShowShopObjects", .1f);
    }
    void ShowShopObjects()
    {
        Main_Objects = false;
        Shop_Objects = true;
        Quit_Objects = false;

        MainObjects.SetActive(false);

        // Requests an interstitial every time the shop opens. An AdsController must exist in the
        // scene.
        FindObjectOfType<AdsController>().GetComponent<AdsController>().showAdmobInter();
        ShopObjects.SetActive(true);
        QuitObjects.SetActive(false);
        // If CR is assigned, its CanTouch is set true while the shop shows. ShowQuitObjects sets
        // it back to false.
        if (CR != null)
        {
            CR.CanTouch = true;
        }

    }

    void ShowQuitObjects()
    {
        Main_Objects = false;
        Shop_Objects = false;
        Quit_Objects = true;

        MainObjects.SetActive(false);
        ShopObjects.SetActive(false);
        QuitObjects.SetActive(true);

        // CR is dereferenced here without the null check used in ShowShopObjects, so it must be
        // assigned in the inspector.
        CR.CanTouch = false;

    }
    public void OnPurchaseButtonClick()
    {
        // Prices are 15000 for model 2, 50000 for model 3, 100000 for model 4 and 120000 for model
        // 5. Values 0 and 1 buy nothing.
        switch (CurrentActiveBike)
        {
            case 0:
                // do nothing
                print("Error");
                break;
            case 1:
                // do nothing
                print("Error");
                break;
            case 2:
                print("purchase bike2");
                // Example: with TOTAL_CASH at 20000, buying model 2 leaves 5000 and sets
                // IS_BIKE2_LOCKED to 1. EnableBike2 then takes its owned branch, stores
                // OPPONENT_CAR 2 and swaps the purchase button for Next.
                if (PlayerPrefs.GetInt("TOTAL_CASH") >= 15000)
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") - 15000);
                    PlayerPrefs.SetInt("IS_BIKE2_LOCKED", 1);

                    EnableBike2();
                }
                else
                {
                    print("insufficient cash");
                    // Turning the text off before on re-runs its components' OnDisable and
                    // OnEnable, even when it is already showing.
                    InsuffTextObj.SetActive(false);
                    InsuffTextObj.SetActive(true);
                }
                break;
            case 3:
                print("purchase bike3");
                // Same steps as model 2, at 50000 and with the IS_BIKE3_LOCKED key.
                if (PlayerPrefs.GetInt("TOTAL_CASH") >= 50000)
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") - 50000);
                    PlayerPrefs.SetInt("IS_BIKE3_LOCKED", 1);

                    EnableBike3();
                }
                else
                {
                    print("insufficient cash");
                    InsuffTextObj.SetActive(false);
                    InsuffTextObj.SetActive(true);
                }
                break;
            case 4:
                print("purchase bike4");
                if (PlayerPrefs.GetInt("TOTAL_CASH") >= 100000)
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") - 100000);
                    PlayerPrefs.SetInt("IS_BIKE4_LOCKED", 1);

                    EnableBike4();
                }
                else
                {
                    print("insufficient cash");
                    InsuffTextObj.SetActive(false);
                    InsuffTextObj.SetActive(true);
                }
                break;
            case 5:

                print("purchase bike5");
                if (PlayerPrefs.GetInt("TOTAL_CASH") >= 120000)
                {
                    PlayerPrefs.SetInt("TOTAL_CASH", PlayerPrefs.GetInt("TOTAL_CASH") - 120000);
                    PlayerPrefs.SetInt("IS_BIKE5_LOCKED", 1);

                    EnableBike5();
                }
                else
                {
                    print("insufficient cash");
                    InsuffTextObj.SetActive(false);
                    InsuffTextObj.SetActive(true);
                }
                break;
        }
    }

    public void DisableAllBikes()
    {

        Bike1.SetActive(false);
        Bike2.SetActive(false);
        Bike3.SetActive(false);
        Bike4.SetActive(false);
        Bike5.SetActive(false);

    }
    public void ShowAcquiredBike()
    {
        // 0, the value of a missing key, shows model 1. Any value outside 0 to 5 shows no model
        // and leaves CurrentActiveBike at 0.
        switch (PlayerPrefs.GetInt("OPPONENT_CAR"))
        {
            case 0:
                EnableBike1();
                break;
            case 1:
                EnableBike1();
                break;
            case 2:
                EnableBike2();
                break;
            case 3:
                EnableBike3();
                break;
            case 4:
                EnableBike4();
                break;
            case 5:
                EnableBike5();
                break;


        }

    }

    /// <summary>
    /// Ends the 0.5 s navigation lockout.
    /// </summary>
    void FalseDelay()
    {
        delay = false;
    }

    public void OnRightNavigatonButtonClicked()
    {
        if (delay == false)
        {
            delay = true;
            Invoke("FalseDelay", 0.5f);
            // Right steps 1→2→3→4→5 and wraps 5 back to 1.
            switch (CurrentActiveBike)
            {
                case 1:
                    EnableBike2();
                    break;
                case 2:
                    EnableBike3();
                    break;
                case 3:
                    EnableBike4();
                    break;
                case 4:
                    EnableBike5();
                    break;
                case 5:
                    EnableBike1();
                    break;
            }
            // Random.Range on ints excludes the upper bound, so this picks 1 to 6, one per effect
            // prefab. An effect spawns even when CurrentActiveBike matched no case.
            switch (Random.Range(1, 7))
            {
                case 1:
                    Instantiate(BikeSwitchEffect1, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 2:
                    Instantiate(BikeSwitchEffect2, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 3:
                    Instantiate(BikeSwitchEffect3, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 4:
                    Instantiate(BikeSwitchEffect4, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 5:
                    Instantiate(BikeSwitchEffect5, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 6:
                    Instantiate(BikeSwitchEffect6, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;




            }

        }
    }
    public void OnLeftNavigatonButtonClicked()
    {
        if (delay == false)
        {
            delay = true;
            Invoke("FalseDelay", 0.5f);
            // Left steps the other way, wrapping 1 back to 5.
            switch (CurrentActiveBike)
            {
                case 1:
                    EnableBike5();
                    break;
                case 2:
                    EnableBike1();
                    break;
                case 3:
                    EnableBike2();
                    break;
                case 4:
                    EnableBike3();
                    break;
                case 5:
                    EnableBike4();
                    break;
            }

            switch (Random.Range(1, 7))
            {
                case 1:
                    Instantiate(BikeSwitchEffect1, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 2:
                    Instantiate(BikeSwitchEffect2, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 3:
                    Instantiate(BikeSwitchEffect3, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 4:
                    Instantiate(BikeSwitchEffect4, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 5:
                    Instantiate(BikeSwitchEffect5, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;
                case 6:
                    Instantiate(BikeSwitchEffect6, BikeSwitchEffectCube.transform.position, Quaternion.identity);
                    break;




            }
        }
    }

    public void EnableBike1()
    {
        // Model 1 is always available: it clears the lock texts, stores OPPONENT_CAR 1 and shows
        // Next without reading a lock key.
        CurrentActiveBike = 1;
        Bike1.SetActive(true);
        Bike2.SetActive(false);
        Bike3.SetActive(false);
        Bike4.SetActive(false);
        Bike5.SetActive(false);
        ShowBike1Stats();
        DisableAllBikeLockText();
        PlayerPrefs.SetInt("OPPONENT_CAR", 1);
        NextButton.SetActive(true);
        PurchaseButton.SetActive(false);
    }
    public void EnableBike2()
    {
        CurrentActiveBike = 2;
        Bike1.SetActive(false);
        Bike2.SetActive(true);
        Bike3.SetActive(false);
        Bike4.SetActive(false);
        Bike5.SetActive(false);
        ShowBike2Stats();

        // IS_BIKE2_LOCKED at 0, the default, shows the lock text and purchase button and leaves
        // OPPONENT_CAR unchanged, while 1 stores 2 as the selection. Any other value touches
        // neither the buttons nor the lock texts, so the previous model's buttons and lock text
        // remain.
        if (PlayerPrefs.GetInt("IS_BIKE2_LOCKED") == 0)
        {
            ShowBike2LockText();
            NextButton.SetActive(false);
            PurchaseButton.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("IS_BIKE2_LOCKED") == 1)
        {
            DisableAllBikeLockText();
            PlayerPrefs.SetInt("OPPONENT_CAR", 2);
            NextButton.SetActive(true);
            PurchaseButton.SetActive(false);
        }
    }
    public void EnableBike3()
    {
        CurrentActiveBike = 3;
        Bike1.SetActive(false);
        Bike2.SetActive(false);
        Bike3.SetActive(true);
        Bike4.SetActive(false);
        Bike5.SetActive(false);
        ShowBike3Stats();
        // Same pattern as EnableBike2 with IS_BIKE3_LOCKED. For example, viewing a locked model 3
        // right after an owned model 2 keeps OPPONENT_CAR at 2.
        if (PlayerPrefs.GetInt("IS_BIKE3_LOCKED") == 0)
        {
            ShowBike3LockText();
            NextButton.SetActive(false);
            PurchaseButton.SetActive(true);

        }
        else if (PlayerPrefs.GetInt("IS_BIKE3_LOCKED") == 1)
        {
            DisableAllBikeLockText();
            PlayerPrefs.SetInt("OPPONENT_CAR", 3);
            NextButton.SetActive(true);
            PurchaseButton.SetActive(false);

        }
    }
    public void EnableBike4()
    {
        CurrentActiveBike = 4;
        Bike1.SetActive(false);
        Bike2.SetActive(false);
        Bike3.SetActive(false);
        Bike4.SetActive(true);
        Bike5.SetActive(false);
        ShowBike4Stats();
        // Same pattern with IS_BIKE4_LOCKED; only the owned branch stores 4.
        if (PlayerPrefs.GetInt("IS_BIKE4_LOCKED") == 0)
        {
            ShowBike4LockText();
            NextButton.SetActive(false);
            PurchaseButton.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("IS_BIKE4_LOCKED") == 1)
        {
            DisableAllBikeLockText();

            PlayerPrefs.SetInt("OPPONENT_CAR", 4);
            NextButton.SetActive(true);
            PurchaseButton.SetActive(false);

        }

    }
    public void EnableBike5()
    {
        CurrentActiveBike = 5;
        Bike1.SetActive(false);
        Bike2.SetActive(false);
        Bike3.SetActive(false);
        Bike4.SetActive(false);
        Bike5.SetActive(true);
        ShowBike5Stats();
        // Same pattern with IS_BIKE5_LOCKED; only the owned branch stores 5.
        if (PlayerPrefs.GetInt("IS_BIKE5_LOCKED") == 0)
        {
            ShowBike5LockText();
            NextButton.SetActive(false);
            PurchaseButton.SetActive(true);
        }
        else if (PlayerPrefs.GetInt("IS_BIKE5_LOCKED") == 1)
        {
            DisableAllBikeLockText();

            PlayerPrefs.SetInt("OPPONENT_CAR", 5);
            NextButton.SetActive(true);
            PurchaseButton.SetActive(false);

        }

    }
}
