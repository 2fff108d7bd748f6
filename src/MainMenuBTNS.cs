/*
 * Routes mouse clicks on menu objects to the menu manager. Start caches the MainMenuManager found
 * on the object named MainShowManager, and OnMouseDown picks the handler by the clicked object's
 * own name, so one script serves every button and renaming a button in the scene disconnects it.
 * OnMouseDown only fires on objects with a collider, which lets the manager block these clicks by
 * disabling a button's BoxCollider2D.
 */
using UnityEngine;

public class MainMenuBTNS : MonoBehaviour
{
	private MainMenuManager mainMenuManager;

	// Use this for initialization
	void Start ()
	{
		// GameObject.Find returns null when no active object has that name, and the GetComponent
		// call on the next line would then throw, so the manager object must be active when this
		// Start runs.
		GameObject GoMM = GameObject.Find ("MainShowManager");
		mainMenuManager = GoMM.GetComponent<MainMenuManager> ();
	}
	void OnMouseDown ()
	{
		// Each comparison stands alone, and a name matching none of them makes the click do
		// nothing.
		if (gameObject.name == "ErrorBackBTN") { mainMenuManager.ErrorBackBTNClicked ();}
		if (gameObject.name == "NewGameBTN") { mainMenuManager.NewGameBTNClicked ();}
		if (gameObject.name == "HowToPlayBTN") { mainMenuManager.HowToPlayBTNClicked ();}
		if (gameObject.name == "AboutBTN") { mainMenuManager.AboutBTNClicked ();}
		if (gameObject.name == "InviteFriends") { mainMenuManager.InviteFriendsBTNClicked ();}
		if (gameObject.name == "ShareBTN") { mainMenuManager.ShareBTNClicked ();}
		if (gameObject.name == "AudioBTN") { mainMenuManager.AudioBTNClicked ();}
		if (gameObject.name == "ContinueBTN") { mainMenuManager.ContinueBTNClicked ();}

		if (gameObject.name == "Next") {
			mainMenuManager.NEXTBTNClicked ();
		}
		if (gameObject.name == "Back") {
			mainMenuManager.BACKBTNClicked ();
		}

		if (gameObject.name == "XBTN") {
			mainMenuManager.CloseBTNClicked ();
		}
		if (gameObject.name == "SkipBTN") {
			mainMenuManager.SkipBTNClicked ();
		}


		// Two button names share one login handler.
		if (gameObject.name == "FBLoginBTN" || gameObject.name == "MainMenuFBLoginBTN") {
			mainMenuManager.FBLoginClicked ();
		}
		if (gameObject.name == "Splash") {
			mainMenuManager.SplashScreenClicked ();
		}

		if (gameObject.name == "AboutXBTN") { mainMenuManager.AboutXBTNClicked ();}

		if (gameObject.name == "OnePlayerBTN") { mainMenuManager.OnePlayerBTN ();}
		if (gameObject.name == "TowPlayerBTN") { mainMenuManager.TowPlayerBTN ();}
		if (gameObject.name == "GameTypeBackBTN") { mainMenuManager.GameTypeBackBTN ();}


		///ONLINE BTNS
		if( gameObject.name == "OnePhoneBTN" ) {  mainMenuManager.OnePhoneBTN(); }
		if( gameObject.name == "LocalBTN" ) {  mainMenuManager.LocalBTN(); }
		if( gameObject.name == "OnlineBTN" ) {  mainMenuManager.OnlineBTN(); }
		if( gameObject.name == "OnlineBackBTN" ) {  mainMenuManager.OnlineBackBTN(); }
		if( gameObject.name == "OnlineXBTN" ) {  mainMenuManager.OnlineXBTN(); }
		if( gameObject.name == "CreateGameBTN" ) {  mainMenuManager.CreateGameBTN(); }
		if( gameObject.name == "JoinGameBTN" ) {  mainMenuManager.JoinGameBTN(); }
	}
}
