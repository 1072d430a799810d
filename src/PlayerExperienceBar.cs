/*
 * Plays expBurst when the OnDestinationReachedEXP notification arrives. It listens for that
 * notification only if expBurst is assigned. It applies the "donateOff_giftOn" slider modifier
 * when FD.IsAvailable<SocialManager>() is false.
 */
using UnityEngine;

public class PlayerExperienceBar : MonoBehaviour
{
	public UILabel levelLabel;
	public UILabel percentLabel;
	public SliderParticleEffect sliderEffect;
	public UISlider slider;
	public LevelupFrictionless levelupFrictionless;
    public UISliderModifier sliderMod;

    public ParticleSystem expBurst;

    [Header("Optional:")]
    public UILabel expUntilNextLevelLabel;
	
	
	void Start()
	{
        if (expBurst != null)
        {
            NotificationCenter.DefaultCenter.AddObserver(this, "OnDestinationReachedEXP");
        }

        // When no sliderMod is assigned, the SocialManager check is skipped.
        if (sliderMod == null) return;

        if (FD.IsAvailable<SocialManager>() == false)
        {
            sliderMod.ApplyMod("donateOff_giftOn");
        }
    }

    void OnDestinationReachedEXP(Notification not)
    {
        expBurst.Play();
    }
}
