/*
 * Shows the clubs leaderboard for either today or yesterday. Awake registers for the leaderboard
 * reply and requests the data, and the reply, OnEnable and the switch button each rebuild the view
 * through SetupPlates. SetupPlates fills a reusable pool of rank plates from leaderboard or
 * leaderboardPrev, then builds the player's own club plate separately. Plates are created on
 * demand in InitPlates, reused later, and hidden when there are more plates than clubs. The back
 * button returns to UIClub's main club view.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIClubCompetitiveRanking : MonoBehaviour
{
    [SerializeField]
    private GameObject ClubRankPlatePrefab;
    [SerializeField]
    private UITable LeaderBoardGrid;

    [SerializeField]
    private GameObject childTween;
    [SerializeField]
    private GameObject leaderboardBackground;

    [SerializeField]
    private GameObject backButton;
    [SerializeField]
    private GameObject switchLeaderBoardButton;
    [SerializeField]
    private UILabel ButtonLabel;
    [SerializeField]
    private UILabel HeaderLabel;

    [SerializeField]
    private UIClubRankPlate userClubRankPlater;

    private ClubManager clubManager = null;
    /// <summary>
    /// A pool that only grows; plates beyond the current list are hidden rather than destroyed.
    /// </summary>
    private List<UIClubRankPlate> rankPlates = new List<UIClubRankPlate>();
    /// <summary>
    /// True shows today's rankings, false shows yesterday's; it is reset to true on every enable.
    /// </summary>
    private bool currentLeaderboard = true;

    private void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "OnClubLeaderboardResponse");
        clubManager = MonoSingletonSelfGenerating<ClubManager>.Instance;
        // The reply arrives through OnClubLeaderboardResponse. OnEnable builds plates from
        // whatever data the manager already holds.
        clubManager.GetLeaderboards();
        UIEventListener.Get(switchLeaderBoardButton).onClick += SwitchLeaderBoard;
        // Requires the UIClub singleton to exist when this Awake runs.
        UIEventListener.Get(backButton).onClick += MonoSingleton<UIClub>.Instance.ShowClubInfo;
    }

    private void OnClubLeaderboardResponse(Notification notification)
    {
        // Anything other than a "success" entry set to true opens the popup tagged "ClubsScene",
        // so UIClub's OnNoConnectionPopupEvent handles the player's choice.
        if ((notification.data.Contains("success") && ((bool)notification.data["success"])))
        {
            SetupPlates();
            NGUITools.SetActive(childTween, true);
        }
        else
        {
            D.LogClientError(this.GetType().ToString() + " Failure to sync after LeaderboardSyncCallback.");
            NoConnectionPopup.ShowPopup("ClubsScene");
        }
    }

    private void OnEnable()
    {
        NGUITools.SetActive(leaderboardBackground, true);
        currentLeaderboard = true;
        SetupPlates();
        UpdateGUI();
    }

    void OnDisable()
    {
        NGUITools.SetActive(leaderboardBackground, false);
    }

    private void SetupPlates()
    {
        // Leaves the plates untouched if called outside the clubs scene.
        if (GameLevelLoadLogic.GetCurrentLoadedScene() != Game.GameScenes.clubs)
        {
            D.LogClientError("Error! UIClubCompetitiveRanking: SetupPlates() was called outside of clubs scene!");
            return;
        }

        if(null == clubManager)
        {
            D.LogClientError("Error! clubManager instance reference is null. Attempting to retrieve.");
            clubManager = MonoSingletonSelfGenerating<ClubManager>.Instance;
        }

        if (ClubManager.userClubInfo == null)
        {
            D.LogClientError("Error! ClubManager.userClubInfo is null. Plate data is going to be broken, but this would explain a client error.");
        }

        if (currentLeaderboard)
        {
            UpdatePlates(clubManager.leaderboard);        
        }
        else
        {
            UpdatePlates(clubManager.leaderboardPrev);
        }

        // The player's own plate is built separately, and only from a known club. Today's rank
        // comes from userClubInfo, and yesterday's from clubPrevLeaderboardRank.
        if (ClubManager.userClubInfo == null)
            return;
        decimal yourClubScore = currentLeaderboard ? ClubManager.userClubInfo.score : ClubManager.userClubInfo.prevScore;
        int yourClubRank = currentLeaderboard ? ClubManager.userClubInfo.rank : clubManager.clubPrevLeaderboardRank;
        // The gold on the player's plate is looked up from the rank shown, so today's and
        // yesterday's views can show different rewards.
        decimal yourClubGold = clubManager.getClubRankReward(yourClubRank);
        ClubStat yourClub = new ClubStat(string.Empty, yourClubRank, ClubManager.userClubInfo.name, yourClubScore, true, yourClubGold);
        userClubRankPlater.Init(yourClub);
    }

    /// <summary>
    /// Does nothing without a grid or a list. For example, 12 clubs with a pool of 20 plates
    /// initialise the first 12 and hide the other 8.
    /// </summary>
    public void UpdatePlates(List<ClubStat> clubsList)
    {
        if (!LeaderBoardGrid)
        {
            return;
        }

        if (null == clubsList)
            return;

        int clubCount = clubsList.Count;

        InitPlates(clubCount);

        for (int i = 0; i < rankPlates.Count; i++)
        {
            if (i < clubCount)
            {
                rankPlates[i].Init(clubsList[i]);
                NGUITools.SetActive(rankPlates[i].gameObject, true);
            }
            else
            {
                NGUITools.SetActive(rankPlates[i].gameObject, false);
            }
        }

        LeaderBoardGrid.Reposition();
    }

    /// <summary>
    /// Adds plates only up to the requested count; a name like "007_ClubRankPlate" holds the
    /// zero-padded index.
    /// </summary>
    public void InitPlates(int CountList)
    {
        if (rankPlates.Count >= CountList) return;
        
        for (int i = rankPlates.Count; i < CountList; ++i)
        {
            UIClubRankPlate rankPlater = NGUITools.AddChild(LeaderBoardGrid.gameObject, ClubRankPlatePrefab).GetComponent<UIClubRankPlate>();
            rankPlater.name = i.ToString("000") + "_ClubRankPlate";
            rankPlates.Add(rankPlater);
        }
        LeaderBoardGrid.Reposition();
    }

    public void SwitchLeaderBoard(GameObject sender)
    {
        currentLeaderboard = !currentLeaderboard;
        SetupPlates();
        UpdateGUI();
    }

    /// <summary>
    /// The button label always names the other board, and the header names the one currently shown.
    /// </summary>
    public void UpdateGUI()
    {
        if (!currentLeaderboard)
        {
            ButtonLabel.text = Localization.Localize("current_rankings", "Current Rankings");
            HeaderLabel.text = Localization.Localize("yesterday_results", "Yesterday's Results");
        }
        else
        {
            ButtonLabel.text = Localization.Localize("yesterday_results", "Yesterday's Results");
            HeaderLabel.text = Localization.Localize("todays_rankings", "Today's Club Rankings");
        }
    }
}
