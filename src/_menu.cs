/*
 * Runs the main menu and the shop from one Update loop that switches on isWindow: 0 shows the
 * menu, 1 the skin and weapon shop, and 2 a loading screen that loads the saved scene once
 * TimeLoading runs out. Start reads the selected skin (ChTake), weapon (WTake), score, coins, next
 * scene and ownership flags from PlayerPrefs. Update polls each _button's IsClick, acts on it and
 * resets it, so one click is handled once. Buying or taking writes straight back to PlayerPrefs,
 * and a True or False sign stays up for one second through TimeDebug.
 */
using System;
using UnityEngine;

public class _menu : MonoBehaviour
{
    public GameObject Buttons;
    public GameObject Character;
    public float TimeLoading;
    public GameObject BPl;
    public GameObject BEx;
    public GameObject BSh;
    public GameObject BBac;
    public GameObject BTakeWeapon;
    public GameObject BTakeSkin;
    public GameObject BBuyWeapon;
    public GameObject BBuySkin;
    public GameObject BNxtSkin;
    public GameObject BBacSkin;
    public GameObject BNexWeap;
    public GameObject BBacWeap;
    public GameObject TPriceWeapom;
    public GameObject TPriceSkin;
    public GameObject MenuButtond;
    public GameObject ShopButtons;
    public GameObject[] ShpWeapons;
    public GameObject[] ShpChars;
    public GameObject[] SkinShop;
    public GameObject[] WeaponShop;
    public GameObject[] MyGames;
    public GameObject True;
    public GameObject False;
    public GameObject TextPriceSkin;
    public GameObject TextPriceWeapon;
    public GameObject TextScore;
    public GameObject TextCoints;
    public GameObject LoadingIcon;
    public GameObject SkinPower, WeaponPower;
    /// <summary>
    /// Whether the last buy or take succeeded; it picks which of True and False is shown while
    /// TimeDebug is positive.
    /// </summary>
    public bool isTrue;
    /// <summary>
    /// Seconds left to show the True or False sign; each buy or take sets it to 1.
    /// </summary>
    public float TimeDebug;
    public float ScorePref;
    public int NextScenePref;
    public int WTakePref;
    public int ChTakePref;
    public int CointsPref;
    public int IsCharacter;
    public int IsWeapon;
    /// <summary>
    /// Index of the skin and weapon being browsed in the shop; it can differ from the selected
    /// ChTakePref and WTakePref until Take or Buy is pressed.
    /// </summary>
    public int IsShowSkin;
    public int IsShowWeapon;
    /// <summary>
    /// Screen state: 0 menu, 1 shop, 2 loading; any other value runs no branch.
    /// </summary>
    public int isWindow;
    public int isLoadingScene;
    /// <summary>
    /// Ownership per index, 1 owned and 0 not. ChPrices, Spower and ChSkinStatus must cover every
    /// index of ShpChars, and WPrices, Wpower and WStatus every index of ShpWeapons, because
    /// browsing can reach each of them.
    /// </summary>
    public int[] ChSkinStatus;
    public int[] WStatus;
    public int[] WPrices;
    public int[] ChPrices;
    public   int[] Spower, Wpower;

