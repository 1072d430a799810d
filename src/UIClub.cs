/*
 * Drives the clubs scene screen: on enable it either shows a club queued through LoadExternalClub
 * or asks ClubManager to sync the user's own club, showing a loading overlay and an 8-second
 * timeout coroutine while it waits. Replies arrive as NotificationCenter messages, and
 * OnClubSyncResponse hides the overlay, cancels the timeout, picks the visited or the user's club
 * info according to isVisitingClub, and calls UpdateInfo. UpdateInfo fills the labels, the XP
 * slider, the member and chat boards, the challenge buttons and the reward plates. Failures and
 * lost connectivity go through NoConnectionPopup tagged "ClubsScene", whose button events come
 * back to OnNoConnectionPopupEvent. Reward collection and challenge results refresh the one
 * visible reward plate through UpdateRewardsPlates.
 */
using System.Collections;
using UnityEngine;

public class UIClub : MonoSingleton<UIClub>
{
    private const string clubNameKey = "MyClubName";
    
	public UILabel clubNameLabel;
    public UILabel tickXPLabel;
    public UILabel milestoneLevel;
	public UILabel xpStartRangeLabel;
	public UILabel xpEndRangeLabel;
    public TweenSlider xpSlider;

    [Header("Club Buttons")]
    [SerializeField] GameObject[] clubRankButtons;
    /// <summary>
    /// Every label in this array receives the same ordinal text for the current club's rank.
    /// </summary>
    [SerializeField] UILabel[] clubRankNumberLabels = null;
    [SerializeField] GameObject clubNoChallengeGroup = null;
    [SerializeField] GameObject clubChallengeGroup = null;
    [SerializeField] ChallengeStatus clubChallengeStatus = null;
    [SerializeField] GameObject backButton = null;
    [SerializeField] GameObject[] clubToggleTabsButtons = null;
	/// <summary>
	/// Overlay shown while a ClubManager request is pending; OnClubSyncResponse hides it, whether
	/// the request succeeded, failed or timed out.
	/// </summary>
	[SerializeField] private GameObject spinnyLoadyScreen = null;

    [Header("Reward Plates")]
    [SerializeField]
    private GameObject rewardGroup = null;
    [SerializeField]
    private WelcomeBonusPlate welcomeBonusPlate = null;
    [SerializeField]
    private ClubBonusPlate clubReward = null;
    [SerializeField]
    private MilestonePlate milestonePlateGO = null;
    [SerializeField]
    private ClubsChallengeStatusPlate clubsChallengeStatusPlate = null;

    [Header("Clubs Scene Elements")]
    [SerializeField]
    private JoinClub joinClub = null;
    [SerializeField]
    private GameObject myMembersBoard = null;
    [SerializeField]
    private GameObject otherMembersBoard = null;
    [SerializeField]
    private UIClubsBoard membersClubBoard = null;
    [SerializeField]
    private UIClubsChatBoard chatClubBoard = null;
    [SerializeField]
    private GameObject clubMembersChatParent = null;
    [SerializeField]
    private GameObject[] clubMembersTabSectionObjects = null;
    [SerializeField]
    private GameObject clubMembersTabButton = null;
    [SerializeField]
    private UILabel chatNotificationsCountLabel = null;
    [SerializeField]
    private GameObject clubMain = null;
    [SerializeField]
    private GameObject clubsRanking = null;
    [SerializeField]
    private GameObject currencyPlayerStats = null;

    private ClubManager clubManager;

    /// <summary>
    /// Stays null until a sync succeeds or ShowClub opens the user's own club; UpdateInfo does
    /// nothing while it is null.
    /// </summary>
    public ClubInfo currentClubInfo { get; private set; }
    /// <summary>
    /// Set before each request so that OnClubSyncResponse knows whether to read visitedClubInfo or
    /// userClubInfo.
    /// </summary>
    private bool isVisitingClub;
    /// <summary>
    /// Static, so a club id queued before this screen exists is still there when OnEnable calls
    /// ShowUserClub, which consumes it once.
    /// </summary>
    private static string loadClubId = null;

    private int id = 11632;

    private int rank;
    private decimal oldXp;
    private int level;
    private int members;
    private UIAtlas avatarAtlas;

