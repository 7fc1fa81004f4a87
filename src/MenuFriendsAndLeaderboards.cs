/*
 * Builds two scrolled lists of friend rows from the cached friends of DalvaTra.ZalmeLix.Instance:
 * a prizes list showing each friend's runs toward 50 with a claim panel, and a hi-scores list
 * showing each friend's score. Rows are cloned from template objects placed in the scene, and each
 * clone is offset downward by a fixed spacing per index. Each row's FriendData keeps its clones so
 * ClearFriends can destroy them. Start hooks up buttons, login and friend-data events and builds
 * both lists, and Show later rebuilds or clears them depending on login state and the friendsSetup
 * flag. Tab buttons switch which scroll object is active, and coin and gem totals are refreshed
 * every frame while the panel shows.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;


public class MenuFriendsAndLeaderboards : IMenu
{
	/// <summary>
	/// Chooses what SetupFriends builds: Prizes rows get run panels under FriendsParent, and
	/// HiScores rows get a score text under ScoresParent.
	/// </summary>
	private enum ListType
	{
		Prizes,
		HiScores,
	}
	
	
	/// <summary>
	/// Vertical gap in world units between rows. Row i sits ScrollSpacing * i below its template,
	/// so row 3 is 0.525 lower. The same value sizes the scroll content and places the invite
	/// buttons.
	/// </summary>
	private const float ScrollSpacing = 0.175f;
	
	public tk2dUIItem InviteFriends;
	public tk2dUIItem InviteFriends2;
	public tk2dTextMesh BannerText;
	
	/// <summary>
	/// Overwritten on every logged-in SetupFriends call with the cached friends array.
	/// </summary>
	private DalvaTra.ZalmeLixUser[] facebookFriends;
	
	public tk2dUIItem Back;
	
	public tk2dUIItem Friends;
	public tk2dUIItem LocalLeaderboards;
	public tk2dUIItem GlobalLeaderboards;
	public tk2dUIItem CoinButton;
	public tk2dUIItem GemButton;
	public GameObject FacebookPanel;
	public tk2dUIItem ConnectButton;
	
	public tk2dTextMesh TotalCoins;
	public tk2dTextMesh TotalGems;
	public tk2dUIScrollableArea FriendsScroll;
	public tk2dUIScrollableArea ScoreScroll;
	
	// Friends Prefabs
	
	public tk2dTextMesh FriendsName;
	/// <summary>
	/// Template objects cloned once per row; the templates stay where they are and give the
	/// position of row 0.
	/// </summary>
	public tk2dTextMesh FriendsScore;
	public tk2dSprite BackgroundPanel1;
	public tk2dSprite BackgroundPanel2;
	public GameObject RunsPanel;
	public GameObject RunsCompletePanel;
	
	public GameObject FacebookImage;
	public GameObject FacebookProfileImage;
	public MeshRenderer FacebookProfileRenderer;
	
	public tk2dTextMesh RunsCompleteFrontText;
	public tk2dTextMesh RunsCompleteBackText;
	public tk2dTextMesh RunsFrontText;
	public tk2dTextMesh RunsBackText;
	
	/// <summary>
	/// Rows of each list. ClearFriends destroys each row's clones and empties both lists.
	/// </summary>
	private List<FriendData> PrizeFriendsList;
	private List<FriendData> ScoreFriendsList;
	
	public GameObject FriendsScrollObject;
	/// <summary>
	/// Base content length read in Start before any rows exist, so SetupFriends sets the length
	/// from this base instead of adding to an already grown value.
	/// </summary>
	private float friendsScrollContentLength;
	public GameObject ScoreScrollObject;
	private float ScoreScrollContentLength;
	public GameObject WeeklyScoreScrollObject;
	
	public Transform FriendsParent;
	public Transform ScoresParent;
	
	/// <summary>
	/// One row's cloned objects plus the friend Id, which keys the saved run count.
	/// </summary>
	public class FriendData
	{
		public string Id;
		public tk2dTextMesh Name;
		public GameObject FacebookProfileImage;
		public MeshRenderer FacebookProfileImageMesh;
		public tk2dSprite BackgroundPanel;
		public GameObject RunsPanel;
		public GameObject RunsCompletePanel;
		public tk2dTextMesh RunsCompleteFrontText;
		public tk2dTextMesh RunsCompleteBackText;
		public tk2dTextMesh RunsFrontText;
		public tk2dTextMesh RunsBackText;
		public GameObject FacebookImage;
		public tk2dTextMesh Score;
		
		public tk2dUIItem CompleteButton;
		
		/// <summary>
		/// Handles a profile picture that arrives after the row was built. Nothing happens when the
		/// texture is null or the renderer is gone; a destroyed Unity object compares equal to
		/// null.
		/// </summary>
		public void ImageLoaded(Texture2D texture)
		{
			if(texture != null && FacebookProfileImageMesh != null)
			{
				// A new material per row lets each row show its own texture instead of sharing
				// one.
				FacebookProfileImageMesh.material = new Material(Shader.Find("tk2d/BlendVertexColor"));
		        FacebookProfileImageMesh.material.SetTexture("_MainTex", texture);	
			}
		}
		
		/// <summary>
		/// The null checks let one method clear both row kinds, since prize rows have no Score and
		/// hi-score rows have no run panels. The completion texts are not destroyed here, but they
		/// are children of RunsCompletePanel's first child and go with that panel.
		/// </summary>
		public void Remove()
		{
			if(Name != null)
			{
				MonoBehaviour.Destroy(Name.gameObject);
			}
			
			if(FacebookProfileImage != null)
			{
				MonoBehaviour.Destroy(FacebookProfileImage);
			}
			
			if(BackgroundPanel != null)
			{
				MonoBehaviour.Destroy(BackgroundPanel.gameObject);
			}
			
			if(RunsPanel != null)
			{
				MonoBehaviour.Destroy(RunsPanel);
			}
			
			if(RunsCompletePanel != null)
			{
				MonoBehaviour.Destroy(RunsCompletePanel);
			}
			
			if(RunsFrontText != null)
			{
				MonoBehaviour.Destroy(RunsFrontText.gameObject);
			}
			
			if(RunsBackText != null)
			{
				MonoBehaviour.Destroy(RunsBackText.gameObject);
			}
			
			if(FacebookImage != null)
			{
				MonoBehaviour.Destroy(FacebookImage);
			}
			
			if(Score != null)
			{
				MonoBehaviour.Destroy(Score.gameObject);
			}
		}
		
		/// <summary>
		/// Click on a prize row whose count reached 50: shows 0/50 again, swaps back to the runs
		/// panel, saves 0 for this Id and adds 250 coins. For the current user's row RunsDone is
		/// also zeroed, because SetupFriendsRunAmount reads RunsDone rather than the saved value
		/// for that row.
		/// </summary>
		public void CompleteButtonClicked()
		{
			RunsFrontText.text = "0/50 runs";
	        RunsBackText.text = RunsFrontText.text;
			
			RunsPanel.SetActive(true);
			RunsCompletePanel.SetActive(false);
			
			PlayerData.SaveFacebookFriendRuns(Id, 0);
			if(Id == DalvaTra.ZalmeLix.Instance.GetCurrentUserId())
			{
				PlayerData.RunsDone = 0;
			}
			
			GameData.CoinsToSpend += 250;
		}
	}
	
	private class LeaderboardData
	{
		public tk2dTextMesh Position;
		public tk2dTextMesh Name;
		public tk2dTextMesh Score;
	}	
	
	// Use this for initialization
	void Start ()
	{
		Back.OnClick += BackButtonOnClick;
		
		Friends.OnClick += FriendsOnClick;
		CoinButton.OnClick += CoinsOnClick;
		GemButton.OnClick += GemsOnClick;
		GlobalLeaderboards.OnClick += GlobalLeaderboardsOnClick;
		LocalLeaderboards.OnClick += LocalLeaderboardsOnClick;
		
		InviteFriends.OnClick += InviteFriendsOnClick;
		InviteFriends2.OnClick += InviteFriendsOnClick;
		// Hidden until SetupFriends places them below the last row of a logged-in build.
		InviteFriends.gameObject.SetActive(false);
		InviteFriends2.gameObject.SetActive(false);
		
		BannerText.text = "Friends";
		
		FriendsScrollObject.SetActive(true);
		ScoreScrollObject.SetActive(false);
		WeeklyScoreScrollObject.SetActive(false);
		
		PrizeFriendsList = new List<FriendData>();
		ScoreFriendsList = new List<FriendData>();
		// Must be read before the first SetupFriends call, which adds rows on top of these bases.
		friendsScrollContentLength = FriendsScroll.ContentLength;
		ScoreScrollContentLength = ScoreScroll.ContentLength;
		// When logged out these add no rows, but they still set both content lengths to the base
		// plus one row and padding.
		SetupFriends(ListType.Prizes);
		SetupFriends(ListType.HiScores);
		
		// A friend-data change clears both lists and, if logged in, rebuilds them.
		DalvaTra.ZalmeLix.Instance.FriendDataChanged += Reset;
		
		ConnectButton.OnClick += ConnectButtonOnClick;
		DalvaTra.ZalmeLix.Instance.OnLoggedIn += HideFacebook;
		
		// Covers a login that finished before this menu started, when OnLoggedIn has already
		// fired.
		if(DalvaTra.ZalmeLix.Instance.IsLoggedIn())
		{
			HideFacebook();
		}
	}
	
	public override void Show()
	{
		base.Show();
		
		// Updates run counts each time the menu opens; this may also add random runs when
		// PlayerData.TimeForFriendUpdate returns true.
		SetupFriendsRunAmount();
		
		// A value of 0 means the player has never connected, so the connect panel and button are
		// shown.
		if(PlayerData.SignedInToFacebook == 0)
		{
			InviteFriends.gameObject.SetActive(false);
			InviteFriends2.gameObject.SetActive(false);
			FacebookPanel.SetActive(true);
			ConnectButton.gameObject.SetActive(true);
		}
		else
		{
			FacebookPanel.SetActive(false);
			
			if(DalvaTra.ZalmeLix.Instance.IsLoggedIn())
			{
				ConnectButton.gameObject.SetActive(false);
			}
			else
			{
				ConnectButton.gameObject.SetActive(true);
				InviteFriends.gameObject.SetActive(false);
				InviteFriends2.gameObject.SetActive(false);
			}
		}
		
		// friendsSetup turns true only when SetupFriends runs while logged in, so this retries a
		// build that happened while logged out.
		if(!friendsSetup)
		{
			ClearFriends();
			SetupFriends(ListType.Prizes);
			SetupFriends(ListType.HiScores);
		}
		else
		{
			// Logged out since the last build, so the old rows are dropped.
			if(!DalvaTra.ZalmeLix.Instance.IsLoggedIn())
			{
				friendsSetup = false;
				ClearFriends();
			}
		}
		
		FriendsScroll.SetScrollPercentWithoutEvent(0f);
		ScoreScroll.SetScrollPercentWithoutEvent(0f);
		TotalCoins.text = GameData.CoinsToSpend.ToString("N0");
		TotalGems.text = GameData.GemsToSpend.ToString("N0");
	}
	
	private bool friendsSetup = false;
	/// <summary>
	/// Always clears; rebuilds only while logged in, leaving friendsSetup false otherwise so the
	/// next Show tries again.
	/// </summary>
	public void Reset()
	{
		friendsSetup = false;
		ClearFriends();
		
		if(DalvaTra.ZalmeLix.Instance.IsLoggedIn())
		{
			SetupFriends(ListType.Prizes);
			SetupFriends(ListType.HiScores);
		}
	}
	
	private void ClearFriends()
	{
		// Walks backward so each RemoveAt shifts no entry that is still to be visited.
		for(int i = PrizeFriendsList.Count - 1; i >= 0 ; i--)
		{
			PrizeFriendsList[i].Remove();
			PrizeFriendsList[i] = null;
			PrizeFriendsList.RemoveAt(i);
		}
		
		for(int i = ScoreFriendsList.Count - 1; i >= 0 ; i--)
		{
			ScoreFriendsList[i].Remove();
			ScoreFriendsList[i] = null;
			ScoreFriendsList.RemoveAt(i);
		}
	}
	
	/// <summary>
	/// Each call clones its own name, background and picture objects per friend, so the two calls
	/// create two separate sets, one under each list's parent.
	/// </summary>
	private void SetupFriends(ListType type)
	{
		// Stays 0 when logged out, so the content lengths below grow by only one row plus padding.
		int amountOfFriends = 0;
		
		if(DalvaTra.ZalmeLix.Instance.IsLoggedIn())
		{
			friendsSetup = true;
			
			facebookFriends = DalvaTra.ZalmeLix.Instance.GetCachedFriends();
			amountOfFriends = facebookFriends.Length;
			
			for(int i = 0; i < facebookFriends.Length; i ++)
			{
				FriendData d = new FriendData();
				
				d.Id = facebookFriends[i].ID;
				
				d.Name = Instantiate(FriendsName);
				// Odd indices use BackgroundPanel1 and even indices BackgroundPanel2, but both are
				// positioned from BackgroundPanel1's position.
				d.BackgroundPanel = Instantiate(i % 2 == 1 ? BackgroundPanel1 : BackgroundPanel2);
				d.FacebookImage = Instantiate(FacebookImage);
				d.FacebookProfileImage = Instantiate(FacebookProfileImage);
				d.FacebookProfileImageMesh = d.FacebookProfileImage.GetComponent<MeshRenderer>();
				
				d.Name.transform.position = FriendsName.transform.position + Vector3.down * ScrollSpacing * i;
				d.BackgroundPanel.transform.position = BackgroundPanel1.transform.position + Vector3.down * ScrollSpacing * i;
				d.FacebookImage.transform.position = FacebookImage.transform.position + Vector3.down * ScrollSpacing * i;
				d.FacebookProfileImage.transform.position = FacebookProfileImage.transform.position + Vector3.down * ScrollSpacing * i;
				
				if(d.Id != DalvaTra.ZalmeLix.Instance.GetCurrentUserId())
				{
					// Names over 18 characters keep their first 15 plus "...", so a 20-character
					// name shows as 18 characters; names of 16 to 18 characters are shown whole.
					d.Name.text = facebookFriends[i].UserName.Length > 18 ? facebookFriends[i].UserName.Remove(15) + "..." : facebookFriends[i].UserName;
				}
				else
				{
					d.Name.text = "Me";
				}
				
				if(type == ListType.HiScores)
				{
					d.Score = Instantiate(FriendsScore);
					d.Score.transform.parent = ScoresParent;
					
					d.Score.text = facebookFriends[i].Score.ToString("N0");
					d.Score.transform.position = FriendsScore.transform.position + Vector3.down * ScrollSpacing * i;
					
					d.Name.transform.parent = ScoresParent;
					d.BackgroundPanel.transform.parent = ScoresParent;
					d.FacebookImage.transform.parent = ScoresParent;
					d.FacebookProfileImage.transform.parent = ScoresParent;
					
					ScoreFriendsList.Add(d);
				}
				
				if(type == ListType.Prizes)
				{
					d.RunsPanel = Instantiate(RunsPanel);
					d.RunsCompletePanel = Instantiate(RunsCompletePanel);
					
					d.CompleteButton = d.RunsCompletePanel.GetComponent<tk2dUIItem>();
					// The handler is bound to this row's FriendData, so the click resets only this
					// friend's runs.
					d.CompleteButton.OnClick += d.CompleteButtonClicked;
					
					d.RunsFrontText = Instantiate(RunsFrontText);
					d.RunsBackText = Instantiate(RunsBackText);
					
					d.RunsCompleteFrontText = Instantiate(RunsCompleteFrontText);
					d.RunsCompleteBackText = Instantiate(RunsCompleteBackText);
					
					d.Name.transform.parent = FriendsParent;
					d.BackgroundPanel.transform.parent = FriendsParent;
					d.FacebookImage.transform.parent = FriendsParent;
					d.FacebookProfileImage.transform.parent = FriendsParent;
					
					d.RunsPanel.transform.parent = FriendsParent;
					d.RunsCompletePanel.transform.parent = FriendsParent;
					d.RunsFrontText.transform.parent = d.RunsPanel.transform;
					d.RunsBackText.transform.parent = d.RunsPanel.transform;
					// The completion texts go under the first child of the cloned panel, so the
					// RunsCompletePanel template needs at least one child.
					d.RunsCompleteFrontText.transform.parent = d.RunsCompletePanel.transform.GetChild(0);
					d.RunsCompleteBackText.transform.parent = d.RunsCompletePanel.transform.GetChild(0);
					
					// transform.position is in world space, so these offsets hold no matter which
					// parent was set above.
					d.RunsCompletePanel.transform.position = RunsCompletePanel.transform.position + Vector3.down * ScrollSpacing * i;
					d.RunsPanel.transform.position = RunsPanel.transform.position + Vector3.down * ScrollSpacing * i;
					d.RunsFrontText.transform.position = RunsFrontText.transform.position + Vector3.down * ScrollSpacing * i;
					d.RunsBackText.transform.position = RunsBackText.transform.position + Vector3.down * ScrollSpacing * i;
					d.RunsCompleteFrontText.transform.position = RunsCompleteFrontText.transform.position + Vector3.down * ScrollSpacing * i;
					d.RunsCompleteBackText.transform.position = RunsCompleteBackText.transform.position + Vector3.down * ScrollSpacing * i;
					
					PrizeFriendsList.Add(d);
				}
				
				// A picture already downloaded is applied at once; otherwise ImageLoaded is
				// subscribed and applies it when it arrives.
				if(facebookFriends[i].ProfilePicture != null)
				{
					d.FacebookProfileImageMesh.material = new Material(Shader.Find("tk2d/BlendVertexColor"));
	        		d.FacebookProfileImageMesh.material.SetTexture("_MainTex", facebookFriends[i].ProfilePicture);
				}
				else
				{
					facebookFriends[i].OnProfilePictureDownloaded += d.ImageLoaded;	
				}
			}
			
			if(type == ListType.HiScores)
			{
				InviteFriends.gameObject.SetActive(true);
				// Y is set absolutely to -0.175 * count + 0.2, so with 4 friends the button sits
				// at y = -0.5; x and z are kept.
				InviteFriends.transform.position = new Vector3(InviteFriends.transform.position.x, (-ScrollSpacing) * facebookFriends.Length + 0.2f, InviteFriends.transform.position.z);
			}
			else if(type == ListType.Prizes)
			{
				InviteFriends2.gameObject.SetActive(true);
				InviteFriends2.transform.position = new Vector3(InviteFriends2.transform.position.x, (-ScrollSpacing) * facebookFriends.Length + 0.2f, InviteFriends2.transform.position.z);
			}
		}
		
		// Fills in run counts for the new prize rows; it does nothing while logged out.
		if(type == ListType.Prizes)
		{
			SetupFriendsRunAmount();
		}
		
		// Adds 0.175 * (friends + 1) + 0.2 to the base, so 4 friends add 1.075. Both scrolls are
		// set on each call, and the second call sets the same values again.
		FriendsScroll.ContentLength = friendsScrollContentLength + (ScrollSpacing * (amountOfFriends + 1) + 0.2f);
		ScoreScroll.ContentLength = ScoreScrollContentLength + (ScrollSpacing * (amountOfFriends + 1) + 0.2f);
	}
	
	private void SetupFriendsRunAmount()
	{
		if(DalvaTra.ZalmeLix.Instance.IsLoggedIn())
		{
			bool randomiseRunAmounts = false;
			
			// Decided once per call, so either every row gets a chance of added runs or none does.
			if(PlayerData.TimeForFriendUpdate())
			{
				randomiseRunAmounts = true;
			}
			
			for(int i = 0; i < PrizeFriendsList.Count; i ++)
			{
				if(randomiseRunAmounts)
				{
					// Random.Range with int bounds excludes the maximum, so num is 0 to 99 and
					// each row has a 30% chance; runsAdding is 0 to 4.
					int num = UnityEngine.Random.Range(0,100);
					
					if(num < 30)
					{
						int runsAdding = UnityEngine.Random.Range(0,5);
						
						PlayerData.SaveFacebookFriendRuns(PrizeFriendsList[i].Id , PlayerData.LoadFacebookFriendRuns(PrizeFriendsList[i].Id) + runsAdding);
					}
				}
				
				int runs = PlayerData.LoadFacebookFriendRuns(PrizeFriendsList[i].Id);
				
				// IF CURRENT USER, USE LIVE RUN DATA
				
				if(PrizeFriendsList[i].Id == DalvaTra.ZalmeLix.Instance.GetCurrentUserId())
				{
					runs = PlayerData.RunsDone;
				}
				
				PrizeFriendsList[i].RunsFrontText.text = runs + "/50 runs";
	        	PrizeFriendsList[i].RunsBackText.text = PrizeFriendsList[i].RunsFrontText.text;
				
				// At 50 or more runs the completion panel is shown, and its button calls
				// CompleteButtonClicked.
				if(runs >= 50)
				{
					PrizeFriendsList[i].RunsPanel.SetActive(false);
					PrizeFriendsList[i].RunsCompletePanel.SetActive(true);
				}
				else
				{
					PrizeFriendsList[i].RunsPanel.SetActive(true);
					PrizeFriendsList[i].RunsCompletePanel.SetActive(false);
				}	
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Refreshed every frame so coins added here or elsewhere show without reopening the menu.
		if(IsPanelShowing())
		{
			TotalCoins.text = GameData.CoinsToSpend.ToString("N0");
			TotalGems.text = GameData.GemsToSpend.ToString("N0");
		}
	}
	
	private bool m_Animating;
	/// <summary>
	/// StartCoroutine runs the body up to its first yield at once, so finishAction runs inside the
	/// StartCoroutine call and m_Animating is already false again by then.
	/// </summary>
	private IEnumerator AnimatedHide(Action finishAction)
	{
		m_Animating = true;
		
		m_Animating = false;
		
		finishAction();
		
		yield break;
	}
	
	public override void OnBackButtonPressed()
	{
		// The device back button takes the same path as the on-screen Back button.
		BackButtonOnClick();
	}
	
	#region UI Callbacks
	
	private void BackButtonOnClick()
	{
		if(!m_Animating)
		{
			GameAudioController.PlayMenuBack();
			StartCoroutine(AnimatedHide(() => {
				NMenuManager.Manager.PopMenu();
			}));
		}
	}
	
	/// <summary>
	/// Runs on OnLoggedIn and from Start. It stores 1 in SignedInToFacebook so later Show calls
	/// skip the connect panel, and it refreshes the totals.
	/// </summary>
	private void HideFacebook()
	{
		PlayerData.SignedInToFacebook = 1;
		FacebookPanel.SetActive(false);
		ConnectButton.gameObject.SetActive(false);
		
		TotalCoins.text = GameData.CoinsToSpend.ToString("N0");
			TotalGems.text = GameData.GemsToSpend.ToString("N0");
	}
	
	private void ConnectButtonOnClick()
	{
		GoogleAnalytics.Instance.LogEvent("Facebook", "Login", "Friends And Leaderboards", 1);
		// The login result is not read here; a successful login raises OnLoggedIn, which runs
		// HideFacebook.
		DalvaTra.ZalmeLix.Instance.Login();
	}
	
	private void GemsCoinsOnClick()
	{
		
	}
	
	private void FriendsOnClick()
	{
		BannerText.text = "Friends";
		
		FriendsScrollObject.SetActive(true);
		ScoreScrollObject.SetActive(false);
		WeeklyScoreScrollObject.SetActive(false);
		
		// Switching tabs resets the list to its top.
		FriendsScroll.SetScrollPercentWithoutEvent(0f);
	}
	
	private void GlobalLeaderboardsOnClick()
	{
		BannerText.text = "Weekly";
		
		FriendsScrollObject.SetActive(false);
		ScoreScrollObject.SetActive(false);
		WeeklyScoreScrollObject.SetActive(true);
	}
	
	private void LocalLeaderboardsOnClick()
	{
		BannerText.text = "Hi-Scores";
		
		FriendsScrollObject.SetActive(false);
		ScoreScrollObject.SetActive(true);
		WeeklyScoreScrollObject.SetActive(false);
		
		ScoreScroll.SetScrollPercentWithoutEvent(0f);
	}
	
	private void InviteFriendsOnClick()
	{
		// Sends an invite with a fixed title and message.
		DalvaTra.ZalmeLix.Instance.InviteAllUsers("Play Bike Blast", "Hey, join me on Bike Blast!");
	}
	
	private void CoinsOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(() => {
				// The string is passed to DisplayShopMenu with the shop type.
				NMenuManager.Manager.DisplayShopMenu(NMenuManager.ShopMenuType.Coins, "Friends and Leaderboards");
			}));
		}
	}
	
	private void GemsOnClick()
	{
		if(!m_Animating)
		{
			StartCoroutine(AnimatedHide(() => {
				NMenuManager.Manager.DisplayShopMenu(NMenuManager.ShopMenuType.Gems, "Friends and Leaderboards");
			}));
		}
	}
	
	private void FreeStuffOnClick()
	{
		if(!m_Animating)
		{
			GameAudioController.PlayMenuForward();
			StartCoroutine(AnimatedHide(() => {
				NMenuManager.Manager.DisplayFreeCoinsGemsMenu();
			}));
		}
	}
	
	#endregion
}
