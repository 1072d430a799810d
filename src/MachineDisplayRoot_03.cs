/*
 * Drives one machine's lobby button. It holds the machine's name, its button state and its
 * download status, and it turns on the labels, banners and buttons that match that state.
 * updateButtonDisplay is the main path: it clears every child when the state or download flag has
 * changed, then shows either the download view or the objects for the state, and finally calls
 * onUpdate or softUpdate on each non-null MachineDisplay in updateListeners. Setting
 * DownloadProgress redraws the progress bar only while that bar is active.
 */
using UnityEngine;

public class MachineDisplayRoot_03 : MonoBehaviour
{
	private string machineName;
	/// <summary>
	/// Setting the name also renames the GameObject with a "MachineDisplayRoot_" prefix and copies
	/// the name into each non-null listener, so listeners that build sprite names or save keys from
	/// machineName see the new value. updateListeners must be assigned before the first set.
	/// </summary>
	public string MachineName
	{
		get
		{
			return machineName;
		}
		set
		{
			machineName = value;
			base.name = "MachineDisplayRoot_" + machineName;

			for (int i = 0, mls = updateListeners.Length; i < mls; i++)
			{
				if(updateListeners[i] != null)
				{
					updateListeners[i].machineName = MachineName;
				}
			}
		}
	}

	/// <summary>
	/// Holds the last state passed to updateButtonDisplay, which compares it with the next request
	/// to decide whether every child must be hidden first.
	/// </summary>
	public MachineStateManager_03.MachineButtonState currentState { get; private set; }

	public GameObject t_comingSoonLabel; 
	public GameObject t_vipEarlyAccessLabel; 
	public GameObject t_freePreviewLabel; 
	public GameObject t_bigWinCollection; 
	public GameObject t_limitedTimeEventLabel; 

	public GameObject c_popOutYellowBanner; 
	public GameObject c_staticYellowBanner; 
	public GameObject c_vipBadge; 
	public GameObject c_leftLockSquare; 
	public GameObject c_vipLeftLockSquare; 

	public GameObject b_jackpot; 
	public GameObject b_addToCalendar; 
	public GameObject b_infoButton; 
	public GameObject b_downloadButton;
	public GameObject b_commingSoonDownloading; 
	public GameObject b_limitedTimeEvent;
	
	public GameObject b_downloadProgress;
	public UISlider b_downloadProgress_slider;
	public UILabel b_downloadProgress_label;



    public MachineDisplay[] updateListeners;

	public bool machineStateChanged = false;

	public System.Action<MachineStateManager_03.MachineButtonState> onUpdate = _ => {};

	private bool lastDownloadingState = false;

	

	private bool downloading = false;
	public bool Downloading
	{
		get { return downloading; }
		set {
			lastDownloadingState = downloading;	
			downloading = value;
			
			// Only a change to true raises machineStateChanged; setting the flag to false leaves
			// it as it was.
			if(downloading)
				machineStateChanged = true;	
			
		}
	}

	private bool awaitingDownload = false;
	public bool AwaitingDownload
	{
	    get { return awaitingDownload; }
	    set { awaitingDownload = value;  }
	}

	private float downloadProgress = 0f;
	public float DownloadProgress
	{
		get
		{
			return downloadProgress;
		}

		set
		{
			downloadProgress = value;

			UpdateDownloadProgress();
		}
	}

	private void hideAll()
	{
		t_comingSoonLabel.SetActive(false); 
		t_vipEarlyAccessLabel.SetActive(false); 
		t_freePreviewLabel.SetActive(false); 
		t_bigWinCollection.SetActive(false); 
		t_limitedTimeEventLabel.SetActive(false); 
		
		c_popOutYellowBanner.SetActive(false); 
		c_staticYellowBanner.SetActive(false); 
		c_vipBadge.SetActive(false); 
		c_leftLockSquare.SetActive(false); 
		// The VIP lock square is optional and null-checked, unlike the other children, which must
		// all be assigned.
		if(c_vipLeftLockSquare) c_vipLeftLockSquare.SetActive(false);
		
		
		b_jackpot.SetActive(false); 
		b_addToCalendar.SetActive(false); 
		b_infoButton.SetActive(false); 
		b_downloadButton.SetActive(false); 
		b_commingSoonDownloading.SetActive(false); 
		b_limitedTimeEvent.SetActive(false);
		
		b_downloadProgress.SetActive(false);		
	}

	/// <summary>
	/// Only turns on one of the two buttons and never turns off the other, so it depends on hideAll
	/// having run after a state or download change.
	/// </summary>
	private void ToggleInfoOrDownloadButton()
	{
	    if (awaitingDownload)
                b_downloadButton.SetActive(true);
            else
                b_infoButton.SetActive(true);
	}
	
	private void UpdateDownloadProgress()
	{
		// Progress set while the bar is hidden is stored but not drawn until the next assignment
		// after the bar becomes visible.
		if(!b_downloadProgress.activeSelf) return;

		b_downloadProgress_slider.sliderValue = downloadProgress;
		// Rounds the fraction to a whole percent: 0.456 gives 45.6, which is formatted as "46%".
		b_downloadProgress_label.text = string.Format("{0}%", (downloadProgress*100f).ToString("0"));
	}

