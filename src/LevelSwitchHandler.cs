/*
 * Moves the player around a ring of stations. Starting positions, spawn managers, barricades, X
 * limits and trains are all indexed by moveCounter. MovePlayer rotates the player upright and then
 * calls startMovement, which sends the player to station 0. incrementCounter then sets up that
 * station and advances the counter, wrapping at the end. onMoveToNextMission disables the current
 * station and moves the player to the station the counter already points at. While enabled, the
 * handler listens for level completion and continue events.
 */
using UnityEngine;

public class LevelSwitchHandler : MonoBehaviour
{
	public PlayerScript player;
	public HudScript hud;
	public Transform[] levelStartingPositions;
	public Transform[] levelTrainPoistionsPositions;
	public EnemySpawnManager[] levelSpawnManagers;
    public int moveCounter = 0;

	private Transform currentStartPos;
	private EnemySpawnManager currentSpawnManager;
    

	public BarricadeScript[] Barricade;
	public BarrelScript[] Barrels;
	public DayNightCycle dayNightCycle;
	public GameObject[]	trains;
	public Transform[] trainsDestinations;
	public TutorialScript tutorial;
	public AudioSource trainSound;
	public GameObject bloodPlanes;

    public GameObject[] StationTrains;

    public bool isStaticLevel;

	/// <summary>
	/// There is one X range per station index 0 to 3, read with moveCounter, so there can be at
	/// most four stations.
	/// </summary>
	private int[] moveMinOffsets = { -65, -30, -155, 0 };
	private int[] moveMaxOffsets = { 55, 50, 60, 90 };


	void OnEnable()
	{
		// These events are static and keep a reference to this handler, so OnDisable removes the
		// same handlers.
		EnemySpawnManager.OnLevelCompleted += OnLevelComplete;
		LevelSelection.OnContinuePressed += onContinuePressed;
	}

    void OnDisable()
    {
		EnemySpawnManager.OnLevelCompleted -= OnLevelComplete;
		LevelSelection.OnContinuePressed -= onContinuePressed;
    }

	void Start()
	{
        StartLevel();
	}

    public void StartLevel()
    {
		if (hud.store != null)
		{
			hud.store.topBar.gameObject.SetActive(PreferenceManager.getGameTutorialShowin());
			hud.store.gameObject.SetActive(PreferenceManager.getGameTutorialShowin());
		}
    }
	public void MovePlayer()
	{
		player.gameObject.SetActive(true);
		// The player is rotated to Z = 0 over 0.1 s after a 0.1 s delay, and startMovement runs
		// when the rotation finishes.
		LeanTween.rotateZ(player.gameObject, 0, 0.1f).setOnComplete(startMovement).setDelay(0.1f);
	}

	void findAudioListeners()
	{
		AudioListener[] audioListeners = GameObject.FindObjectsOfType<AudioListener>();

		for (int i = 0; i < audioListeners.Length; i++)
		{
			Debug.LogError(audioListeners[i].name);
		}
	}
	public void startMovement()
	{
		// startMovement sets the counter to 0 for station 0. incrementCounter then advances it to
		// 1, the next station.
		moveCounter = 0;
		currentStartPos = levelStartingPositions[moveCounter];
		currentSpawnManager = levelSpawnManagers[moveCounter];
		player.moveplayer(currentStartPos, currentSpawnManager);
		incrementCounter();
	}

	BarricadeScript resetAndEnableBarricade(int id)
	{
		for (int i = 0; i < Barricade.Length; i++)
		{
			// Only the barricade at id stays active, and id must be a valid index.
			Barricade[i].gameObject.SetActive(i == id);
		}
		return Barricade[id];
	}

	void resetAllBarrels()
	{
		for (int i = 0; i < Barrels.Length; i++)
		{
			Barrels[i].gameObject.SetActive(true);
		}
	}

	public void OnLevelComplete()
	{
		player.hideGuns();
        hud.resetPowers();
		player.controlScript.enabled = false;
		hud.lvlComplete();
	}

