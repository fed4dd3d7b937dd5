/*
 * Runs the main menu screen. Start turns on the UI camera, marks the menu as the current scene,
 * slides in the bottom bar, and resets per-session flags. If a login succeeded before, it also
 * signs in to the social platform automatically. The buttons open the level map, the store,
 * leaderboards or achievements. OnAuthCB records a successful login, loads achievements and hides
 * the sign-in button.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject StorePrefab;
    public GameObject SigIn_Btn;

    public GameObject btnPlay;
    public GameObject levelMap;
    public TopBarScript topBar;
    public AnimateTweenUsingPositionArray BootomBar;
    public GameObject uiCamera;

    float playbtnScale = 1.25f;
    float playbtnAnimTime = 0.7f;
    void Start()
    {
		uiCamera.SetActive(true);
        Constants.isIntro = true;
        Constants.Current_Scene = Constants.Android_Scene.MENU;
        AdManager.ShowPHContent("main_menu");
        BootomBar.MoveToPostion(0, false, 1f);
        Constants.IsStoreFirstTime = true;
        Constants.totalCoinsByHeadShots = 0;
        // HasLogIn is set only in OnAuthCB after a successful sign-in, so later launches
        // authenticate without the button.
        if (PreferenceManager.HasLogIn)
        {
            Social.localUser.Authenticate(OnAuthCB);
        }
    }
    void Update()
    {

    }
    void OnConsume()
    {
        GoogleIAB.consumeProduct("android.test.purchased");
    }
    public void OnPlayButtonPressed()
    {
        if (!PreferenceManager.getGameTutorialShowin())
        {

        }
        Constants.eventRegistrationString = "SplashStart:PlayButton";
        SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
        levelMap.SetActive(true);
        topBar.btnBack.SetActive(true);
    }
    public void OnStoreButtonPressed()
    {
        Constants.StoreFromMenu = true;
        Constants.Current_Scene = Constants.Android_Scene.STORE;
        // The menu deactivates itself before the store opens, so only one of the two is active.
        gameObject.SetActive(false);
        StorePrefab.SetActive(true);
        topBar.btnBack.SetActive(true);
    }
    public void OnLoginPressed()
    {
        Social.localUser.Authenticate(OnAuthCB);
    }
    public void OnLeaderBoardPressed()
    {
        PlayServicesManager.ShowLeaderboard();
    }
    public void OnAchievementsPressed()
    {
        PlayServicesManager.ShowAchievement();
    }

    void OnAuthCB(bool result)
    {
        Debug.Log("GPGUI: Got Login Response: " + result);
        // A failed sign-in changes nothing, so HasLogIn stays as it was and the sign-in button
        // stays visible.
        if (result)
        {
            PreferenceManager.HasLogIn = true;
            Social.LoadAchievements(OnLoadAC);
            SigIn_Btn.SetActive(false);
        }
    }

    public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[] achievements)
    {
        Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
    }
}
