/*
 * Runs the in-game HUD as a flag-driven state machine: the one-time lesson, pause, death, scene
 * reload and a single revive. Each frame it polls _button flags on its UI objects and sets
 * IsPause, IsDead, IsLoading and so on. It then applies these flags in a fixed order: lesson,
 * dead, pause, loading, revive. Later blocks can therefore override screens that earlier ones set
 * in the same frame. Score grows by elapsed seconds while _player.StartGame is true, and the best
 * score is saved through PlayerPrefs.
 */
using UnityEngine;

public class _gameInterface : MonoBehaviour 
{
	public float TimeFOrPause, Score, MaxScore;
	public int IsLoadLevel, Money, NamOfSaveMe, IsLessonNam;
	public bool IsDead, IsPause, IsLoading, IsSaveMe, IsLesson;

	public GameObject Player, InterfaceButtons, PauseBottons, ResumePause, RestartPause, MenuPause;
	public GameObject DeadBottons, RestartDead, MenuDead, Loading, PauseBut, SceneNew, CreatePoint, NewPForCreate;
	public GameObject RecordTextDead, MoneyTextDead, RecordTextInter, MoneyTextInter, MaxScoreText, Lesson, ButtonLesson;
	public GameObject[] Scenes;

	void Start () 
	{
		// A missing key reads 0, so the lesson shows on the first run; the lesson block stores 1
		// so later runs skip it.
		IsLessonNam = PlayerPrefs.GetInt ("Lesson");
		if (IsLessonNam == 0) 
		{
			IsLesson = true;
		}

		Money = PlayerPrefs.GetInt ("Coints");
		MaxScore = PlayerPrefs.GetFloat ("Score");
		InterfaceButtons.SetActive (true);
		DeadBottons.SetActive (false);
		PauseBottons.SetActive (false);
		Loading.SetActive (false);
	}

	void Update () 
	{
		// The death countdown runs only while IsDead is true. When it reaches zero, the block
		// below freezes time and holds Health at 100 every frame, so a revive resumes with full
		// health.
		if (TimeFOrPause > 0 && IsDead == true) 
		{
			TimeFOrPause -= Time.deltaTime;
		}
		if (PauseBut.GetComponent<_button> ().IsClick == true) 
		{
			IsPause = true;
			PauseBut.GetComponent<_button> ().IsClick = false;
		}
		if (TimeFOrPause <= 0 && IsDead == true) 
		{
			Time.timeScale = 0;
			Player.GetComponent<_health> ().Health = 100;
		}
		if (Player.GetComponent<_player> ().StartGame == true) 
		{
			// Score counts scaled seconds, so it stops while timeScale is 0, during pause, lesson
			// or the frozen death screen.
			Score += Time.deltaTime;
		}
		// Mathf.Round shows, for example, 12.6 seconds as 13.
		RecordTextInter.GetComponent<TextMesh> ().text = string.Empty + Mathf.Round (Score);
		MoneyTextInter.GetComponent<TextMesh> ().text = string.Empty + Money;

		if (IsLesson == true) 
		{
			Lesson.SetActive (true);
			ButtonLesson.SetActive (true);
			InterfaceButtons.SetActive (false);
			Time.timeScale = 0;
			PlayerPrefs.SetInt ("Lesson", 1);
			if (ButtonLesson.GetComponent<_button>().IsClick == true) 
			{
				IsLesson = false;
				Time.timeScale = 1;
				Lesson.SetActive (false);
				ButtonLesson.SetActive (false);
				InterfaceButtons.SetActive (true);
				ButtonLesson.GetComponent<_button> ().IsClick = false;
			}
		} 

		if (IsDead == true) 
		{
			DeadBottons.SetActive (true);
			PauseBottons.SetActive (false);
			InterfaceButtons.SetActive (false);
			Loading.SetActive (false);
			RecordTextDead.GetComponent<TextMesh> ().text = string.Empty + Mathf.Round (Score);
			MoneyTextDead.GetComponent<TextMesh> ().text = string.Empty + Money;

			if (RestartDead.GetComponent<_button> ().IsClick == true) 
			{
				IsLoadLevel = 1;
				IsLoading = true;
				IsPause = false;
				IsDead = false;
			}

			if (MenuDead.GetComponent<_button> ().IsClick == true) 
			{
				IsLoadLevel = 0;
				IsLoading = true;
				IsPause = false;
				IsDead = false;
			}

			// MaxScore is only read at Start, so this compares against the old best and keeps
			// saving the rounded score every frame of the death screen.
			if (Score > MaxScore) 
			{
				PlayerPrefs.SetFloat ("Score", Mathf.Round(Score));
				MaxScoreText.SetActive (true);
			} 
			else 
			{
				MaxScoreText.SetActive (false);
			}
		}

		// This runs after the death block, so when IsDead and IsPause are both true the pause
		// screen replaces the death buttons.
		if (IsPause == true) 
		{
			Time.timeScale = 0;
			DeadBottons.SetActive (false);
			PauseBottons.SetActive (true);
			Loading.SetActive (false);
			InterfaceButtons.SetActive (false);
			if (ResumePause.GetComponent<_button> ().IsClick == true) 
			{
				Time.timeScale = 1;
				IsPause = false;
				InterfaceButtons.SetActive (true);
				PauseBottons.SetActive (false);
				ResumePause.GetComponent<_button> ().IsClick = false;

			}      
			if (RestartPause.GetComponent<_button> ().IsClick == true) 
			{
				IsLoadLevel = 1;
				IsLoading = true;
				IsPause = false;
				IsDead = false;
				RestartPause.GetComponent<_button> ().IsClick = false;
			}      
			if (MenuPause.GetComponent<_button> ().IsClick == true) 
			{
				IsLoadLevel = 0;
				IsLoading = true;
				IsPause = false;
				IsDead = false;
				MenuPause.GetComponent<_button> ().IsClick = false;
			}
		}

		if (IsLoading == true) 
		{
			DeadBottons.SetActive (false);
			PauseBottons.SetActive (false);
			InterfaceButtons.SetActive (false);
			Loading.SetActive (true);
			// IsLoadLevel is a build index: the menu buttons choose 0 and the restart buttons
			// choose 1.
			Application.LoadLevel(IsLoadLevel);
		}

		// NamOfSaveMe allows one revive per scene load; after it, further IsSaveMe requests are
		// ignored.
		if (IsSaveMe == true && NamOfSaveMe == 0) 
		{
			SceneNew.SetActive (true);
			// The fresh section is placed at the player. Every object tagged Scene is then
			// cleared, so play resumes on new ground, and CreatePoint moves to NewPForCreate so
			// spawning continues from there.
			SceneNew.transform.position = Player.transform.position;
			Time.timeScale = 1;
			DeadBottons.SetActive (false);
			PauseBottons.SetActive (false);
			Loading.SetActive (false);
			InterfaceButtons.SetActive (true);
			IsDead = false;
			Player.SetActive (true);
			// The player restarts idle with TimerRun 3 and Speed 6.
			Player.GetComponent<_player> ().StartGame = false;
			Player.GetComponent<_player> ().TimerRun = 3;
			Player.GetComponent<_player> ().Speed = 6;
			Player.GetComponent<_player> ().SaveMe = true;
			CreatePoint.transform.position = NewPForCreate.transform.position;
			Scenes = GameObject.FindGameObjectsWithTag ("Scene");
			for (int i = 0; i < Scenes.Length; i++) 
			{
				Destroy (Scenes [i].gameObject);
			}
			NamOfSaveMe += 1;
			IsSaveMe = false;
		}
	}
}
