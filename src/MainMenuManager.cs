/*
 * Runs the main menu scene: a splash that parts after a delay, slide transitions between the main,
 * game-type and online panels, a tutorial pager, a mute toggle, a Facebook login check, an Android
 * share sheet and loading the game scene. Button objects call its public methods on click, and
 * most of those play a click sound and then either toggle a panel or set a slide flag. Update
 * reads the flags each frame and starts the matching slide coroutine, which disables the panel
 * buttons' colliders while it runs. The chosen mode reaches the next scene through
 * ChooseGameType.Level before scene index 1 loads.
 */
using Facebook.Unity;
using UnityEngine;
using System.Collections;

public class MainMenuManager : MonoBehaviour
{
	public GameObject SplashScreen;
	public GameObject MenuGO;
	public GameObject TutorialGO;
	public GameObject AudioGO;
	public GameObject LoginScreen;
	public GameObject AboutScreen;
	public GameObject InfoLoginScreen;
	public GameObject FBBTNMainMenu;
	public GameObject NoInternetWindow;
	public GameObject BackMusicGO;

	public GameObject GameTypeGO;
	public GameObject NewGameBTNGO;
	public GameObject BackBTNGO;
	public GameObject OnlineBackBTNGO;
	public GameObject OnlineGameTypeMenuGO;
	public GameObject OnlineGameTypeGO;

	public GameObject[] TutorialScreens;

	private AudioSource audioSrc;

	public float ShowCounter;
	public float HideSplashAfter;
	public float ShowSlideMenuAfter;

	/// <summary>
	/// Current tutorial page, kept between 1 and 7 by NEXTBTNClicked and BACKBTNClicked; it indexes
	/// TutorialScreens directly.
	/// </summary>
	private int TutorialNumber = 1;
	public float SlidingSpeed = 0.8f;
	/// <summary>
	/// X position that panels slide toward when pushed off screen; panels slide in toward x = 9,
	/// and EscapeBTNClicked treats GameTypeGO at x &lt; 15 as shown.
	/// </summary>
	private float PlaceOut = 20f;

	private bool DoorOpenOne = false;

	/// <summary>
	/// Transition flags: while one is true, Update starts its slide coroutine every frame, and a
	/// coroutine clears it about 2.5 seconds later.
	/// </summary>
	private bool SlideInOnce = false;
	private bool SlideOutOnce = false;
	private bool SlideOutOnce2 = false;
	private bool OnlineslideOutOnce = false;

	private float DoorOpenFXVoluem = 0.25f;
	public AudioClip BtnClickedFX;
	public AudioClip DoorOpenFX;




	private AsyncOperation async;

	/// ONLINE//////////
	public NetworkManager networkmanager;
	/// <summary>
	/// Set while a share runs, so repeated taps on the share button do not start a second share
	/// coroutine.
	/// </summary>
	private bool isProcessing = false;
	/// <summary>
	/// subject and body become the share intent's subject and text extras.
	/// </summary>
	private string subject = "https://play.google.com/store/apps/details?id=com.example.boardgame&hl=en";
	private string body = "https://play.google.com/store/apps/details?id=com.example.boardgame&hl=en";
	public string mensaje2;

