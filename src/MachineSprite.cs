/*
 * Shows the machine's art on the attached UISprite. It picks a sprite named after machineName,
 * with a "_title" suffix when isTitle is set, from the sprite's current atlas, and greys it out
 * while the machine is VIP-level locked or downloading. onUpdate reloads the sprite and the tint;
 * softUpdate only re-tints.
 */
using UnityEngine;

//this must be attached to a UISprite
public class MachineSprite : MachineDisplay
{
    private UISprite _machineSprite;
	private UISprite machineSprite
	{
		get
		{
			if(_machineSprite == null)
			{
				_machineSprite = GetComponent<UISprite>();
			}
			return _machineSprite;
		}
	}

	[SerializeField] private bool isTitle = false;
	private Color LOCKED_TINT = new Color(0.5f, 0.5f, 0.5f); 
	[SerializeField] private bool disableIfEmpty = true;
	private bool titleDepthRaised = false;
	
	public override void onUpdate(MachineStateManager_03.MachineButtonState state)
	{
		loadTexture(machineName);	//the textures are based off of the machine name 
		checkTint(state);
	}
	
	public override void softUpdate(MachineStateManager_03.MachineButtonState state)
	{
		checkTint(state);
	}
	
	private void checkTint(MachineStateManager_03.MachineButtonState state)
	{
		// Needs MachineStateManager_03.Instance and a machine for this name; the 0.5 tint halves
		// each color channel.
		if (state == MachineStateManager_03.MachineButtonState.lockedVipLevel || MachineStateManager_03.Instance.GetAMachineForLevel(machineName).Downloading)
		{
			machineSprite.color = LOCKED_TINT;
		}
		else
		{
			machineSprite.color = Color.white;
		}
	}

	private void loadTexture(string unlockedGame)
	{
		NGUITools.SetActive(machineSprite.gameObject, true);

		string unlockedGameName = SlotsApp.game.ToString();
		UIAtlas currAtlas = machineSprite.atlas; 

		if(isTitle)    
		{    
			if(currAtlas.GetSprite(unlockedGame + "_title") != null)
			{
				machineSprite.spriteName = unlockedGame + "_title";
				// Raised once, on the first onUpdate that finds a title sprite.
				if(!titleDepthRaised)
				{
					// Only the first title sprite found raises the depth, so repeated updates do
					// not keep stacking it higher.
					machineSprite.depth += 1;
					titleDepthRaised = true;
				}
			}
			else
			{
				if(disableIfEmpty && Application.isPlaying)
				{
					machineSprite.enabled = false;
				}
			}
		}    
		else    
		{    
			machineSprite.spriteName = unlockedGame;
			
			// The name is assigned even when the atlas lacks it; the sprite is then disabled, but
			// only in play mode with disableIfEmpty set.
			if(currAtlas.GetSprite(unlockedGame) == null)
			{
				if(disableIfEmpty && Application.isPlaying)
				{
					machineSprite.enabled = false;
				}
			}
		}    
		machineSprite.MakePixelPerfect();
	}
}