    void Awake()
    {
        // Every rank button opens the ranking view.
        for (int i = 0; i < clubRankButtons.Length; i++)
        {
            UIEventListener.Get(clubRankButtons[i]).onClick += ShowClubsRanking;
        }

        // The array needs at least two entries: index 0 is the members tab and index 1 is the chat
        // tab.
        UIEventListener.Get(clubToggleTabsButtons[0]).onClick += ShowClubMembers;
        UIEventListener.Get(clubToggleTabsButtons[1]).onClick += ShowClubChat;

        // The three registered names match the handler methods below, and OnDestroy removes the
        // same three.
        NotificationCenter.DefaultCenter.AddObserver(this, "OnClubSyncResponse");

        NotificationCenter.DefaultCenter.AddObserver(this, "OnNoConnectionPopupEvent");

        NotificationCenter.DefaultCenter.AddObserver(this, "OnClubWallPostResponse");

        clubManager = MonoSingletonSelfGenerating<ClubManager>.Instance;
    }

    void OnEnable()
    {
       // Runs on every activation, so the club data is requested again each time the screen is
       // shown.
       ShowUserClub();
       NotificationCenter.DefaultCenter.PostNotification(this, "OnMachinesRepositioned");
    }

    void OnDestroy()
    {
        StopAllCoroutines();
        NotificationCenter.DefaultCenter.RemoveObserver(this, "OnClubSyncResponse");
        NotificationCenter.DefaultCenter.RemoveObserver(this, "OnNoConnectionPopupEvent");
        NotificationCenter.DefaultCenter.RemoveObserver(this, "OnClubWallPostResponse");
    }

