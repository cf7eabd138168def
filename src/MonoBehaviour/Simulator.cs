/*
 * Runs one level of play. Awake resets the static counters other components share, decides from
 * GameManager.currentLevel whether this is a normal, boss or mini-boss level, and schedules enemy
 * spawning. Update drives a state machine through fades, play, level completion and return to the
 * menu. Ship reads the static state to gate its own updates and calls ShipDeath on its last life.
 * Completion depends on SUBMARINES_DEFEATED reaching SUBMARINES_LEVEL_LIMIT and the score reaching
 * desireScore.
 */
using UnityEngine;

[System.Serializable]
public class Simulator : MonoBehaviour {

/// <summary>
/// Static int fields with no initializer default to 0, so STATE_OPENING, SIDE_LEFT and WAY_0 are
/// all 0.
/// </summary>
public static  int STATE_OPENING;
public static  int STATE_PLAYING = 1;
public static  int STATE_LEVEL_COMPLETED = 2;
public static  int STATE_NEXT_LEVEL = 3;
public static  int STATE_BACK_TO_MENU = 4;
public static  int STATE_GAME_COMPLETED = 5;
public static  int STATE_PAUSED = 6;
public static  int STATE_BOSS_INFO = 7;
public static  int STATE_SAVE_PROGRESS = 8;
public static  int STATE_POST = 9;
public static  int STATE_RETRY = 10;
public static  int SCORE_SUBMARINE = 10;
public static  int SCORE_BOSS = 34;
/// <summary>
/// These values are single bits: 256 is 1 &lt;&lt; 8 and 512 is 1 &lt;&lt; 9.
/// </summary>
public static  int LAYER_SUBMARINE = 256;
public static  int LAYER_SHIP = 512;
public static  int SIDE_LEFT;
public static  int SIDE_RIGHT = 1;
public static  int WAY_0;
public static  int WAY_1 = 1;
public static  int WAY_2 = 2;
public static  int LEVELS_PER_ROUND = 50;
public static  int SUBMARINES_AT_ONCE_LIMIT = 4;
/// <summary>
/// These counters are static and shared across the scene; Awake resets them every time a level
/// loads.
/// </summary>
public static  int SUBMARINES_LEVEL_LIMIT;
public static  int SUBMARINES_ACTIVES;
public static  int SUBMARINES_GENERATED;
public static  int SUBMARINES_DEFEATED;
public static  int BOSS_DEFEATED;
public static  int SCORE_BONUS;
public static  bool IS_PERFECT;
public static bool SHIP_ALIVE;
public static int NUCLEAR_DESTROYED;
public static int COUNTER_EFFECTIVE;
/// <summary>
/// desireScore is set to the score at level start in Awake; CheckFinalLevel doubles it once for a
/// perfect level and ends the level when GameManager.currentScore equals it.
/// </summary>
public static int desireScore;
public static int state;

public GUITextureControl fade;
public GUITextControl loading;
public GUITextControl levelInfo;

public GameObject submarine_0;
public GameObject submarine_1;
public GameObject submarine_2;
public GameObject submarine_bonus;
public GameObject boss_1;
public GameObject boss_2;
public GameObject boss_3;
public GameObject boss_4;
public GameObject boss_5;
public GameObject boss_6;
public GameObject boss_7;
public GameObject boss_8;
public GameObject boss_9;
public GameObject boss_10;

[System.NonSerialized]
public int bossLevel;
public bool isBossLevel;
public int initialScoreThisLevel;
public int initialLifesThisLevel;
public int initialCountersThisLevel;
public int initialNuclearsThisLevel;
private float sideLeft;
private float sideRight;
private float way_0_Y;
private float way_1_Y;
private float way_2_Y;
private float rate;
private bool isMiniBossLevel;
private bool nextLevelRequest;
private bool scoreDuplication;
private bool requestFinishLevel;
private bool showedPerfect;
private bool playedLevelCompleted;
private bool allowCheckAchievement;

/// <summary>
/// GameManager, TextLibrary and WindowManager are initialized before anything else here reads
/// GameManager values. The life, score and ammunition totals are captured as level-start baselines.
/// </summary>
public void Awake() {
	GameManager.Initialize();
	TextLibrary.Initialize();
	WindowManager.Initialize();
	
	initialScoreThisLevel = GameManager.currentScore;
	initialLifesThisLevel = GameManager.currentLifes;
	initialCountersThisLevel = GameManager.currentCounters;
	initialNuclearsThisLevel = GameManager.currentNuclears;
	
	scoreDuplication = false;
	requestFinishLevel = false;
	showedPerfect = false;
	SHIP_ALIVE = true;
	playedLevelCompleted = false;
	SCORE_BONUS = 0;
	IS_PERFECT = true;
	// On a normal level the enemy count equals the level number, so level 7 spawns 7 enemies.
	SUBMARINES_LEVEL_LIMIT = GameManager.currentLevel;
	SUBMARINES_GENERATED = 0;
	SUBMARINES_ACTIVES = 0;
	SUBMARINES_DEFEATED = 0;
	// Every multiple of 5 is a boss level. Multiples of 25 that are not multiples of 50, such as
	// 25 and 75, are also mini-boss levels and get none of the big-boss setup.
	isBossLevel = (GameManager.currentLevel % 5 == 0);
	isMiniBossLevel = ((GameManager.currentLevel % 25 == 0) && !(GameManager.currentLevel % 50 == 0));
	// The argument is (level × 2) mod 100, so level 15 passes 30 and level 50 passes 0. A result
	// of 0 on a level above 1 is remapped to boss 10.
	bossLevel = (CustomTools.GetFirstDecimalDigit((GameManager.currentLevel*2) % (LEVELS_PER_ROUND * 2)));
	if(isBossLevel && !isMiniBossLevel) {
		if(bossLevel == 0 && GameManager.currentLevel >1) bossLevel = 10;
		// On a big-boss level the limit becomes level / 2 + 1, so level 10 allows 6; the boss
		// itself is counted among them.
		SUBMARINES_LEVEL_LIMIT = ((GameManager.currentLevel/2) + 1);
	}
	if(isBossLevel) {
		MusicManager.Play(0);
		state = STATE_OPENING;
	}
	else state = STATE_OPENING;
	
	float distColumnX = 10;
	float distTelX = 10;
	sideLeft = -distColumnX;
	sideRight = -sideLeft;
	
	way_0_Y = 2.14f;
	way_1_Y = 0.14f;
	way_2_Y = -1.8f;
	
	rate = 4;
	desireScore = GameManager.currentScore;
	fade.SetColorOn();
	
	// The boss is counted as active and generated before it appears 2 seconds later, so regular
	// spawns respect the shared limits.
	if(isBossLevel && !isMiniBossLevel) {
		SUBMARINES_ACTIVES ++;
		SUBMARINES_GENERATED ++;
		Invoke("GenerateBoss",2);
	}
		
	nextLevelRequest = false;
	loading.Initialize();
	loading.Invisible();
	levelInfo.Invisible();
	// The first spawn attempt comes after 1.5 seconds, then one every rate (4) seconds;
	// GenerateSubmarine stops adding enemies once its limits are reached.
	Invoke("GenerateSubmarine",1.5f);
	InvokeRepeating("GenerateSubmarine",rate,rate);
	
	// Achievement checks are scheduled only if the network is reachable at load; they then run
	// every 3 seconds after a 5-second delay.
	allowCheckAchievement = (Application.internetReachability != NetworkReachability.NotReachable);
	if(allowCheckAchievement) InvokeRepeating("CheckAchievement",5,3);
	
	NUCLEAR_DESTROYED = 0;
	COUNTER_EFFECTIVE = 0;
}

/// <summary>
/// Opening fades in and moves to playing, or to boss info on boss levels. This method only
/// continues the fade in boss info and never leaves that state.
/// </summary>
public void Update() {
	
	if(state == STATE_OPENING) {
		if(!isBossLevel) {
			if(!fade.IsFadeOffCompleted()) fade.FadeOff();
			else {
				state = STATE_PLAYING;
				fade.gameObject.active = false;
			}
		} else {
			if(!fade.IsFadeOffCompleted()) fade.FadeOff();
			else {
				state = STATE_BOSS_INFO;
				fade.gameObject.active = false;
			}
		}
	} else if(state == STATE_BOSS_INFO) {
		if(!fade.IsFadeOffCompleted()) fade.FadeOff();
	} else if(state == STATE_PLAYING) {
		CheckFinalLevel();
	}
	
	if(state == STATE_NEXT_LEVEL) {
		GraphicsInterface.showPerfect = false;
		fade.gameObject.active = true;
		fade.FadeOn();
		// nextLevelRequest ensures NextLevel is scheduled once even though the fade-complete
		// condition stays true on later frames. The level label shows the upcoming level number.
		if(fade.IsFadeOnCompleted() && !nextLevelRequest) {
			Invoke("NextLevel",1);
			nextLevelRequest = true;
			loading.Visible();
			levelInfo.SetText(TextLibrary.GetString(TextLibrary.TEXT_LEVEL)+" "+(GameManager.currentLevel+1));
			levelInfo.Visible();
		}
	} else if(state == STATE_BACK_TO_MENU) {
		fade.FadeOn();
		if(fade.IsFadeOnCompleted()) GameManager.BackToMenu();
	}
}

/// <summary>
/// A spawn happens only while fewer than 4 enemies are active and the level quota is not yet met.
/// Random.Range(0,4) on ints yields 0–3. A roll of 3 is rerolled to 0 or 1 eight times in ten, so
/// the bonus enemy has a 1/4 × 2/10 = 5% chance. Mini-boss levels always pick case 4, the boss_5
/// prefab.
/// </summary>
public void GenerateSubmarine() {
	if(SUBMARINES_ACTIVES < SUBMARINES_AT_ONCE_LIMIT && SUBMARINES_GENERATED < SUBMARINES_LEVEL_LIMIT) {
			GameObject submarineObject = null;
			int nextSubmarine = Random.Range(0,4);
			if(isMiniBossLevel) nextSubmarine = 4;
			if(nextSubmarine == 3 && Random.Range(0,10) < 8) {
				nextSubmarine = Random.Range(0,2);
			}
			switch (nextSubmarine) {
				case 0:
					SUBMARINES_ACTIVES ++;
					SUBMARINES_GENERATED ++;
					submarineObject = Instantiate(submarine_0,new Vector3(GetSubmarineX(submarine_0),GetSubmarineY(),0),Quaternion.identity) as GameObject;
					break;
				case 1:
					SUBMARINES_ACTIVES ++;
					SUBMARINES_GENERATED ++;
					submarineObject = Instantiate(submarine_1,new Vector3(GetSubmarineX(submarine_1),GetSubmarineY(),0),Quaternion.identity) as GameObject;
					break;
				case 2:
					SUBMARINES_ACTIVES ++;
					SUBMARINES_GENERATED ++;
					submarineObject = Instantiate(submarine_2,new Vector3(GetSubmarineX(submarine_2),GetSubmarineY(),0),Quaternion.identity) as GameObject;
					break;
				case 3:
					SUBMARINES_ACTIVES ++;
					SUBMARINES_GENERATED ++;
					submarineObject = Instantiate(submarine_bonus,new Vector3(GetSubmarineX(submarine_bonus),GetSubmarineY(),0),Quaternion.identity) as GameObject;
					break;
				case 4:
					SUBMARINES_ACTIVES ++;
					SUBMARINES_GENERATED ++;
					submarineObject = Instantiate(boss_5,new Vector3(GetSubmarineX(boss_5),GetSubmarineY(),0),Quaternion.identity) as GameObject;
					break;
			}
			// Every spawned enemy is turned 180° about Y.
			submarineObject.transform.Rotate(0,180,0);
	}
}

/// <summary>
/// bossLevel values outside 1–10 match no case, leaving bossObject null before the rotation. Bosses
/// always start at way_2_Y, the lowest lane height.
/// </summary>
public void GenerateBoss() {
	GameObject bossObject = null;
	switch (bossLevel) {
		case 1:
			bossObject = Instantiate(boss_1,new Vector3(GetSubmarineX(boss_1),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 2:
			bossObject = Instantiate(boss_2,new Vector3(GetSubmarineX(boss_2),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 3:
			bossObject = Instantiate(boss_3,new Vector3(GetSubmarineX(boss_3),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 4:
			bossObject = Instantiate(boss_4,new Vector3(GetSubmarineX(boss_4),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 5:
			bossObject = Instantiate(boss_5,new Vector3(GetSubmarineX(boss_5),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 6:
			bossObject = Instantiate(boss_6,new Vector3(GetSubmarineX(boss_6),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 7:
			bossObject = Instantiate(boss_7,new Vector3(GetSubmarineX(boss_7),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 8:
			bossObject = Instantiate(boss_8,new Vector3(GetSubmarineX(boss_8),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 9:
			bossObject = Instantiate(boss_9,new Vector3(GetSubmarineX(boss_9),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
		case 10:
			bossObject = Instantiate(boss_10,new Vector3(GetSubmarineX(boss_10),way_2_Y,0),Quaternion.identity) as GameObject;
			break;
	}
	bossObject.transform.Rotate(0,180,0);			
}

public float GetSubmarineX(GameObject objectRef) {
	int nextSide = Random.Range(SIDE_LEFT,SIDE_RIGHT+1);
	// The prefab's renderer width is truncated to an int, so a 3.7-wide prefab gives 3. The enemy
	// then starts just past the edge at -13 or 13, fully off-screen.
	int distance = (int) (objectRef.renderer.bounds.max.x - objectRef.renderer.bounds.min.x);
		return nextSide == SIDE_LEFT ? sideLeft-distance : sideRight+distance;
}

public float GetSubmarineY() {
	// Integer Random.Range excludes its maximum. Big-boss levels pick lane 0 or 1, so regular
	// enemies stay above the boss's y; other levels pick 0–2. The bands are 2.14 to 0.14, 0.14 to
	// -1.8, and -1.8 to 0.2.
	int nextWay = isBossLevel && !isMiniBossLevel ? Random.Range(WAY_0,WAY_2) : Random.Range(WAY_0,WAY_1+2);
	switch (nextWay) {
		case 0 :
			return Random.Range(way_0_Y,way_1_Y);
		case 1 :
			return Random.Range(way_1_Y,way_2_Y);
		case 2 :
			return Random.Range(way_2_Y,way_2_Y+2);
		default :
			return Random.Range(way_2_Y,way_2_Y+2);
	}
}

/// <summary>
/// Boss levels end through this path, switching to the save-progress state after 2 seconds. Normal
/// levels use RequestFinishLevel, which moves to next-level after 4 seconds.
/// </summary>
public void RequestSaveProgress() {
	requestFinishLevel = true;
	Invoke("SaveProgress",2);
}

public void RequestFinishLevel() {
	requestFinishLevel = true;
	Invoke("FinishLevel",4);
}

public void FinishLevel() {
	GraphicsInterface.showPerfect = false;
	requestFinishLevel = true;
	state = STATE_NEXT_LEVEL;
}

public void SaveProgress() {
	GraphicsInterface.showPerfect = false;
	state = STATE_SAVE_PROGRESS;
}

/// <summary>
/// This runs only from Update while playing. It starts once every enemy of the level, boss
/// included, has been defeated.
/// </summary>
public void CheckFinalLevel() {
	if(SUBMARINES_LEVEL_LIMIT == SUBMARINES_DEFEATED) {
		if(state == STATE_PLAYING && !showedPerfect) {
			GraphicsInterface.showPerfect = IS_PERFECT;
			showedPerfect = true;
		}
		// The doubling is guarded so it happens once; for example, a level that started at 500
		// must then reach 1000.
		if(IS_PERFECT && !scoreDuplication) {
			scoreDuplication = true;
			desireScore *= 2;
		}
		if(desireScore == GameManager.currentScore) {
			// The high-score submission and completion music fire once per level load. On boss
			// levels the requestFinishLevel guard also keeps save progress from being scheduled
			// again.
			if(!playedLevelCompleted) {
				OpenFeintController.SubmitHighScore(GameManager.currentScore,""+GameManager.currentScore);
				MusicManager.PlayOnce(SoundsLibrary.LEVEL_COMPLETED);
				playedLevelCompleted = true;
			}
			if(!isBossLevel) RequestFinishLevel();
			else if(!requestFinishLevel) RequestSaveProgress();
		}
	}
}

/// <summary>
/// After 4 seconds the state becomes post if the score beats GameManager.rankedScore, otherwise
/// retry; the game-over overlay is hidden at that point.
/// </summary>
public void ShipDeath() {
	SHIP_ALIVE = false;
	GraphicsInterface.showGameOver = true;
	if(GameManager.currentScore > GameManager.rankedScore) Invoke("Post",4);
	else Invoke("Retry",4);
}

public void Post() {
	GraphicsInterface.showGameOver = false;
	state = STATE_POST;
}

public void Retry() {
	GraphicsInterface.showGameOver = false;
	state = STATE_RETRY;
}

public void NextLevel() {
	
	
	GameManager.NextLevel();
}

/// <summary>
/// Each call unlocks at most one achievement because of the else-if chains. It records the unlock
/// both in PlayerPrefs as 1 and in the static Achievement flag so it is not repeated.
/// </summary>
public void CheckAchievement() {
	bool doingNewAchievement = false;
	if(state == STATE_NEXT_LEVEL) {
		// Rank achievements are checked during the next-level transition, when currentLevel is
		// still the level just cleared.
		if(!Achievement.UNL_LIEUTENANT && GameManager.currentLevel == 50) {
			OpenFeintController.UnlockAchievement(Achievement.ID_LIEUTENANT);
			PlayerPrefs.SetInt("UNL_LIEUTENANT",1);
			doingNewAchievement = true;
			Achievement.UNL_LIEUTENANT = true;
		} else if(!Achievement.UNL_COMMANDER && GameManager.currentLevel == 100) {
			OpenFeintController.UnlockAchievement(Achievement.ID_COMMANDER);
			PlayerPrefs.SetInt("UNL_COMMANDER",1);
			doingNewAchievement = true;
			Achievement.UNL_COMMANDER = true;
		} else if(!Achievement.UNL_CAPTAIN && GameManager.currentLevel == 150) {
			OpenFeintController.UnlockAchievement(Achievement.ID_CAPTAIN);
			PlayerPrefs.SetInt("UNL_CAPTAIN",1);
			doingNewAchievement = true;
			Achievement.UNL_CAPTAIN = true;
		} else if(!Achievement.UNL_V_ALMIRANT && GameManager.currentLevel == 200) {
			OpenFeintController.UnlockAchievement(Achievement.ID_V_ALMIRANT);
			PlayerPrefs.SetInt("UNL_V_ALMIRANT",1);
			doingNewAchievement = true;
			Achievement.UNL_V_ALMIRANT = true;
		} else if(!Achievement.UNL_ALMIRANT && GameManager.currentLevel == 250) {
			OpenFeintController.UnlockAchievement(Achievement.ID_ALMIRANT);
			PlayerPrefs.SetInt("UNL_ALMIRANT",1);
			doingNewAchievement = true;
			Achievement.UNL_ALMIRANT = true;
		}
	} else if(state == STATE_PLAYING && !Config.LITE_VERSION) {
		// The lives baseline comes from Awake, so this needs a net gain of at least 2 lives within
		// the current level.
		if(!Achievement.UNL_GLORIOUS && (GameManager.currentLifes-initialLifesThisLevel) >=2) {
			OpenFeintController.UnlockAchievement(Achievement.ID_GLORIOUS);
			PlayerPrefs.SetInt("UNL_GLORIOUS",1);
			doingNewAchievement = true;
			Achievement.UNL_GLORIOUS = true;
		} else if(!Achievement.UNL_MR_ACCURACY_1 && SCORE_BONUS >= 10) {
			OpenFeintController.UnlockAchievement(Achievement.ID_MR_ACCURACY_1);
			PlayerPrefs.SetInt("UNL_MR_ACCURACY_1",1);
			doingNewAchievement = true;
			Achievement.UNL_MR_ACCURACY_1 = true;
		} else if(!Achievement.UNL_MR_ACCURACY_2 && SCORE_BONUS >= 20) {
			OpenFeintController.UnlockAchievement(Achievement.ID_MR_ACCURACY_2);
			PlayerPrefs.SetInt("UNL_MR_ACCURACY_2",1);
			doingNewAchievement = true;
			Achievement.UNL_MR_ACCURACY_2 = true;
		} else if(!Achievement.UNL_SHIELD && NUCLEAR_DESTROYED >= 3) {
			OpenFeintController.UnlockAchievement(Achievement.ID_SHIELD);
			PlayerPrefs.SetInt("UNL_SHIELD",1);
			doingNewAchievement = true;
			Achievement.UNL_SHIELD = true;
		} else if(!Achievement.UNL_COUNTER && COUNTER_EFFECTIVE >= 10) {
			OpenFeintController.UnlockAchievement(Achievement.ID_COUNTER);
			PlayerPrefs.SetInt("UNL_COUNTER",1);
			doingNewAchievement = true;
			Achievement.UNL_COUNTER = true;
		}
	}
	if(doingNewAchievement) EffectManager.PlaySound(SoundsLibrary.ACHIEVEMENT);
}
}
