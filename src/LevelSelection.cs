/*
 * Runs the level map. When enabled, it logs an analytics event, records which screen came before,
 * and unlocks map slots up to the player's progress, wrapped into 11 slots. It also moves the
 * marker dot to the highest unlocked slot. The level buttons store the chosen level if it is
 * reached, then call onLevelButton. That method either continues in the current scene through the
 * static OnContinuePressed event or loads the loading scene.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	public static event System.Action OnContinuePressed;

	public GameObject[] levels;
    public GameObject[] levelNumbers;

	public float tweenTime;
	int currentLevel;

	public GameObject levelCompletefail;
	public GameObject Dot;

	public TopBarScript topBar;
	public AnimateTweenUsingPositionArray tweenObject; 
    public StoreScript store;

	void Start()
	{
		
	}
	 void Update()
    {
         
    }

	void OnEnable()
	{
		// When a results panel is assigned, the analytics path starts fresh; otherwise it is
		// appended to the existing one.
		if (levelCompletefail!=null)
		{
			Constants.eventRegistrationString = "LevelScreen";
		}
		else
		{
			Constants.eventRegistrationString += ":LevelScreen";
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);


		Constants.Current_Scene = Constants.Android_Scene.LEVELSELECT;

		if (topBar.levelComplete != null)
		{
			Constants.prevScene = Constants.Android_Scene.LEVELFAILCOMPLETE;
		}
		else if (topBar.MainMenu != null)
		{
			Constants.prevScene = Constants.Android_Scene.MENU;
		}
        topBar.btnBack.SetActive(true);
		tweenObject.MoveToPostion(0,false,0f);
		currentLevel = PreferenceManager.getLevelNumber();
		// Progress wraps into the 11 map slots. Level 25 becomes 3, level 22 gives 0, which
		// becomes 11, and levels 1 to 11 stay as they are.
		currentLevel = currentLevel>11?currentLevel%11:currentLevel;
		if (currentLevel == 0)
		{
			currentLevel = 11;
		}
		// levels and levelNumbers need at least 11 entries. Slots at or above currentLevel are
		// left in their previous state.
		for (int i = 0; i < 11; i++)
		{
			// Every unlocked slot is enabled, and the dot ends up on the last one.
			if (i < currentLevel)
			{
				levels[i].collider.enabled = true;
                levels[i].GetComponent<tk2dSprite>().SetSprite(16);
                levelNumbers[i].SetActive(true);

				Dot.transform.parent = levels[i].transform;
				Dot.transform.position = levels[i].transform.position;
				LeanTween.moveLocalZ(Dot, -1, 0.2f);
				Dot.SetActive(true);
			}
		}
		if (PreferenceManager.getGameTutorialShowin())
		{
			// Sets the XP baseline to the current XP once the tutorial has been shown, and to 1
			// before that.
			PreferenceManager.setPlayerPreviousXP(PreferenceManager.getPlayerXP());
		}
		else
		{
			PreferenceManager.setPlayerPreviousXP(1);
		}
	}

	public void Level1ButtonClicked()
	{
		PreferenceManager.setSelectedLevelNumber (1);
		onLevelButton ();
	}

	public void Level2ButtonClicked()
	{
		// Each button from level 2 upward returns without effect until the stored level reaches
		// its number. The check uses the raw level, not the wrapped slot.
		if(PreferenceManager.getLevelNumber()<2)
			return;
		PreferenceManager.setSelectedLevelNumber (2);
		onLevelButton ();
	}

	public void Level3ButtonClicked()
	{
		if(PreferenceManager.getLevelNumber()<3)
			return;
		PreferenceManager.setSelectedLevelNumber (3);
		onLevelButton ();
	}

	public void Level4ButtonClicked()
	{
		if(PreferenceManager.getLevelNumber()<4)
			return;
		PreferenceManager.setSelectedLevelNumber (4);
		onLevelButton ();
	}

	public void Level5ButtonClicked()
	{
		if(PreferenceManager.getLevelNumber()<5)
			return;
		PreferenceManager.setSelectedLevelNumber (5);
		onLevelButton ();
	}
    public void Level6ButtonClicked()
    {
        if (PreferenceManager.getLevelNumber() < 6)
            return;
        PreferenceManager.setSelectedLevelNumber(6);
        onLevelButton();
    }
    public void Level7ButtonClicked()
    {
        if (PreferenceManager.getLevelNumber() < 7)
            return;
        PreferenceManager.setSelectedLevelNumber(7);
        onLevelButton();
    }
    public void Level8ButtonClicked()
    {
        if (PreferenceManager.getLevelNumber() < 8)
            return;
        PreferenceManager.setSelectedLevelNumber(8);
        onLevelButton();
    }

	public void onLevelButton()
	{
		Constants.totalSpawn = 0;
		Constants.reset();
        topBar.btnBack.SetActive(false);
        
		AdManager.LoadMopubAd();

		// In the in-game map, the level starts only if something subscribes to OnContinuePressed,
		// such as LevelSwitchHandler while it is enabled. With no subscriber, only the analytics
		// below run.
		if (levelCompletefail!=null)
		{
			if (OnContinuePressed!=null)
			{
				tweenObject.MoveToPostion(1, false,0f);
				gameObject.SetActive(false);
	            Constants.Current_Scene = Constants.Android_Scene.GAMEPLAY;
	            OnContinuePressed ();
			}
		}
		else
		{
			tweenObject.MoveToPostion(1, false,0f);
			Constants.Current_Scene = Constants.Android_Scene.LOADING;
			Methods.LoadScene("LoadingScene");

		}
		// Appends the selected level, for example ":Level4", to the event path.
		Constants.eventRegistrationString += ":Level"+PreferenceManager.getSelectedLevelNumber().ToString();
		SingeltonBase<GAManager>.Instance.LogDesignEvent(Constants.eventRegistrationString);
		
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getSelectedLevelNumber().ToString());

	}
}