    private void Start()
    {
        // Sets the time scale to 1 so the menu runs at normal speed whatever the previous scene
        // left it at.
        Time.timeScale = 1;
        WTakePref = PlayerPrefs.GetInt("WTake");
        ChTakePref = PlayerPrefs.GetInt("ChTake");
        ScorePref = PlayerPrefs.GetFloat("Score");
        CointsPref = PlayerPrefs.GetInt("Coints");
        NextScenePref = PlayerPrefs.GetInt("Scene");
        // A missing Scene key reads as 0, so a first launch saves 1 and Play then loads build
        // index 1.
        if (NextScenePref == 0)
        {
            PlayerPrefs.SetInt("Scene", 1);
            NextScenePref = PlayerPrefs.GetInt("Scene");
        }
        IsCharacter = ChTakePref;
        IsWeapon = WTakePref;
        isLoadingScene = NextScenePref;
        IsShowSkin = ChTakePref;
        IsShowWeapon = WTakePref;
        // Index 0 of skins and weapons is marked owned on every start, so a new player has one of
        // each to take.
        PlayerPrefs.SetInt("SkinStatus0", 1);
        PlayerPrefs.SetInt("WeaponStatus0", 1);
        for (int i = 0; i < ChSkinStatus.Length; i++)
        {
            ChSkinStatus[i] = PlayerPrefs.GetInt("SkinStatus" + i);
        }
        for (int i = 0; i < WStatus.Length; i++)
        {
            WStatus[i] = PlayerPrefs.GetInt("WeaponStatus" + i);
        }
        // Shows only the selected skin model; an index outside the array hides all of them.
        for (int i = 0; i < ShpChars.Length; i++)
        {
            if (i != IsShowSkin)
            {
                ShpChars[i].SetActive(false);
            }
            if (i == IsShowSkin)
            {
                ShpChars[i].SetActive(true);
            }
        }
        for (int i = 0; i < ShpWeapons.Length; i++)
        {
            if (i != IsWeapon)
            {
                ShpWeapons[i].SetActive(false);
            }
            if (i == IsWeapon)
            {
                ShpWeapons[i].SetActive(true);
            }
        }

       // Shows one of MyGames at random; the int Range excludes the upper bound.
       MyGames[UnityEngine.Random.Range(0, MyGames.Length)].SetActive(true);

    }
    private void Update()
    {
        // Pressing Q erases every saved key, including coins, ownership and selections; values
        // already loaded into these fields stay until Start runs again.
        if (Input.GetKey(KeyCode.Q))
        {
            PlayerPrefs.DeleteAll();
        }

        // Score is read only in Start, while coins also change through purchases below; both
        // labels are redrawn each frame.
        TextScore.GetComponent<TextMesh>().text = string.Empty + ScorePref;
        TextCoints.GetComponent<TextMesh>().text = string.Empty + CointsPref;
        if (TimeDebug > 0)
        {
            TimeDebug -= Time.deltaTime;
        }
        if (TimeLoading > 0)
        {
            TimeLoading -= Time.deltaTime;
        }
        // Once TimeDebug runs out, both feedback signs are hidden in every window.
        if (TimeDebug <= 0)
        {
            True.SetActive(false);
            False.SetActive(false);
        }
        if (isWindow == 0)
        {
            MenuButtond.SetActive(true);
            ShopButtons.SetActive(false);
            LoadingIcon.SetActive(false);
            // Play starts a one-second loading screen; the scene loads from the isWindow 2 branch
            // once TimeLoading reaches zero.
            if (BPl.GetComponent<_button>().IsClick)
            {
                TimeLoading = 1;
                isWindow = 2;
                BPl.GetComponent<_button>().IsClick = false;
            }
            if (BSh.GetComponent<_button>().IsClick)
            {
                isWindow = 1;
                BSh.GetComponent<_button>().IsClick = false;
            }
            if (BEx.GetComponent<_button>().IsClick)
            {
                Application.Quit();
                BEx.GetComponent<_button>().IsClick = false;
            }


            // Each of the first two MyGames entries opens its own external page; they are indexed
            // directly, so the array needs at least two entries.
            if (MyGames[0].GetComponent<_button>().IsClick)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.Dravivel.Spinner3D191");
                MyGames[0].GetComponent<_button>().IsClick = false;
            }

            if (MyGames[1].GetComponent<_button>().IsClick)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.Dravivel.PinPong23");
                MyGames[1].GetComponent<_button>().IsClick = false;
            }

        }
        if (isWindow == 1)
        {
            MenuButtond.SetActive(false);
            ShopButtons.SetActive(true);
            LoadingIcon.SetActive(false);
            // Both promo buttons are hidden inside the shop, and one random entry comes back on
            // Back.
            MyGames[0].SetActive(false);
            MyGames[1].SetActive(false);


            // Price and power labels follow the browsed index, not the selected one.
            TextPriceSkin.GetComponent<TextMesh>().text = string.Empty + ChPrices[IsShowSkin];
            TextPriceWeapon.GetComponent<TextMesh>().text = string.Empty + WPrices[IsShowWeapon];
            SkinPower.GetComponent<TextMesh>().text = string.Empty + Spower[IsShowSkin];
            WeaponPower.GetComponent<TextMesh>().text = string.Empty + Wpower[IsShowWeapon];
            if (isTrue == true && TimeDebug > 0)
            {
                True.SetActive(true);
                False.SetActive(false);
            }
            if (isTrue == false && TimeDebug > 0)
            {
                True.SetActive(false);
                False.SetActive(true);
            }
            for (int i = 0; i < ShpChars.Length; i++)
            {
                if (i != IsShowSkin)
                {
                    ShpChars[i].SetActive(false);
                }
                if (i == IsShowSkin)
                {
                    ShpChars[i].SetActive(true);
                }
            }
            // The weapon model follows IsWeapon, which the weapon arrows keep equal to
            // IsShowWeapon.
            for (int i = 0; i < ShpWeapons.Length; i++)
            {
                if (i != IsWeapon)
                {
                    ShpWeapons[i].SetActive(false);
                }
                if (i == IsWeapon)
                {
                    ShpWeapons[i].SetActive(true);
                }
            }
            for (int i = 0; i < SkinShop.Length; i++)
            {
                if (i != IsShowSkin)
                {
                    SkinShop[i].SetActive(false);
                }
                if (i == IsShowSkin)
                {
                    SkinShop[i].SetActive(true);
                }
            }
            for (int i = 0; i < WeaponShop.Length; i++)
            {
                if (i != IsShowWeapon)
                {
                    WeaponShop[i].SetActive(false);
                }
                if (i == IsShowWeapon)
                {
                    WeaponShop[i].SetActive(true);
                }
            }
            // Unowned items show the price and Buy. Owned ones hide both and show Take only when
            // the item is not already selected; for example, browsing owned skin 2 while
            // ChTakePref is 0 shows Take.
            if (ChSkinStatus[IsShowSkin] == 0)
            {
                TPriceSkin.SetActive(true);
                BBuySkin.SetActive(true);
                BTakeSkin.SetActive(false);
            }
            if (ChSkinStatus[IsShowSkin] == 1)
            {
                TPriceSkin.SetActive(false);
                BBuySkin.SetActive(false);
                if (ChTakePref != IsShowSkin)
                {
                    BTakeSkin.SetActive(true);
                }
                if (ChTakePref == IsShowSkin)
                {
                    BTakeSkin.SetActive(false);
                }
            }
            if (WStatus[IsShowWeapon] == 0)
            {
                TPriceWeapom.SetActive(true);
                BBuyWeapon.SetActive(true);
                BTakeWeapon.SetActive(false);
            }
            if (WStatus[IsShowWeapon] == 1)
            {
                TPriceWeapom.SetActive(false);
                BBuyWeapon.SetActive(false);
                if (WTakePref != IsShowWeapon)
                {
                    BTakeWeapon.SetActive(true);
                }
                if (WTakePref == IsShowWeapon)
                {
                    BTakeWeapon.SetActive(false);
                }
            }
            if (BBac.GetComponent<_button>().IsClick)
            {
                isWindow = 0;
                // As in Start, one of MyGames comes back at random when leaving the shop.
                MyGames[UnityEngine.Random.Range(0, MyGames.Length)].SetActive(true);
                BBac.GetComponent<_button>().IsClick = false;
            }
            if (BTakeSkin.GetComponent<_button>().IsClick)
            {
                TimeDebug = 1;
                isTrue = true;
                PlayerPrefs.SetInt("ChTake", IsShowSkin);
                ChTakePref = IsShowSkin;
                BTakeSkin.GetComponent<_button>().IsClick = false;
            }
            if (BTakeWeapon.GetComponent<_button>().IsClick)
            {
                TimeDebug = 1;
                isTrue = true;
                PlayerPrefs.SetInt("WTake", IsShowWeapon);
                WTakePref = IsShowWeapon;
                BTakeWeapon.GetComponent<_button>().IsClick = false;
            }
            if (BBuyWeapon.GetComponent<_button>().IsClick)
            {
                TimeDebug = 1;
                // On success the cost is deducted and saved, and the weapon is marked owned and
                // also selected. WStatus is then reloaded from PlayerPrefs, so the next frame
                // hides Buy and Take.
                if (CointsPref >= WPrices[IsShowWeapon])
                {
                    isTrue = true;
                    CointsPref -= WPrices[IsShowWeapon];
                    PlayerPrefs.SetInt("Coints", CointsPref);
                    CointsPref = PlayerPrefs.GetInt("Coints");
                    PlayerPrefs.SetInt("WeaponStatus" + IsShowWeapon, 1);
                    PlayerPrefs.SetInt("WTake", IsShowWeapon);
                    WTakePref = PlayerPrefs.GetInt("WTake");
                    for (int i = 0; i < WStatus.Length; i++)
                    {
                        WStatus[i] = PlayerPrefs.GetInt("WeaponStatus" + i);
                    }
                    WTakePref = IsShowWeapon;
                    BBuyWeapon.GetComponent<_button>().IsClick = false;
                }
                // This runs after the success branch. After paying 100 out of 150 coins, the 50
                // left is below the price, but WTakePref now equals the browsed index, so no
                // failure is reported.
                if (CointsPref < WPrices[IsShowWeapon] && WTakePref != IsShowWeapon)
                {
                    isTrue = false;
                    BBuyWeapon.GetComponent<_button>().IsClick = false;
                }
            }
            if (BBuySkin.GetComponent<_button>().IsClick)
            {
                TimeDebug = 1;
                // Same steps as the weapon purchase, for skins: deduct and save coins, mark the
                // skin owned, select it and reload ChSkinStatus.
                if (CointsPref >= ChPrices[IsShowSkin])
                {
                    isTrue = true;
                    CointsPref -= ChPrices[IsShowSkin];
                    PlayerPrefs.SetInt("Coints", CointsPref);
                    CointsPref = PlayerPrefs.GetInt("Coints");
                    PlayerPrefs.SetInt("SkinStatus" + IsShowSkin, 1);
                    PlayerPrefs.SetInt("ChTake", IsShowSkin);
                    ChTakePref = PlayerPrefs.GetInt("ChTake");
                    for (int i = 0; i < ChSkinStatus.Length; i++)
                    {
                        ChSkinStatus[i] = PlayerPrefs.GetInt("SkinStatus" + i);
                    }
                    ChTakePref = IsShowSkin;
                    BBuySkin.GetComponent<_button>().IsClick = false;
                }
                if (CointsPref < ChPrices[IsShowSkin] && ChTakePref != IsShowSkin)
                {
                    isTrue = false;
                    BBuySkin.GetComponent<_button>().IsClick = false;
                }
            }
            if (BNxtSkin.GetComponent<_button>().IsClick)
            {
                // The arrows step the browsed index and stop at the ends without wrapping; with 4
                // skins the index stays within 0 to 3.
                if (IsShowSkin < ShpChars.Length - 1)
                {
                    IsShowSkin++;
                }
                IsCharacter = IsShowSkin;
                BNxtSkin.GetComponent<_button>().IsClick = false;
            }
            if (BBacSkin.GetComponent<_button>().IsClick)
            {
                if (IsShowSkin > 0)
                {
                    IsShowSkin--;
                }
                IsCharacter = IsShowSkin;
                BBacSkin.GetComponent<_button>().IsClick = false;
            }
            if (BNexWeap.GetComponent<_button>().IsClick)
            {
                if (IsShowWeapon < ShpWeapons.Length - 1)
                {
                    IsShowWeapon++;
                }
                IsWeapon = IsShowWeapon;
                BNexWeap.GetComponent<_button>().IsClick = false;
            }
            if (BBacWeap.GetComponent<_button>().IsClick)
            {
                if (IsShowWeapon > 0)
                {
                    IsShowWeapon--;
                }
                IsWeapon = IsShowWeapon;
                BBacWeap.GetComponent<_button>().IsClick = false;
            }
        }
  
        if (isWindow == 2)
        {
            // Hides the menu buttons and the character while the loading icon shows.
            Buttons.SetActive(false);
            Character.SetActive(false);
            LoadingIcon.SetActive(true);
            if (TimeLoading <= 0)
            {
                // LoadLevel takes a build index, here the one saved under Scene.
                Application.LoadLevel(isLoadingScene);
            }
        }
    }
}
