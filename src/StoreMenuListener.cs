/*
 * Runs a store menu: a button click is routed by the clicked object's name either to a purchase
 * request on the GameManager singleton or to closing the menu and restoring the previous game
 * state. Unlock maps a package string to a coin credit or to setting the ad-removal flag. Coin
 * totals and that flag are kept in static UserPrefs fields. The label field is cached in Start, so
 * the parameterless UpdateCoins depends on Start having run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour
{
    /// <summary>
    /// Cached once in Start and reused by the parameterless UpdateCoins; Start expects an object
    /// with this tag to exist in the scene.
    /// </summary>
    private GameObject coinsLabel;

    private GameObject PurchasePanel;

    private void Start()
    {
        // Hides the remove-ads sprite once ads are already disabled; the null check skips this
        // when no object carries the tag.
        if (UserPrefs.isIgnoreAds)
        {
            if (GameObject.FindWithTag("sprite_PurchaseAddRemove"))
            {
                GameObject.FindWithTag("sprite_PurchaseAddRemove").SetActive(false);
            }
        }
        this.coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
        this.coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }

    public void BtnOnClick()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        // The branch is chosen by this GameObject's name, so one script instance can sit on each
        // store button.
        if (base.name.Equals("btn_Package1"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dino.coins2500");
        }
        else if (base.name.Equals("btn_Package2"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dino.coins8000");
        }
        else if (base.name.Equals("btn_Package3"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dino.coins11000");
        }
        else if (base.name.Equals("btn_Package4"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dino.coins23500");
        }
        else if (base.name.Equals("btn_Package5"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.dino.coins40000");
        }
        else if (base.name.Equals("removAds"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage(string.Empty);
        }
        else if (base.name.Equals("btn_Store"))
        {
            SingeltonBase<GameManager>.Instance.PurchasePackage(string.Empty);
        }
        else if (base.name.Equals("btn_Back"))
        {
            // Destroys the whole menu and then frees assets that nothing references anymore.
            UnityEngine.Object.Destroy(GameObject.FindWithTag("StoreMenu"));
            Resources.UnloadUnusedAssets();
            // The start menu is reopened only when the previous state was neither CRASHED nor
            // TIMEOVER; in both cases the previous state is restored.
            if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED && SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.TIMEOVER)
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
                SingeltonBase<MenuManager>.Instance.StartMenu();
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
            }
        }
        // Runs for every branch and re-reads UserPrefs, so the label and sprite match the current
        // stored values.
        this.UpdateCoins();
    }

    /// <summary>
    /// Adds to the stored total and finds the label by tag instead of using the cached field. For
    /// example, a total of 100 plus the 2500 package gives 2600.
    /// </summary>
    public void UpdateCoins(int coins)
    {
        UserPrefs.totalCoins += coins;
        GameObject.FindWithTag("lbl_CoinsStoreMenu").GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
        Debug.Log("enter in purchase updated ");
    }

    public void Removeads()
    {
        UserPrefs.isIgnoreAds = true;
    }

    public void Unlock(string package)
    {
        Debug.Log("enter in purchase " + package);
        // A package equal to string.Empty goes to Removeads, and a string that matches no branch
        // changes nothing.
        if (package == string.Empty)
        {
            this.Removeads();
        }
        else if (package == "com.brilaro.dino.coins2500")
        {
            Debug.Log("enter in purchase package 1 ");
            this.UpdateCoins(2500);
        }
        else if (package == "com.brilaro.dino.coins8000")
        {
            this.UpdateCoins(8000);
        }
        else if (package == "com.brilaro.dino.coins11000")
        {
            this.UpdateCoins(11000);
        }
        else if (package == "com.brilaro.dino.coins23500")
        {
            this.UpdateCoins(23500);
        }
        else if (package == "com.brilaro.dino.coins40000")
        {
            this.UpdateCoins(40000);
        }
    }

    public void UpdateCoins()
    {
        if (UserPrefs.isIgnoreAds)
        {
            if (GameObject.FindWithTag("sprite_PurchaseAddRemove"))
            {
                GameObject.FindWithTag("sprite_PurchaseAddRemove").SetActive(false);
            }
        }
        this.coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
    }
}
