/*
 * Builds a scene's objects for Engine.BuildScene, which Host.Start sets to call Build. Make
 * creates each object at an x position under an optional parent, Hidden also deactivates it, and
 * Button adds the BoxCollider2D that clicks need and a MainMenuBTNS. The main menu hangs its
 * screens and buttons on MainMenuManager and FBHolder fields, and the game scene wires its scripts
 * the same way. Objects are only built here; the engine wakes the active ones after Build returns.
 */
using UnityEngine;

/// <summary>
/// Builds the game's two scenes as the scene files would: the main menu (build index 0) and the
/// game (build index 1), with the objects, components and Inspector values that the scripts use.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index 0 builds the main menu; any other index builds the game scene.
	/// </summary>
	public static void Build(int index)
	{
		if (index == 0) {
			MainMenu();
		} else {
			Game();
		}
	}

	static void MainMenu()
	{
		Make("AudioListenerGo", 0, null).AddComponent<AudioSource>().enabled = false;
		GameObject main = Make("MainShowManager", 0, null);
		main.AddComponent<AudioSource>();
		// The menu and Facebook scripts share this object with its enabled audio source.
		MainMenuManager menu = main.AddComponent<MainMenuManager>();
		FBHolder fb = main.AddComponent<FBHolder>();
		menu.HideSplashAfter = 2.5f;
		menu.ShowSlideMenuAfter = 3f;
		menu.BtnClickedFX = new AudioClip("BtnClickedFX");
		menu.DoorOpenFX = new AudioClip("DoorOpenFX");

		menu.SplashScreen = Button("Splash", null);
		// The splash halves sit at x -5 and 5, and Host prints any change of x as the object's at
		// line.
		Make("SplashLeft", -5f, menu.SplashScreen);
		Make("SplashRight", 5f, menu.SplashScreen);

		// The menu screens start at x 9 and 20 rather than 0, so their movement shows in Host's at
		// lines.
		menu.MenuGO = Make("MenuGO", 9f, null);
		menu.NewGameBTNGO = Button("NewGameBTN", menu.MenuGO);
		Button("HowToPlayBTN", menu.MenuGO);
		Button("AboutBTN", menu.MenuGO);
		Button("InviteFriends", menu.MenuGO);
		Button("ShareBTN", menu.MenuGO);
		menu.AudioGO = Button("AudioBTN", menu.MenuGO);
		menu.AudioGO.AddComponent<SpriteRenderer>();
		menu.FBBTNMainMenu = Button("MainMenuFBLoginBTN", menu.MenuGO);
		// Built as a button and then hidden, it can take no click until a script shows it.
		menu.FBBTNMainMenu.SetActive(false);

		menu.GameTypeGO = Make("GameTypeGO", 20f, null);
		Button("OnePlayerBTN", menu.GameTypeGO);
		Button("TowPlayerBTN", menu.GameTypeGO);
		menu.BackBTNGO = Button("GameTypeBackBTN", menu.GameTypeGO);
		Button("LocalBTN", menu.GameTypeGO);
		Button("OnlineBTN", menu.GameTypeGO);

		menu.OnlineGameTypeMenuGO = Make("OnlineGameTypeMenuGO", 20f, null);
		Button("OnePhoneBTN", menu.OnlineGameTypeMenuGO);
		menu.OnlineBackBTNGO = Button("OnlineBackBTN", menu.OnlineGameTypeMenuGO);

		// Hidden parents keep their children from waking: LoadScene wakes only objects active in
		// the hierarchy, and Engine.Wake with children wakes a whole active hierarchy.
		menu.OnlineGameTypeGO = Hidden("OnlineGameTypeGO", null);
		Button("OnlineXBTN", menu.OnlineGameTypeGO);
		Button("CreateGameBTN", menu.OnlineGameTypeGO);
		Button("JoinGameBTN", menu.OnlineGameTypeGO);

		// Slide n of the tutorial is element n; element 0 is its background.
		menu.TutorialGO = Hidden("TutorialGO", null);
		menu.TutorialScreens = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			menu.TutorialScreens [i] = Make("TutorialScreen" + i, 0, menu.TutorialGO);
			// Only the background and the first slide start active, since only i 0 and 1 pass i <=
			// 1; slides 2 to 7 start hidden.
			menu.TutorialScreens [i].SetActive(i <= 1);
		}
		Button("Next", menu.TutorialGO);
		Button("Back", menu.TutorialGO);
		Button("XBTN", menu.TutorialGO);

		menu.AboutScreen = Hidden("AboutScreen", null);
		Button("AboutXBTN", menu.AboutScreen);

		menu.LoginScreen = Hidden("LoginScreen", null);
		Button("SkipBTN", menu.LoginScreen);
		Button("FBLoginBTN", menu.LoginScreen);
		// Left active under the hidden login screen, so it is shown together with that screen.
		menu.InfoLoginScreen = Make("InfoLoginScreen", 0, menu.LoginScreen);
		Button("ContinueBTN", menu.InfoLoginScreen);

		menu.NoInternetWindow = Hidden("NoInternetWindow", null);
		Button("ErrorBackBTN", menu.NoInternetWindow);

		fb.UIFBLoggedIn = Hidden("UIFBLoggedIn", null);
		fb.UIFBUserName = Make("UIFBUserName", 0, fb.UIFBLoggedIn);
		// The TextMesh gives Host a text line for the user name, and the sprite renderer below
		// gives alpha and sprite lines for the picture.
		fb.UIFBUserName.AddComponent<TextMesh>();
		fb.UIFBUserName.AddComponent<MeshRenderer>();
		fb.UIFBUserImage = Make("UIFBUserImage", 0, fb.UIFBLoggedIn);
		fb.UIFBUserImage.AddComponent<SpriteRenderer>();
		fb.UFBIFirstFBLOgin = Hidden("UFBIFirstFBLOgin", null);
	}

	static void Game()
	{
		// This object's GetBoardState gives Host its board line, and its PointTapped is what the
		// place command calls.
		Make("ExpertComputerVSGameManager", 0, null).AddComponent<ExpertComputerVSGameManager>();
		GameObject showManager = Make("ShowManager", 0, null);
		showManager.AddComponent<ShowManagerScript>();
		// The ads script receives the ShowManager object through its Inspector field.
		Make("GoogleMobileAds", 0, null).AddComponent<GoogleMobileAdsDemoScript>().ShowManagerGO = showManager;

		FBHolder4Invite invite = Make("FBHolder4Invite", 0, null).AddComponent<FBHolder4Invite>();
		invite.PhotoSize2 = 200;
		invite.FBUserName = Make("FBUserName", 0, null);
		invite.FBUserName.AddComponent<TextMesh>();
		invite.FBImage = Make("FBImage", 0, null);
		invite.FBImage.AddComponent<SpriteRenderer>();
		invite.FBImage2 = Make("FBImage2", 0, null);
		invite.FBImage2.AddComponent<SpriteRenderer>();
	}

	static GameObject Make(string name, float x, GameObject parent)
	{
		var go = new GameObject(name);
		go.transform.position = new Vector3(x, 0f, 0f);
		// A null parent leaves the object at the root of the scene.
		go.transform.SetParent(parent == null ? null : parent.transform);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, 0, parent);
		go.SetActive(false);
		return go;
	}

	// A button: routed by its name through MainMenuBTNS, clickable through its collider.
	static GameObject Button(string name, GameObject parent)
	{
		GameObject go = Make(name, 0, parent);
		// Engine.Click accepts only an active object with an enabled BoxCollider2D.
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<MainMenuBTNS>();
		return go;
	}
}