	void Awake ()
	{

		networkmanager = new NetworkManager();


		// Keeps the device screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		// The music object is found by name, so a scene without an active object called
		// AudioListenerGo fails on the next lines.
		BackMusicGO = GameObject.Find ("AudioListenerGo");
		audioSrc = GetComponent<AudioSource> ();
		BackMusicGO.GetComponent<AudioSource> ().enabled = true;

		// AudioListener.pause is a global setting that outlasts scene loads, so the icon alpha is
		// set from its current value: full for sound on, 0.6 for muted, matching AudioBTNClicked.
		if (AudioListener.pause == false) {
			AudioGO.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		}
		if (AudioListener.pause == true) {
			AudioGO.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.6f);
	
		}
		
		
		
		
	}
	public void JoinGameBTN()
	
	{
		audioSrc.PlayOneShot (BtnClickedFX);

		
		networkmanager.JoinGame ();
	}
	public void LocalBTN()
	{
		audioSrc.PlayOneShot (BtnClickedFX);

		// RefreshingHostList returns an enumerator, so it only runs because it is started here as
		// a coroutine on this component.
		StartCoroutine (networkmanager.RefreshingHostList ());
		OnlineGameTypeGO.SetActive (true);
	}
	public void OnlineBTN()
	{
	}
	public void OnlineXBTN()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		
		OnlineGameTypeGO.SetActive (false);

	}

	public void CreateGameBTN()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
			}



	void Start()
	{
		// The login screen and the menu login button appear only when the Facebook SDK reports no
		// logged-in user; Update hides the menu button later once a login completes.
		if (FB.IsLoggedIn == false) {
			LoginScreen.SetActive (true);
			FBBTNMainMenu.SetActive (true);
		} else {

			FBBTNMainMenu.SetActive (false);
			LoginScreen.SetActive (false);
		}
	}

	private void EscapeBTNClicked ()
	{
		// Checks run from the topmost overlay down, so one Escape press closes one layer only; x <
		// 15 means the game-type panel has slid in toward x = 9 (its out position is 20). With
		// nothing open, the app quits.
		if (TutorialGO.activeSelf) {TutorialGO.SetActive (false);	} 
		else if (AboutScreen.activeSelf) {AboutScreen.SetActive (false);} 
		else if (GameTypeGO.transform.position.x < 15f) {GameTypeBackBTN ();} 
		else if (LoginScreen.activeSelf) {LoginScreen.SetActive (false);} 
		else {Application.Quit();}
	}

	void Update ()
	{

		if (Input.GetKeyDown (KeyCode.Escape))
		{
            EscapeBTNClicked();
		}

		// Counts seconds since the scene started, on top of any value set in the Inspector.
		ShowCounter += 1f * Time.deltaTime;

		// DoorOpenOne makes the door sound play once, on the first frame past 1.3 seconds.
		if (ShowCounter > 1.3f && DoorOpenOne == false) {
			audioSrc.PlayOneShot (DoorOpenFX, DoorOpenFXVoluem);
			DoorOpenOne = true;
		}


		// Called every frame once HideSplashAfter has passed, so the splash halves keep easing
		// apart for the rest of the scene.
		if (ShowCounter > HideSplashAfter) {
			SplashScreenFadeOut ();
		}

		

		if (FB.IsLoggedIn == true) {
			FBBTNMainMenu.SetActive (false);
		}

		// A new coroutine starts on each frame a flag stays true; each one moves its panel one
		// Lerp step at once and one more after 0.5 s, so the visible motion is the sum of many
		// overlapping coroutines, and the first to finish clears the flag after 2.5 s.
		if (SlideInOnce == true) {
			StartCoroutine (SlideMenuIN ());
		}

		if (SlideOutOnce == true) {
			StartCoroutine (SlideMenuOUT ());
		}
		if (SlideOutOnce2 == true) {
			StartCoroutine (SlideMenuOUT2 ());
		}

		if (OnlineslideOutOnce == true) {
			StartCoroutine (OnlineSlideOut());
		}




	}

	private void SplashScreenFadeOut ()
	{
		// Each frame moves the two splash children a fraction 0.5 × deltaTime of their remaining
		// distance toward x = -80 and x = 80; at 60 fps that is about 0.83% per frame, so they
		// ease out rather than arriving at a fixed time.
		SplashScreen.transform.GetChild (0).transform.position = Vector3.Lerp (SplashScreen.transform.GetChild (0).transform.position, new Vector3 (-80f, SplashScreen.transform.GetChild (0).transform.position.y, SplashScreen.transform.GetChild (0).transform.position.z), 0.5f * Time.deltaTime);
		SplashScreen.transform.GetChild (1).transform.position = Vector3.Lerp (SplashScreen.transform.GetChild (1).transform.position, new Vector3 (80f, SplashScreen.transform.GetChild (1).transform.position.y, SplashScreen.transform.GetChild (1).transform.position.z), 0.5f * Time.deltaTime);
		// Disabling the collider stops clicks on the splash once it starts parting.
		SplashScreen.GetComponent<BoxCollider2D> ().enabled = false;
		BackMusicGO.GetComponent<AudioSource> ().enabled = true;


	}

	private IEnumerator SlideMenuIN ()
	{
		// Disabling these three colliders blocks their clicks while panels move; they come back
		// 2.5 s after this coroutine starts.
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
			
		// Step order: the outgoing panel moves toward PlaceOut first, then after 0.5 s the
		// incoming one moves toward x = 9; here the game-type panel leaves and MenuGO returns.
		Vector3 MenuSlidePosVector2 = new Vector3 (PlaceOut, GameTypeGO.transform.position.y, GameTypeGO.transform.position.z);
		GameTypeGO.transform.position = Vector3.Lerp (GameTypeGO.transform.position, MenuSlidePosVector2, SlidingSpeed * Time.deltaTime);

		yield return new WaitForSeconds(0.5f);

		Vector3 MenuSlidePosVector = new Vector3 (9f, MenuGO.transform.position.y, MenuGO.transform.position.z);
		MenuGO.transform.position = Vector3.Lerp (MenuGO.transform.position, MenuSlidePosVector, SlidingSpeed * Time.deltaTime);
		


		yield return new WaitForSeconds(2f);
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		SlideInOnce = false;
	}

	private IEnumerator SlideMenuOUT ()
	{
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;

		// Mirror of SlideMenuIN: MenuGO leaves and the game-type panel comes in.
		Vector3 MenuSlidePosVector = new Vector3 (PlaceOut, MenuGO.transform.position.y, MenuGO.transform.position.z);
		MenuGO.transform.position = Vector3.Lerp (MenuGO.transform.position, MenuSlidePosVector, SlidingSpeed * Time.deltaTime);
		

		yield return new WaitForSeconds(0.5f);

		Vector3 MenuSlidePosVector2 = new Vector3 (9f, GameTypeGO.transform.position.y, GameTypeGO.transform.position.z);
		GameTypeGO.transform.position = Vector3.Lerp (GameTypeGO.transform.position, MenuSlidePosVector2, SlidingSpeed * Time.deltaTime);
	

		yield return new WaitForSeconds (2f);
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		SlideOutOnce = false;
	}

	private IEnumerator SlideMenuOUT2 ()
	{
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		
		// The game-type panel leaves and the online game-type menu comes in.
		Vector3 MenuSlidePosVector = new Vector3 (PlaceOut, GameTypeGO.transform.position.y, GameTypeGO.transform.position.z);
		GameTypeGO.transform.position = Vector3.Lerp (GameTypeGO.transform.position, MenuSlidePosVector, SlidingSpeed * Time.deltaTime);



		yield return new WaitForSeconds(0.5f);
		
		Vector3 MenuSlidePosVector2 = new Vector3 (9f, OnlineGameTypeMenuGO.transform.position.y, OnlineGameTypeMenuGO.transform.position.z);
		OnlineGameTypeMenuGO.transform.position = Vector3.Lerp (OnlineGameTypeMenuGO.transform.position, MenuSlidePosVector2, SlidingSpeed * Time.deltaTime);


		yield return new WaitForSeconds (2f);
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		SlideOutOnce2 = false;
	}

	private IEnumerator OnlineSlideOut ()
	{
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = false;
		
		// The online game-type menu leaves and the game-type panel comes back.
		Vector3 MenuSlidePosVector = new Vector3 (PlaceOut, OnlineGameTypeMenuGO.transform.position.y, OnlineGameTypeMenuGO.transform.position.z);
		OnlineGameTypeMenuGO.transform.position = Vector3.Lerp (OnlineGameTypeMenuGO.transform.position, MenuSlidePosVector, SlidingSpeed * Time.deltaTime);
		
		
		
		yield return new WaitForSeconds(0.5f);
		
		Vector3 MenuSlidePosVector2 = new Vector3 (9f, GameTypeGO.transform.position.y, GameTypeGO.transform.position.z);
		GameTypeGO.transform.position = Vector3.Lerp (GameTypeGO.transform.position, MenuSlidePosVector2, SlidingSpeed * Time.deltaTime);
		
		
		yield return new WaitForSeconds (2f);
		NewGameBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		BackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		OnlineBackBTNGO.GetComponent<BoxCollider2D> ().enabled = true;
		OnlineslideOutOnce = false;
	}

	
	
	
	
	
	public void NewGameBTNClicked ()
	
	{

		

		// Ignored while the reverse transition runs; GameTypeBackBTN has the mirror check, so
		// these two buttons never set both flags at once.
		if (SlideInOnce == false) {
			audioSrc.PlayOneShot (BtnClickedFX);
			SlideOutOnce = true;
		
			}
	}

	public void GameTypeBackBTN()
	
	{
		if (SlideOutOnce == false) {
			audioSrc.PlayOneShot (BtnClickedFX);
			SlideInOnce = true;}


	}
	public void OnlineBackBTN()
	
		{
		// Repeat taps while this transition runs do nothing, not even the click sound.
		if (OnlineslideOutOnce == false) {
			audioSrc.PlayOneShot (BtnClickedFX);
			OnlineslideOutOnce = true;}


	}

	public void TowPlayerBTN()
	{
		// Proceeds only while SlideOutOnce2 is false; this button and OnePhoneBTN pick Level 0,
		// OnePlayerBTN picks 1.
		if (SlideOutOnce2 == false) {
			audioSrc.PlayOneShot (BtnClickedFX);
			// ChooseGameType.Level is static and is set before the load, so the game scene can
			// read the chosen mode.
			ChooseGameType.Level = 0;
			StartCoroutine (LoadScene ());	
		}

	}
	public void OnePlayerBTN()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		ChooseGameType.Level = 1;
		StartCoroutine (LoadScene ());

	}

	private IEnumerator LoadScene ()

	{
		
		// Loads build index 1 asynchronously; with allowSceneActivation true the new scene
		// activates as soon as loading completes and replaces this one.
		async = Application.LoadLevelAsync (1);
		
		async.allowSceneActivation = true;
		yield return async;
	}

	
	public void HowToPlayBTNClicked ()
	
	{	audioSrc.PlayOneShot (BtnClickedFX);

	
		TutorialGO.SetActive (true);}

	public void AboutBTNClicked ()
	
	{	audioSrc.PlayOneShot (BtnClickedFX);
		AboutScreen.SetActive (true);}

	public void AboutXBTNClicked ()
	
	{	audioSrc.PlayOneShot (BtnClickedFX);
		AboutScreen.SetActive (false);}

	public void InviteFriendsBTNClicked ()
	
	{	audioSrc.PlayOneShot (BtnClickedFX);

		// Inviting is left to the FBHolder component, which must sit on this same GameObject.
		GetComponent<FBHolder> ().inviteFreinds ();}

	public void ShareBTNClicked ()
	{audioSrc.PlayOneShot (BtnClickedFX);
		if (isProcessing == false) {
						StartCoroutine (ShareScreenshot ());
				}

	}
	/// <summary>
	/// Builds an Android ACTION_SEND intent with plain-text subject and text extras, wraps it in a
	/// chooser titled Share Via, and starts it from Unity's current activity through Android Java
	/// interop, so it needs an Android player. The one-frame wait lets the tap's frame finish
	/// first, and isProcessing stays true until the chooser is started.
	/// </summary>
	public IEnumerator ShareScreenshot ()
	{
		isProcessing = true;
		yield return new WaitForEndOfFrame ();
		
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");

		
		intentObject.Call<AndroidJavaObject> ("setAction", intentClass.GetStatic<string> ("ACTION_SEND"));
		
		intentObject.Call<AndroidJavaObject> ("setType", "text/plain");
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");
		
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject> ("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
		isProcessing = false;
	}
	
	
	public void AudioBTNClicked ()
	
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		// Flips the global AudioListener.pause, which silences every AudioSource in the app, and
		// dims the icon to 0.6 alpha while muted.
		if (AudioListener.pause == false) {
			AudioListener.pause = true;
			AudioGO.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 0.6f);
			
		}
		else if (AudioListener.pause == true) {
			AudioListener.pause = false;
			AudioGO.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);
		}

	}

	
	
	
	//FORTUTORIAL SCREEN \\


	public void NEXTBTNClicked ()
	{		audioSrc.PlayOneShot (BtnClickedFX);

		// NEXT stops at 7 because it increments only from 6 or below, and BACK stops at 1, so
		// TutorialSlider always receives a page it handles.
		if (TutorialNumber <= 6) {
			TutorialNumber = TutorialNumber + 1;
		}

		TutorialSlider ();
	}

	public void BACKBTNClicked ()
	{		audioSrc.PlayOneShot (BtnClickedFX);

		if (TutorialNumber >= 2) {
			TutorialNumber = TutorialNumber - 1;
		}
		
		TutorialSlider ();
		
	}

	private void SliderForLoop (int SlideNo2Show)
	{
		// Starts at index 1, so TutorialScreens[0] is never shown or hidden here. Page n activates
		// element n and deactivates the rest: with an array of length 8, page 3 shows element 3
		// and hides 1, 2, 4, 5, 6 and 7, while a shorter array leaves the higher pages with
		// nothing shown.
		for (int i=1; i<TutorialScreens.Length; i++) {

			
			if (i == SlideNo2Show) {
				TutorialScreens [i].SetActive (true);
			} else {

				TutorialScreens [i].SetActive (false);
			}
			
			
			
		}

	}
	
	private void TutorialSlider ()
	
	{
		
		// Each case passes its own number through, so any value outside 1 to 7 changes nothing.
		switch (TutorialNumber) {
		case 1:
			
			SliderForLoop (1);
			break;
			
		case 2:
			
			SliderForLoop (2);
			break;
			
		case 3:
			
			SliderForLoop (3);
			break;
			
		case 4:
			
			SliderForLoop (4);
			break;
			
		case 5:
			
			SliderForLoop (5);
			break;
			
		case 6:
			
			SliderForLoop (6);
			break;
			
		case 7:
			
			SliderForLoop (7);
			break;

			
		}
		
		
		
		
	}
	









	public void ContinueBTNClicked ()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		InfoLoginScreen.SetActive (false);

	}



	public void CloseBTNClicked ()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		// Resets the counter and the slide shown, so the tutorial opens again on slide 1.
		TutorialNumber = 1;
		TutorialSlider ();
		TutorialGO.SetActive (false);

	}

	public void SkipBTNClicked ()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		LoginScreen.SetActive (false);

	}
	public void FBLoginClicked ()
	{
		audioSrc.PlayOneShot (BtnClickedFX);

		StartCoroutine (LoggendWithInternet ());

	}

	private IEnumerator LoggendWithInternet ()
	{
		// A plain request to a fixed web address serves as the connectivity check: any error shows
		// NoInternetWindow, and success hands over to FBHolder's login on this GameObject.
		WWW www = new WWW ("http://google.com");
		yield return www;
		if (www.error != null) {

			// Internet Error

			NoInternetWindow.SetActive (true);
		} else {

			GetComponent<FBHolder> ().FBLoginBTNClicked ();		



		}
	}

	public void SplashScreenClicked ()
	{		audioSrc.PlayOneShot (BtnClickedFX);

		// Deactivating the splash hides it at once, while Update's fade keeps moving its hidden
		// children.
		SplashScreen.SetActive (false);
	}

	public void ErrorBackBTNClicked ()
	{		audioSrc.PlayOneShot (BtnClickedFX);

		NoInternetWindow.SetActive (false);
	}





	/// <summary>
	/// Same result as TowPlayerBTN without its flag check: Level 0, then scene 1 loads.
	/// </summary>
	public void OnePhoneBTN()
	{
		audioSrc.PlayOneShot (BtnClickedFX);
		ChooseGameType.Level = 0;
		StartCoroutine (LoadScene ());
	}
	
}