	public void updateButtonDisplay()
	{
		updateButtonDisplay(currentState);
	}
	
    public void updateButtonDisplay(MachineStateManager_03.MachineButtonState state, bool softUpdate = false)
	{
		// HACK - NO UPDATES IN TITLE SCREEN
		if(GameLevelLoadLogic.GetCurrentLoadedScene() != SceneNames.SceneName.LOBBY_SCENE)
			return;
	
		// Children are hidden only when something changed; repeating the same state turns the same
		// objects on again, so nothing is cleared. After Downloading flips from false to true,
		// lastDownloadingState stays false until the next assignment, so every call in between
		// hides everything again.
		if(currentState != state || lastDownloadingState != Downloading)
		{
			hideAll();
		}
		currentState = state;



		// While downloading, the state switch is skipped and only the coming-soon label, the
		// downloading button and the progress bar are shown.
		if(Downloading)
		{
			// The coming-soon label is left off when SlotsApp.game is this one game value.
			if(SlotsApp.game != GlobalGameNames.GameNames.BejeweledUMG)
			{
				t_comingSoonLabel.SetActive(true); 
			}
			b_commingSoonDownloading.SetActive(true); 
			b_downloadProgress.SetActive(true);
		}
		else
		{
			// A state with no case here shows nothing beyond what survived hideAll.
			switch (state)
			{
				case MachineStateManager_03.MachineButtonState.available:
				{
					 t_bigWinCollection.SetActive(true); 
					 b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();

					break;
				}
				
				case MachineStateManager_03.MachineButtonState.freePreview:
				{
					 t_freePreviewLabel.SetActive(true); 
					 c_staticYellowBanner.SetActive(true); 
					 c_leftLockSquare.SetActive(true); 
					 b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();
					
					break;
				}
				
				case MachineStateManager_03.MachineButtonState.lockedLevel:
				{
					 t_bigWinCollection.SetActive(true); 
					 c_leftLockSquare.SetActive(true);
					 c_popOutYellowBanner.SetActive(true); 
					 b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();

					break;
				}
				
				case MachineStateManager_03.MachineButtonState.lockedVipLevel:
				{
					 t_bigWinCollection.SetActive(true); 
					 if(c_vipLeftLockSquare) c_vipLeftLockSquare.SetActive(true);
					 b_jackpot.SetActive(true);                    
					 ToggleInfoOrDownloadButton();
					
					break;
				}
				
				case MachineStateManager_03.MachineButtonState.availableWMachineLevel:
				{
					b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();
					
					break;
				}
				
				// Both limited-time states show only the event label and button, with no jackpot
				// and no info or download button.
				case MachineStateManager_03.MachineButtonState.limitedTimeEventLocked:
				case MachineStateManager_03.MachineButtonState.limitedTimeEventAvailable:
				{
					 t_limitedTimeEventLabel.SetActive(true); 
					 b_limitedTimeEvent.SetActive(true); 
					
					break;
				}
				
				case MachineStateManager_03.MachineButtonState.vipEarlyAccessAvailable:
				{
					 t_vipEarlyAccessLabel.SetActive(true); 
					 c_vipBadge.SetActive(true); 
					 b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();

					break;
				}
				
				case MachineStateManager_03.MachineButtonState.lockedCommingSoon:
				case MachineStateManager_03.MachineButtonState.vipEarlyAccessLocked:
				{
					 t_vipEarlyAccessLabel.SetActive(true); 
					 c_vipBadge.SetActive(true); 
					 c_popOutYellowBanner.SetActive(true);
					 b_jackpot.SetActive(true); 
					 ToggleInfoOrDownloadButton();

					break;
				}
				
				case MachineStateManager_03.MachineButtonState.vipLocked:
				case MachineStateManager_03.MachineButtonState.vipLevelAvailable:
				{
					 t_bigWinCollection.SetActive(true);
					 // Here the VIP lock square is turned off rather than on, so vipLocked and
					 // vipLevelAvailable show no lock.
					 if(c_vipLeftLockSquare) c_vipLeftLockSquare.SetActive(false);
					 b_jackpot.SetActive(true);
					 ToggleInfoOrDownloadButton();
					
					break;	
				}
				
				case MachineStateManager_03.MachineButtonState.vipAvailable:
				{
					t_bigWinCollection.SetActive(true);
					c_vipBadge.SetActive(true);
					c_popOutYellowBanner.SetActive(true);
					b_jackpot.SetActive(true);
					ToggleInfoOrDownloadButton();

					break;					
				}

			}			
		}               

		// Listeners receive the requested state, whether or not a download is in progress.
		for (int i = 0, mls = updateListeners.Length; i < mls; i++)
		{
			if(updateListeners[i] != null)
			{
				// The flag only chooses which listener method is called; what each does depends on
				// the listener. For example, MachineSprite skips reloading its texture on
				// softUpdate.
				if(softUpdate)
				{
					updateListeners[i].softUpdate(state);
				}
				else
				{
					updateListeners[i].onUpdate(state);
				}
			}
		}
	}
}