	void setTrainsFalse()
	{
		// The trains are placed at the destinations of their paired train: 0 and 1 swap, and 2 and
		// 3 swap. All of them are then hidden.
		trains[0].transform.position = trainsDestinations[1].position;
		trains[1].transform.position = trainsDestinations[0].position;
		trains[2].transform.position = trainsDestinations[3].position;
		trains[3].transform.position = trainsDestinations[2].position;
		for (int i = 0; i < trains.Length; i++)
		{
			trains[i].SetActive(false);
		}
	}

	void incrementCounter()
	{
		resetAllBarrels();
		if (PreferenceManager.getGameTutorialShowin())
		{
			
		}
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Level" + PreferenceManager.getLevelNumber().ToString() + ":Start");
		player.Barricade = resetAndEnableBarricade(moveCounter);
		player.controlScript.minimumX = moveMinOffsets[moveCounter];
		player.controlScript.maximumX = moveMaxOffsets[moveCounter];
		setTrainsFalse();

		// A train is scheduled 1 s later unless the tutorial has been shown and the level is 3 or
		// lower.
		if (!PreferenceManager.getGameTutorialShowin() || PreferenceManager.getLevelNumber() > 3)
		{
			if (Constants.isIntro)
			{
				Invoke("MoveTrain", 1f);
			}
			else
			{
				Invoke("MoveTrain", 1f);
			}

		}
		Constants.isIntro = false;
		Constants.isTrainArrvived = false;
		moveCounter++;
		// The counter wraps at the number of spawn managers; with four managers it goes 3, then 0.
		moveCounter = moveCounter >= levelSpawnManagers.Length ? 0 : moveCounter;
	}

	void MoveTrain()
	{
		// incrementCounter has already advanced the counter, so subtracting 1 gives the station
		// just entered. A counter of 0 maps back to index 3.
		int trainIndex = moveCounter - 1;
		if (trainIndex < 0)
		{
			trainIndex = 3;
		}
		trains[trainIndex].SetActive(true);

		trainArrived();
	}

	void trainArrived()
	{
		Constants.isTrainArrvived = true;
		if (!PreferenceManager.getGameTutorialShowin())
		{
			// Units are spawned through the tutorial only while the tutorial has not yet been
			// shown.
			tutorial.spawnIntoUnits();
		}
	}
	int getRandomStartingPosition()
	{
		return Random.Range(0, levelSpawnManagers.Length);
	}

	void onContinuePressed()
	{
        hud.disableLvlComplete();
        if (hud.store != null && PreferenceManager.getSelectedLevelNumber() > 3)
        {
            hud.store.gameObject.SetActive(true);
        }
        hud.aim.SetActive(false);
		Constants.reset();
	}

	public void onMoveToNextMission()
	{
		// currentSpawnManager and currentStartPos must already be set by startMovement or by an
		// earlier move.
		currentSpawnManager.gameObject.SetActive(false);
		currentStartPos.gameObject.SetActive(false);

		Transform pos = levelStartingPositions[moveCounter];
		EnemySpawnManager manager = levelSpawnManagers[moveCounter];

		player.moveplayer(pos, manager);

        if (Constants.isMovingFromTrain)
        {
            // ShowStationTrain runs before incrementCounter, so it uses the index of the station
            // being entered.
            ShowStationTrain();
        }
		incrementCounter();

		currentSpawnManager = manager;
		currentStartPos = pos;

		player.controlScript.enabled = true;
	}

	public void onMoveToTrain()
	{
		int positionIndex = moveCounter-1;
		// C# % keeps the sign, so a counter of 0 gives -1 % n = -1, which is then mapped to 3. A
		// counter of 2 gives 1.
		positionIndex = positionIndex % levelTrainPoistionsPositions.Length;
		if (positionIndex < 0)
		{
			positionIndex = 3;
		}
		Transform pos = levelTrainPoistionsPositions[positionIndex];
		player.moveplayerToTrain(pos);
		player.controlScript.enabled = true;
	}


    void ShowStationTrain()
    {
        for (int i = 0; i < StationTrains.Length; i++)
        {
            StationTrains[i].SetActive(false);
        }
        StationTrains[moveCounter].SetActive(true);
    }
    public void HideStationTrain()
    {
        for (int i = 0; i < StationTrains.Length; i++)
        {
            StationTrains[i].SetActive(false);
        }
    }
}
