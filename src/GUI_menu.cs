/*
 * Shows a start menu through Unity's immediate-mode GUI: a logo sized to the screen and two
 * buttons, one that removes a banner and loads a scene by name, and one that quits. Start loads
 * the logo and caches sizes from the screen dimensions once. OnGUI rebuilds the rectangles on
 * every GUI event from those cached values.
 */
using UnityEngine;

public class GUI_menu : MonoBehaviour
{	
	private float logoWidth;
	private float logoHeight;
	private float offsetX;
	private float offsetY;
	private float buttonWidth;
	private float buttonHeight;
	private float buttonOffsetY;
	private Texture2D logoTexture;
	/// <summary>
	/// Scene name passed to Application.LoadLevel when the play button is pressed.
	/// </summary>
	private string levelToLoad = "1.2. LL3D map";

	void Start()
	{
		//loading of texture logo image
		logoTexture 		= Resources.Load<Texture2D>("logo");
		//initialization of global variables
		logoWidth 			= 0.8f * Screen.width;
		// Keeps the logo's aspect ratio and needs the "logo" texture to have loaded; e.g. an
		// 1000-pixel-wide screen gives logoWidth 800, and a 400x200 texture then gives logoHeight
		// 400.
		logoHeight 			= logoWidth * logoTexture.height / logoTexture.width;
		offsetX 			= 0.1f * Screen.height;
		offsetY 			= 0.5f * Screen.height;
		// Button sizes and gaps scale with screen height, not width.
		buttonWidth 		= 0.5f * Screen.height;
		buttonHeight 		= 0.1f * Screen.height;
		buttonOffsetY 		= 0.05f * Screen.height;
	}
	
	void Update()
	{
	}
	
	void OnGUI()
	{
		////////////////////////////////////////////////////////////////////////////
		GUIStyle guiStyleCentre 			= new GUIStyle();
		guiStyleCentre.alignment			= TextAnchor.MiddleCenter;
		//create font size
		float fontSize 						= (int)(15f * Screen.height / 330f);
		// The int cast makes the rich-text size tag get a whole number; e.g. a screen height of
		// 660 gives 11*660/330 = 22.
		float fontSize2 					= (int)(11f * Screen.height / 330f);
		////////////////////////////////////////////////////////////////////////////
		GUIStyle guiStyleUpper 			= new GUIStyle();
		guiStyleUpper.alignment			= TextAnchor.MiddleLeft;
		////////////////////////////////////////////////////////////////////////////
		Rect rectLogo 						= new Rect(Screen.width/2 - logoWidth/2, 0.25f * Screen.height - logoHeight/2, logoWidth, logoHeight);
		// Buttons are right-aligned, with offsetX as the gap from the right screen edge.
		Rect rectButton1 					= new Rect(Screen.width - buttonWidth - offsetX, offsetY, buttonWidth, buttonHeight);
		// The second button sits one button height plus buttonOffsetY below the first.
		Rect rectButton2 					= new Rect(Screen.width - buttonWidth - offsetX, offsetY+buttonHeight+buttonOffsetY, buttonWidth, buttonHeight);
		Rect rectLabel1 					= new Rect(0.05f * Screen.width, 0.4f * Screen.height, 0.45f * Screen.width, 0.45f * Screen.height);
		///////////////////////////////////////////////////////////////////////////
		//print logo texture
		GUI.DrawTexture(rectLogo, logoTexture);
		//create button for start game
		if(GUI.Button(rectButton1, ("<color=#ffffff><size=" + fontSize + "><b>P L A Y</b></size></color>")))
		{
			// Removes the banner before the scene switch.
			StartApp.StartAppWrapper.removeBanner ();
			//load first scene
			Application.LoadLevel(levelToLoad);
		}
		//create button for exit game
		if(GUI.Button(rectButton2, ("<color=#ffffff><size=" + fontSize + "><b>E X I T</b></size></color>")))
		{
			//quit game
			Application.Quit();
		}
		//create label
		string console_text = "<color=#ffffff><size=" + fontSize2 + ">"+ 
			"Hello dear Player,\n"+
				"Landlord 3D is beta, so if you can refrain for now from low ratings.\n"+
				"Game is not finished yet, but we hope that what \n"+
				"has been done sufficient for a few hours of fun.\n"+
				"In the next few updates we will try to add:\n"+
				" - tutorial, first missions\n"+
				" - more weapons and tools\n"+
				" - more animals and mysterious monsters on the island\n"+
				" - purchase of farms and production buildings\n"+
				" - much, much more mysterious places\n"+
				" - improvement in graphics, fix bugs, add settings\n"+
				"</size></color>";
		////////////////////////////////////////////////////////////////////////////
	} 
}
