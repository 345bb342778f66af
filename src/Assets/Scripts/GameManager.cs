/*
 * Holds game state shared across scenes in one lazily created object, reached through
 * GameManager.Instance. It is a plain class rather than a component, so its fields keep their
 * values across scene loads until the application ends. Controlls reads gamelevel, numofchicken
 * and timerStart to run a round, and the collision scripts set gameover. MainMenu uses
 * ismenuclickable as a dialog lock, and SelectioScript writes gamelevel before loading the play
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager
{
    /// <summary>
    /// Created on the first access to Instance; the private constructor keeps other code from
    /// making a second copy.
    /// </summary>
    private static GameManager instance = null;
    public int i_SelectedLevel = 1;
    public int i_SelectedBRACELET = 1;

    public bool isshower = false;
    public int i_SelectedFrame = 0;
    public int i_SelectedBackground = 0;
    public bool b_isFrameSelected = false;
    public bool b_isBackgroundSelected = false;
    public GameObject IndicationHand;
    GameObject gameSound;

    public int i_SceneNo = 1;
    public bool b_isHairButtonClicked = false;
    public bool b_isHatSelected = false;
    public bool b_isDressSelected = false;
    public bool b_isMufflerSelected = false;
    public bool b_isBraceletSelected = false;
    public bool b_isOtherstuffSelected = false;
    public bool b_isGlassesSelected = false;
    public bool b_isTextureSelected = false;
    public bool b_isBorderSelected = false;
    public int i_SelectedBorder = 1;
    public int i_SelectedTexture = 1;

    public int i_Selecteddimoned = 1;

    public int i_Selectedflower = 1;
    
    public int i_Selectedring = 1;

    public int i_Selectednailpolish;

    public int i_Selectedxpression = 1;
    public int i_Selectednailart = 1;

    /// <summary>
    /// Set while a menu dialog or the mode panel is up; MainMenu's buttons do nothing while it is
    /// true.
    /// </summary>
    public bool ismenuclickable = false;
    public float f_MixingAlpha;

    public ParticleSystem BubbleParticalsystem;

	public GameObject pizzaboy;
	
	public GameObject pizzacam;
	
    //Pizza Making Game
    public bool readytodrag = false;
    public bool istouchaimpress = false;
    public bool isaimpress = false;
    public bool isbubble = true;

    public GameObject buttonsDressup;

    public bool stop = false;
    public bool firsthand = false;
    public bool secondhand = false;
    public bool cambtnpress = false;
	/// <summary>
	/// Target count for the round, set by Controlls.levelenabler; the win check compares
	/// numofchickenkill against it.
	/// </summary>
	public int numofchicken ;
	/// <summary>
	/// Kills so far in the round; Controlls.Start resets it to 0.
	/// </summary>
	public int numofchickenkill;

    private GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }

    ////NEW MIXING GAME VARIABLES
    public GameObject AnimMixing, Mixture, Blender;//Normal Objects

    public GameObject CreamOnShlf, EggOneOnShlf, EggTwoOnShlf, SugarOnShlf, MilkOnshlf, MilkInb, CreamInb, EggOneInb, EggTwoInb, SugarInb;//Interactive ingrdients on self
    public GameObject AnimMilk, AnimSugar, MixingSceneButtonNext, SoundWater, SoundSalt;//Buttons

    public tk2dSprite _SMixture;
    public tk2dSpriteAnimator _SAMixing, _SABlender;

    //Filling STAGE Variables
    public GameObject NextButtonFillingScene;
    public GameObject BtnHome;
    public GameObject pizzacam1;
    public GameObject pizzaboy1;
    public GameObject pizzacam2;
    public GameObject pizzaboy2;
    public GameObject pizzacam3;
    public GameObject pizzaboy3;

    public int counterAds;
    	public bool clickable = false;
	public bool islevelgameover = false;
	
	/// <summary>
	/// True while a round is counting down; Controlls clears it on a win, a loss and a pause, and
	/// the countdown and HUD updates run only while it is set.
	/// </summary>
	public bool timerStart = false;
    public bool condtiongameover = true;
	//ice creame tap n press level
	public GameObject CreamOnScoop, CreamOnScoopSec; // variables
    public bool levelcomplete = false;
    public GameObject ScoopEmpty, ScoopEmptySec, Scoop1, Scoop2;  // objects

    public GameObject Hand;
    public float counter = 1.0f;
    public float counterc = 1.0f;
    public GameObject MyObject;

    public GameObject creamonhand1;


	//BowlFilling
	public int counterAdsselection = 1;
	
	public string s_DialogObjectName = string.Empty;
	public bool b_IsDialogClicked = false;

	public GameObject BowlFillingNext, TapToEatText;

    public List<GameObject> vegetableList;

    /// <summary>
    /// Current level, starting at 1; written by the selection screen and advanced by
    /// Controlls.gamewin, which compares it with the saved "gamelevel" preference.
    /// </summary>
    public int gamelevel = 1;
	/// <summary>
	/// Raised by the collision scripts; Controlls turns it into gameOver while targets remain and
	/// then clears it.
	/// </summary>
	public bool gameover = false;
    public bool shoot = true;
}