    /// <summary>
    /// Fallback when no reply arrives: it calls OnClubSyncResponse with no notification, which
    /// counts as failure and shows the popup. Any reply that arrives first calls StopAllCoroutines,
    /// which cancels this timer.
    /// </summary>
    IEnumerator TimeOutAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        Debug.LogWarning("Clubs didn't sync after waiting " + seconds + " seconds.");
        OnClubSyncResponse();
    }
    public void ShowUserClub()
    {
        // A queued external club takes priority. The id is cleared before ShowClub so it is shown
        // only once, although ShowClub queues it again when offline.
        if (!string.IsNullOrEmpty(loadClubId))
        {
            string clubId = loadClubId;
            loadClubId = null;
            ShowClub(clubId);
            return;
        }
        if (!CheckReachability())
            return;
        isVisitingClub = false;
        clubManager.sync(false, 0);

        // The overlay and timeout are only started when the manager does not already report a
        // successful sync.
        if (!clubManager.responseSuccessSync)
        {
            NGUITools.SetActive(spinnyLoadyScreen, true);

            StartCoroutine(TimeOutAfterSeconds(8));
        }
    }

    public static void LoadExternalClub(string publicId)
    {
        loadClubId = publicId;
    }

    /// <summary>
    /// Another club's id starts a GetClubInformation request, whose reply comes through
    /// OnClubSyncResponse with isVisitingClub true. The user's own id is shown at once from the
    /// cached userClubInfo, with no request.
    /// </summary>
    public void ShowClub(string publicId)
    {
        // Switches back from the ranking view first, so the club view is active whichever branch
        // follows.
        ShowClubInfo();
        if (publicId != ClubManager.userClubInfo.publicId)
        {
            // Offline, the id stays pending so the popup's retry shows this club again.
            if (!CheckReachability())
            {
                loadClubId = publicId;
                return;
            }
            isVisitingClub = true;
            clubManager.GetClubInformation(publicId);
            NGUITools.SetActive(spinnyLoadyScreen, true);
            StartCoroutine(TimeOutAfterSeconds(8));
        }
        else
        {
            isVisitingClub = false;
            currentClubInfo = ClubManager.userClubInfo;
            UpdateInfo();

            if (currentClubInfo != null)
                NavigationTracker.Instance.AddScreen(ScreenType.ClubScene, currentClubInfo.publicId, ProfileTab.Profile);
            
            // The daily report opens after a 2.7-second delay, and only for players who are not
            // new to clubs and only after a rollover.
            if(!ClubManager.UserIsClubsNoob && ClubManager.hasRolledOver)
                AsyncExecution.Instance.Async(ShowClubsReport, 2.7f);
        }
    }

    /// <summary>
    /// Joins the club currently being visited; nothing happens when offline or when the visited
    /// club info or its id is missing.
    /// </summary>
    public void JoinClub()
    {
        if (!CheckReachability())
            return;
        if (ClubManager.visitedClubInfo == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(ClubManager.visitedClubInfo.publicId))
        {
            return;
        }

        // Cleared so that the reply loads userClubInfo, which should then be the joined club.
        isVisitingClub = false;
        clubManager.JoinClub(ClubManager.visitedClubInfo.publicId);
        NGUITools.SetActive(spinnyLoadyScreen, true);
        StartCoroutine(TimeOutAfterSeconds(8));
    }

    public void OnClubSyncResponse(Notification notification = null)
    {
        // Catches a component that Unity has already destroyed but that still receives
        // notifications; it unregisters and removes itself instead of touching the dead UI.
        if (null == transform || null == gameObject)
        {
            Debug.LogError("UIClub.cs is a ghost MonoBehaviour! Halting all functionality and destroying this script. (Removing notification observers did not help my spirit rest in peace.)");
            StopAllCoroutines();
            NotificationCenter.DefaultCenter.RemoveObserver(this, "OnClubSyncResponse");
            NotificationCenter.DefaultCenter.RemoveObserver(this, "OnNoConnectionPopupEvent");
            NotificationCenter.DefaultCenter.RemoveObserver(this, "OnClubWallPostResponse");
            Destroy(this);
            return;
        }

        bool success = false;
        string errorMsg = null;
        string message = null;
        // Success needs a notification whose data holds a "success" entry set to true; the
        // timeout's null notification and a missing key both count as failure.
        if (notification != null && notification.data != null
            && notification.data.Contains("success"))
        {
            success = (bool) notification.data["success"];
            errorMsg = notification.data.ContainsKey("error") ? notification.data["error"].ToString() : null;
        }

        // Cancels the pending timeout along with any other coroutine on this component.
        StopAllCoroutines();
        NGUITools.SetActive(spinnyLoadyScreen, false);

        if (success)
        {
            if (isVisitingClub)
            {
                currentClubInfo = ClubManager.visitedClubInfo;
            }
            else
            {
                currentClubInfo = ClubManager.userClubInfo;
            }
            UpdateInfo();
        }
        else
        {
            // Only the exact error "Club is full" gets a localized message; every other failure
            // opens the popup with a null message.
            if (!string.IsNullOrEmpty(errorMsg) && errorMsg.Equals("Club is full"))
            {
                message = Localization.Localize("club_is_full", "Club is Full");
            }
            ShowFailure(message);
        }
    }

    void OnDisable()
    {
       // Tells listeners to refresh player stats whenever the club screen is hidden.
       NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
    }

    /// <summary>
    /// Offline means the device has no network, there is no ApiRequester, or it reports itself
    /// unreachable. The popup is shown here, so callers only need to return on false.
    /// </summary>
    bool CheckReachability()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable
            || App.ApiRequester == null || !App.ApiRequester.Reachable())
        {
            ShowFailure();
            return false;
        }
        return true;
    }

    void ShowFailure(string message = null)
    {
        NoConnectionPopup.ShowPopup("ClubsScene", message);
    }

    public void OnNoConnectionPopupEvent(Notification n)
    {
        // Events from popups of any other origin are ignored.
        if (!n.data["origin"].ToString().Equals("ClubsScene"))
            return;
        int which = (int) n.data["event"];
        // Event 1 reloads the club through ShowUserClub after 0.2 seconds; event 0 unloads unused
        // assets and loads the main menu scene, named from gamePathName plus "_MainMenu". Any
        // other value does nothing.
        if (which == 1)
        {
            Invoke("ShowUserClub", .2f);
        }
        else if (which == 0)
        {
            Resources.UnloadUnusedAssets();
            SLCWrapper.LoadLevel(App.Configuration.appConfig.gamePathName + "_MainMenu");
        }
    }

    IEnumerator ShowBackButton()
    {
        yield return new WaitForSeconds(1f);
        NGUITools.SetActive(backButton, true);
    }

	void UpdateInfo() {
        if (currentClubInfo == null)
            return;

        // Visited clubs are added to navigation here; the user's own club is added in ShowClub.
        if (isVisitingClub)
            NavigationTracker.Instance.AddScreen(ScreenType.ClubScene, currentClubInfo.publicId, ProfileTab.Profile);

        clubNameLabel.text = currentClubInfo.name;
        milestoneLevel.text = clubManager.getMilestoneFromClubsScore(currentClubInfo.score).ToString();

        if(tickXPLabel != null)
            tickXPLabel.text = MetricSystem.Abbreviate(currentClubInfo.score, 2, true, false, 10000M);
        oldXp = currentClubInfo.score;
        decimal score = currentClubInfo.score;

        // Progress is the share of the current band already earned. For example, with a last
        // threshold of 1000, a next threshold of 5000 and a score of 2000, it is 1000 / 4000 =
        // 0.25, and the slider tweens from 0 to that value.
        float sliderProgress = (float)(score - clubManager.lastThreshold(score)) / (float)(clubManager.nextThreshold(score) - clubManager.lastThreshold(score));
        xpSlider.DoTweenSlider(0, sliderProgress, 1);
        xpStartRangeLabel.text = kFormat((int)clubManager.lastThreshold(score));
        xpEndRangeLabel.text = kFormat((int)clubManager.nextThreshold(score));

        for (int i = 0; i < clubRankNumberLabels.Length; i++)
        {
            clubRankNumberLabels[i].text = Ordinal.GetOrdinalFormat(currentClubInfo.rank);
        }

        // The board shown for the previous club is hidden before switching between the own-club
        // and other-club boards.
        if (membersClubBoard != null)
            NGUITools.SetActive(membersClubBoard.gameObject, false);

        membersClubBoard = currentClubInfo.isUserClub ? myMembersBoard.GetComponent<UIClubsBoard>() : otherMembersBoard.GetComponent<UIClubsBoard>();
        membersClubBoard.RefreshDisplay();
        chatClubBoard.RefreshDisplay();

        // New posts are cleared only if the chat board is still open for the user's own club; this
        // check has to come before the next step hides the chat.
        if (chatClubBoard.gameObject.activeSelf == true && currentClubInfo.isUserClub == true)
        {
            ClubManager.ClearNewClubPosts(currentClubInfo);
        }

        NGUITools.SetActive(chatClubBoard.gameObject, false);
        NGUITools.SetActive(membersClubBoard.gameObject, true);
        // Checks the members tab so the tab state matches the board that is now visible.
        clubMembersTabButton.GetComponent<UICheckbox>().isChecked = true;

		// Section 0 belongs to the user's own club, section 1 to other clubs.
		NGUITools.SetActive(clubMembersTabSectionObjects[0], currentClubInfo.isUserClub);
		NGUITools.SetActive(clubMembersTabSectionObjects[1], !currentClubInfo.isUserClub);

        SetClubChallengeButtons();

        NGUITools.SetActive(rewardGroup, currentClubInfo.isUserClub);
        NGUITools.SetActive(joinClub.gameObject, !currentClubInfo.isUserClub);
        SetChatNotificationLabel();

        // The user's own club rebuilds its reward list, while another club fills the join panel
        // instead.
        if (currentClubInfo.isUserClub)
        {
            SetBonus();
        }
        else
        { // visit external club
            joinClub.SetupClubDetails();
        }
    }
	
    /// <summary>
    /// The badge is blank for other clubs and when there are no new posts.
    /// </summary>
    private void SetChatNotificationLabel() {
        if (!currentClubInfo.isUserClub)
        {
            chatNotificationsCountLabel.text = string.Empty;
        }
        else 
        {
			int newPostsCount = ClubManager.NewClubPosts(currentClubInfo);
            chatNotificationsCountLabel.text = newPostsCount > 0 ? newPostsCount.ToString() : string.Empty;
        }
    }

    /// <summary>
    /// Clears the reward list and rebuilds it in a fixed order: yesterday's milestones, MVP, top
    /// club rank, then today's milestones. Each reward is added only when its available amount is
    /// above zero.
    /// </summary>
    void SetBonus()
    {
        clubReward.ClearRewards();
        // yesterday's milestones
        if (clubManager.availablePrevClubMilestoneBonus > 0)
        {
            int min = clubManager.getMilestoneFromClubsScore(clubManager.prev_collected_milestone);
            int max = clubManager.getMilestoneFromClubsScore(clubManager.prev_total_milestone);
            // Milestone levels run from the collected one up to, but not including, the total. If
            // the collected score maps to milestone 3 and the total to 6, entries are added for 3,
            // 4 and 5.
            for (int i = min; i < max; i++)
            {
                decimal reward = clubManager.getRewardForMilestone(i);
                clubReward.AddReward(ClubRewardType.YESTERDAY_MILESTONE, reward, i);
            }
        }

        // MVP
        if (clubManager.availableClubMvpBonus > 0)
        {
            clubReward.AddReward(ClubRewardType.MVP, clubManager.availableClubMvpBonus, ClubManager.userClubInfo.userMemberInfo.prevRank);
        }
        // Top club
        if (clubManager.availableClubRankBonus > 0)
        {
            clubReward.AddReward(ClubRewardType.TOP_CLUB_RANK, clubManager.availableClubRankBonus, clubManager.clubPrevLeaderboardRank);
        }

        // Milestone
        if (clubManager.availableClubMilestoneBonus > 0)
        {
            int min = clubManager.getMilestoneFromClubsScore(clubManager.curr_collected_milestone);
            int max = clubManager.getMilestoneFromClubsScore(clubManager.curr_total_milestone);
            for (int i = min; i < max; i++)
            {
                decimal reward = clubManager.getRewardForMilestone(i);
                clubReward.AddReward(ClubRewardType.MILESTONE, reward, i);
            }
        }
        UpdateRewardsPlates();
    }

    /// <summary>
    /// Makes the currency stats visible, then forwards the claim to the ClubManager call for its
    /// type. Only the two milestone types use milestoneLevel, and any other type just refreshes the
    /// plates.
    /// </summary>
    public void HandleClubBonusCollect(ClubRewardType rewardType, int milestoneLevel=-1)
    {
        NGUITools.SetActive(currencyPlayerStats, true);
        switch (rewardType)
        {
            case ClubRewardType.WELCOME:
                clubManager.ClubsWelcomeBonusCollect();
                break;
            case ClubRewardType.YESTERDAY_MILESTONE:
                clubManager.collectYesterdayClubMilestoneBonus(milestoneLevel);
                break;
            case ClubRewardType.TOP_CLUB_RANK:
                clubManager.collectClubRankBonus();
                break;
            case ClubRewardType.MILESTONE:
                clubManager.collectClubMilestoneBonus(milestoneLevel);
                break;
            case ClubRewardType.MVP:
                clubManager.collectClubMvpBonus();
                break;
        }

        UpdateRewardsPlates();
    }

    /// <summary>
    /// Credits are added only on a win, but the reward is marked collected either way, so the
    /// challenge status plate goes away after this.
    /// </summary>
    public void HandleChallengerResultDone(bool win, decimal amount)
    {
        if (win)
        {
            NGUITools.SetActive(currencyPlayerStats, true);
            App.Player.AddCredits(amount, "ClubsReward");
        }
        ChallengeManager.Instance.SaveChallengeRewardCollected();
        UpdateRewardsPlates();
    }

    /// <summary>
    /// Shows at most one plate, in this priority: the welcome bonus for players new to clubs, then
    /// challenge status while its reward is uncollected, then club rewards when any are pending,
    /// and otherwise the milestone plate.
    /// </summary>
    private void UpdateRewardsPlates()
    {
        //Hide all Cards to prep for new Cards
        NGUITools.SetActive(this.clubReward.gameObject, false);
        NGUITools.SetActive(this.milestonePlateGO.gameObject, false);
        NGUITools.SetActive(this.welcomeBonusPlate.gameObject, false);
        NGUITools.SetActive(this.clubsChallengeStatusPlate.gameObject, false);
        if (ClubManager.UserIsClubsNoob)
        {
            NGUITools.SetActive(this.welcomeBonusPlate.gameObject, true);
        }
        else if (!ChallengeManager.Instance.getChallengerRewardCollected())
        {
            NGUITools.SetActive(this.clubsChallengeStatusPlate.gameObject, true);
        }
        else if (this.clubReward.pendingRewards > 0)
        {
            this.clubReward.SetInfo();
            NGUITools.SetActive(this.clubReward.gameObject, true);
        }
        else
        {
            NGUITools.SetActive(this.milestonePlateGO.gameObject, true);
        }
    }

    /// <summary>
    /// Needs connectivity; it hides the club view and the members/chat area and shows the ranking.
    /// </summary>
    public void ShowClubsRanking(GameObject sender = null)
    {
        if (!CheckReachability()) return;
        NGUITools.SetActive(clubMain, false);
		NGUITools.SetActive(clubMembersChatParent, false);
        NGUITools.SetActive(clubsRanking, true);
    }

    /// <summary>
    /// Reverses ShowClubsRanking; the ranking screen's back button also calls this.
    /// </summary>
    public void ShowClubInfo(GameObject sender = null)
    {
        NGUITools.SetActive(clubMain, true);
		NGUITools.SetActive(clubMembersChatParent, true);
        NGUITools.SetActive(clubsRanking, false);
    }

    public void ShowClubMembers(GameObject sender = null)
    {
        NGUITools.SetActive(membersClubBoard.gameObject, true);
        NGUITools.SetActive(chatClubBoard.gameObject, false);
    }

    public void ShowClubChat(GameObject sender = null)
    {
        // The posts come back later through OnClubWallPostResponse, which clears the badge.
        MonoSingletonSelfGenerating<ClubManager>.Instance.GetClubWallPosts(currentClubInfo.publicId);


        if (currentClubInfo.isUserClub == true)
        {
            ClubManager.ClearNewClubPosts(currentClubInfo);
        }

        NGUITools.SetActive(membersClubBoard.gameObject, false);
        NGUITools.SetActive(chatClubBoard.gameObject, true);
    }

    public void OnClubWallPostResponse(Notification notification = null)
    {
        // New-post counts are tracked only for the user's own club, so for other clubs the reply
        // changes nothing here.
        if (currentClubInfo.isUserClub == true)
        {
            ClubManager.ClearNewClubPosts(currentClubInfo);
            SetChatNotificationLabel();
        }
    }

    string CustomFormatClubName(string clubName)
    {
        int spaceIndex = clubName.IndexOf(" ");

        if (spaceIndex < 0)
        {
            return clubName;
        }

        return clubName.Substring(0, spaceIndex) + "\n" + clubName.Substring(spaceIndex + 1);
    }

    /// <summary>
    /// Amounts of 10000 and above are cut to whole thousands with a K: 12999 becomes "12K", while
    /// 9999 stays "9999".
    /// </summary>
    string kFormat(int amount)
    {
        if (amount >= 10000)
            return (amount / 1000).ToString() + 'K';
        return amount.ToString();
    }

    private void UpdatePlayerStats()
    {
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
    }

    private void HideCurrencyStats()
    {
        NGUITools.SetActive(currencyPlayerStats, false);
    }

    private void SetClubChallengeButtons()
    {
		Challenge challenge = ChallengeManager.Instance.GetCurrentChallenge();

		if (challenge != null)
        {
            NGUITools.SetActive(clubNoChallengeGroup, false);
			// The status shows the leading state only when the club's score is strictly higher
			// than the opponent's; a tie counts as not leading.
			clubChallengeStatus.ChangeStatusUI(challenge.clubScore > challenge.oppoClubScore);
            NGUITools.SetActive(clubChallengeGroup, true);
        }
        else
        {
            NGUITools.SetActive(clubNoChallengeGroup, true);
            NGUITools.SetActive(clubChallengeGroup, false);
        }
    }

    /// <summary>
    /// Runs through AsyncExecution after the delay set in ShowClub.
    /// </summary>
    private void ShowClubsReport()
    {
        ConnectionlessPopupManager.EnableWindow<UIClubsDailyReport>(ConnectionlessPopupManager.WindowIDs.ClubDailyReport, true);
    }
}
