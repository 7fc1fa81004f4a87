/*
 * Runs a main-menu screen. Start hooks up the tk2d buttons and the rewarded-video callback, then
 * records each button's resting local position. Show slides the buttons from set offsets back to
 * those positions. Each navigation handler runs AnimatedHide, which moves them back out, waits one
 * tween time and then opens the next menu. m_Animating is the state these handlers share: while a
 * hide runs, further clicks are ignored. Show also turns the free-gem button on only when the gem
 * video can be shown, and VideoShown grants one gem when that video completes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class MenuMain2 : IMenu {
    private const float ADVERT_HEIGHT_OFFSET = 0.0f;
	/// <summary>
	/// Counts calls to Show; it is read only inside Show.
	/// </summary>
	private int timesShown = 0;
    public TweenScale wobbleTween;

    /// <summary>
    /// True from the start of AnimatedHide until its finish action has run; the button handlers and
    /// the back-button YES branch start no second hide while it is set.
    /// </summary>
    bool m_Animating = false;
	
	public tk2dUIItem TapToPlay;
	public tk2dUIItem Settings;
	public tk2dUIItem Daily;
    public tk2dUIItem Friends;
    public tk2dUIItem Characters;
    public tk2dUIItem Shop;
    public tk2dUIItem FreeStuff;
    public tk2dTextMesh FreeStuffFront;
    public tk2dTextMesh FreeStuffBack;


    public GameObject FreeButtonObject;
    public GameObject PaintSplatObject;
	public GameObject TapToPlayObject;
	public GameObject SettingsObject;
	public GameObject DailyObject;
    public GameObject FriendsObject;
    public GameObject CharactersObject;
    public GameObject ShopObject;

	/// <summary>
	/// Set in Show and cleared in Hide, so the character is created once per showing of the menu
	/// rather than on every Show call.
	/// </summary>
	private bool createdCharacter = false;
	
	public tk2dSprite PaintSplat;
	
	private Vector3 origEventsPos;
	private Vector3 origSettingsPos;
	private Vector3 origEventsRightPos;
	
	private Vector3 origTapToPlayPos;
	private Vector3 origMissionsPos;
	private Vector3 origDailyPos;
    private Vector3 origFriendsPos;
    private Vector3 origCharactersPos;
    private Vector3 origShopPos;
    private Vector3 origPaintSplatPos;
    private Vector3 origFreeButtonPos;

	/// <summary>
	/// Guards MoveBottomButtons so that a call made while its tween is running exits at once.
	/// </summary>
	private bool movingButtons = false;


	public MenuMain2 ()
	{

    }
	
	// Use this for initialization
	void Start ()
	{
        SetPaintSplatSize();
		
		TapToPlay.OnClick += TapToPlayOnClick;
		Settings.OnClick += SettingsButtonOnClick;
		Daily.OnClick += DailyButtonOnClick;
        Friends.OnClick += FriendsButtonOnClick;
        Characters.OnClick += CharactersButtonOnClick;
        Shop.OnClick += ShopButtonOnClick;
        FreeStuff.OnClick += FreeStuffOnClick;

		AVUnityAdsManager.Instance.OnVideoWatched += VideoShown;
		
		// These captures must come before ResetTransformsForAnimation moves everything to offset
		// positions, because AnimatedShow tweens back to exactly these values.
		origSettingsPos = SettingsObject.transform.localPosition;
		origTapToPlayPos =  TapToPlayObject.transform.localPosition;
		origDailyPos = DailyObject.transform.localPosition;
        origFriendsPos = FriendsObject.transform.localPosition;
        origCharactersPos = CharactersObject.transform.localPosition;
        origPaintSplatPos = PaintSplatObject.transform.localPosition;
        origFreeButtonPos = FreeButtonObject.transform.localPosition;
        origShopPos = ShopObject.transform.localPosition;

        ResetTransformsForAnimation();
	}

    private void FreeStuffOnClick()
    {
        AVUnityAdsManager.Instance.ShowVideo("rewardedVideoZoneGem");
    }

    void VideoShown(string zone)
    {
        // Must match the zone string passed to ShowVideo in FreeStuffOnClick; other zones fall
        // through with no reward.
        if (zone == "rewardedVideoZoneGem")
        {
            if (!AVMsgBox.IsShowingDialog())
                AVMsgBox.Show("Reward ", "You earned " + 1 + " Gem(s)!", AVMsgBoxType.OK, (AVMsgBoxResponse response) => { });
            PlayerData.GemVideoWatched();
            // The button is hidden once the reward is given; Show re-evaluates its visibility next
            // time.
            this.FreeStuff.gameObject.SetActive(false);
            // The gem total is raised in GameData and then copied into PlayerData.Gems.
            GameData.GemsToSpend += 1;
            PlayerData.Gems = GameData.GemsToSpend;
        }
            
    }
	
	void SetPaintSplatSize()
	{
		if( PaintSplat != null )
		{
            //Scale the splat effect to fit the screen

            float origRatio = 1.0f / 0.6f; //1.666666
            // Worked example: the design ratio is about 1.667 (height over width). A 1080x1920
            // portrait screen gives 1920/1080 ≈ 1.778, so the factor is 1.667/1.778 ≈ 0.9375 and
            // the x scale shrinks to 93.75%. Wider screens grow x instead, and y is never changed.
            float currentRatio = (float)Screen.height / Screen.width;

			var scale = PaintSplat.scale;
			scale.x = PaintSplat.scale.x * (origRatio / currentRatio);
			
			PaintSplat.scale = scale;
		}
	}

	void EventsRight_OnClick()
	{
	}

	void EventsOnClick()
	{
	}
	
	void OnLogoClick()
	{
		wobbleTween.enabled = true;
		wobbleTween.Reset();
		wobbleTween.Play(true);
	}
	
	void TapToPlayOnClick()
	{
		// PlayGame is called on every click, even while a hide is running; only the slide-out and
		// the sound depend on m_Animating.
		NMenuManager.Manager.PlayGame();

        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { }));
            AudioManager.Manager.PlaySound(GameAudioController.Instance.MenuBongoTry);
        }
	}
	
	void SettingsButtonOnClick()
	{
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplaySettingsMenu(); }));
        
            GameAudioController.PlayMenuForward();	
        }
	}

    void MissionsButtonOnClick()
    {
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayMissionsMenu(); }));
            GameAudioController.PlayMenuForward();
        }
    }

    void DailyButtonOnClick()
    {
        if (!m_Animating)
        {
            // Like MissionsButtonOnClick, this opens the missions menu once the buttons have slid
            // out.
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayMissionsMenu(); }));

            GameAudioController.PlayMenuForward();
        }
    }

    void FriendsButtonOnClick()
    {
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayFriendsMenu(); }));
            GameAudioController.PlayMenuForward();
        }
    }

    void CharactersButtonOnClick()
    {
        if (!m_Animating)
        {
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayCharacterSelect(); }));
            GameAudioController.PlayMenuForward();
        }
    }

    void ShopButtonOnClick()
    {
        if (!m_Animating)
        {
            // Opens the shop on its Coins page, passing "MainMenu" as the second argument.
            StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.DisplayShopMenu(NMenuManager.ShopMenuType.Coins, "MainMenu"); }));
            GameAudioController.PlayMenuForward();
        }
    }
	

	public override void Show()
	{
        timesShown++;

        if (timesShown > 1 && PlayerData.NumTimesPlayed > 1 && !GameData.JustShownAd)
		{
		}
        if (!createdCharacter)
        {
            csGranRun.Instance.CreateCharacter(false, true);
        }
        createdCharacter = true;

        // The camera jumps to the main-menu transform before base.Show and before the buttons
        // start sliding in.
        StartCameraTransition();
        base.Show();

        StartCoroutine(AnimatedShow());

		    // Both faces of the free button read 1, matching the single gem that VideoShown
		    // grants.
		    FreeStuffFront.text = "" + 1;
		        FreeStuffBack.text = "" + 1;
        // Both conditions are checked on every Show, so the button's visibility follows the
        // current ad and player state.
        if (AVUnityAdsManager.Instance.VideoAvailable("rewardedVideoZoneGem") && PlayerData.CanShowGemVideo())
        {
            this.FreeStuff.gameObject.SetActive(true);
        }
        else
        {
            this.FreeStuff.gameObject.SetActive(false);
        }		        	
	}
	
	public override void StartCameraTransition()
	{
		csGranRun.Instance.ApplyInstantCameraTransform(CutsceneCameraTransform.AGR2_MAINMENU, true);
	}
	
	public override void Hide()
	{
		// Clearing this lets the next Show create the character again.
		createdCharacter = false;
		
		base.Hide();
	}
	
	IEnumerator MoveBottomButtons( Vector3 pos )
	{
		// A second call while one is running returns at once instead of restarting the tween; the
		// flag clears after TWEEN_POSITION_TIME.
		if( movingButtons )
            yield break;
		
		movingButtons = true;
		
		AVUtility.TweenPositionEaseInOut( SettingsObject, TWEEN_POSITION_TIME, pos );
		
		yield return new WaitForSeconds( TWEEN_POSITION_TIME );
		
		movingButtons = false;
	}

    IEnumerator AnimatedShow()
    {
        // Snapping to the offsets first makes every tween start from the same point, even if a
        // previous hide did not finish.
        ResetTransformsForAnimation();

        TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 1.0f);
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos);
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos);
        AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos);
        AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos);
        AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos);
        AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos);
        AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos);
        AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos);
        // Yields one frame only, because the tweens run on their own; m_Animating is not set, so
        // buttons can be clicked during the slide-in.
        yield return null;
    }

    /// <summary>
    /// Added to resting positions: Right moves x by 3, Up moves y by 5 and Down moves y by -5, and
    /// each also adds 1 to z. For example, a rest position of (0,-2,0) plus DownOffset gives
    /// (0,-7,1).
    /// </summary>
    Vector3 RightOffset = new Vector3(3, 0, 1);
    Vector3 UpOffset = new Vector3(0, 5, 1);
    Vector3 DownOffset = new Vector3(0, -5, 1);

    IEnumerator AnimatedHide(System.Action finishAction)
    {
        // The flag is set before the tweens begin, so a click in the same frame is already
        // blocked.
        m_Animating = true;

        TweenAlpha.Begin(TapToPlayObject, TWEEN_POSITION_TIME, 0.0f);
        AVUtility.TweenPositionEaseInOut(SettingsObject, TWEEN_POSITION_TIME, origSettingsPos + UpOffset);
        AVUtility.TweenPositionEaseInOut(TapToPlayObject, TWEEN_POSITION_TIME, origTapToPlayPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(PaintSplatObject, TWEEN_POSITION_TIME, origPaintSplatPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(FreeButtonObject, TWEEN_POSITION_TIME, origFreeButtonPos + RightOffset);
        AVUtility.TweenPositionEaseInOut(DailyObject, TWEEN_POSITION_TIME, origDailyPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(FriendsObject, TWEEN_POSITION_TIME, origFriendsPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(CharactersObject, TWEEN_POSITION_TIME, origCharactersPos + DownOffset);
        AVUtility.TweenPositionEaseInOut(ShopObject, TWEEN_POSITION_TIME, origShopPos + DownOffset);

        yield return new WaitForSeconds(TWEEN_POSITION_TIME);

        // Runs only after the wait, so the next menu opens once the buttons have moved out; the
        // flag is cleared afterwards.
        finishAction();

        m_Animating = false;

    }

    void ResetTransformsForAnimation()
    {
        // These are the same offsets AnimatedHide tweens to, so a show starts where a hide ends.
        SettingsObject.transform.localPosition = origSettingsPos + UpOffset;
        PaintSplatObject.transform.localPosition = origPaintSplatPos + DownOffset;
        FreeButtonObject.transform.localPosition = origFreeButtonPos + RightOffset;
        TapToPlayObject.transform.localPosition = origTapToPlayPos + DownOffset;

        DailyObject.transform.localPosition = origDailyPos + DownOffset;
        FriendsObject.transform.localPosition = origFriendsPos + DownOffset;
        CharactersObject.transform.localPosition = origCharactersPos + DownOffset;
        ShopObject.transform.localPosition = origShopPos + DownOffset;
    }

    public override void OnBackButtonPressed()
    {
        if (!AVMsgBox.IsShowingDialog())
        {
            // Saving happens before the dialog appears, so data is saved even if the player
            // answers NO.
            PlayerData.SaveAll();

            AVMsgBox.Show("Are You Sure?", CharacterData.GetDataForID(PlayerData.CharacterSelected).Name + " still needs your help!" + System.Environment.NewLine + "Are you sure you want to quit?", AVMsgBoxType.YES_NO, (AVMsgBoxResponse response) =>
            {
                if (response == AVMsgBoxResponse.YES)
                {
                    if (!m_Animating)
                    {
                        // On YES the buttons slide out and this menu is popped; if a hide is
                        // already running, the YES answer does nothing.
                        StartCoroutine(AnimatedHide(() => { NMenuManager.Manager.PopMenu(); }));
                    }
                }
            }
            );
        }
    }
}
