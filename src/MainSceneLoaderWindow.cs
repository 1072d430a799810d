using UnityEngine;
using System.Collections;

/// <summary>
/// The first half of progress comes from the async main-menu load and the second half from
/// StaticSceneLoadProgress. The slider tweens toward that total and keeps creeping toward 1 while
/// it is ahead.
/// </summary>
public class MainSceneLoaderWindow : MonoBehaviour 
{
    [SerializeField] private UISlider slider;
    [SerializeField] private UILabel label;
    [SerializeField] private TweenSlider tweenSlider;

    static public bool hasLoadedMainMenuOnce = false;

	private float _lastSlideTarget = 0f;	// keep track of the target where the last slide tween finised - the same tween tends to fire multiple notifications

	float sliderFinishedTime = 0f;
	float expectedLoadTime = 3f;

	bool isChecking = false;
	bool firstTier = false;
	
	private float m_progress = 0.5f;
	private float progress
	{
		get{ return m_progress; }
		set
		{
			m_progress = value;
			if(m_progress > 1f)
				m_progress = 1f;

			SetLabel(m_progress);
		}
	}

	void Start()
	{
        LoadingDialogPlugin.ShowOnlyLoadAnim();

		tweenSlider.OnTweenComplete += SliderFinishedSlide;
		StartCoroutine(LoadAsyncProgressively());

		StartCoroutine(UpdateProgress());
		SetSlider(0.25f);
	}

	private IEnumerator LoadAsyncProgressively()
	{
		progress = 0f;
		yield return null;

		AsyncOperation AO = Application.LoadLevelAdditiveAsync("Generic_MainMenu");
		progress = AO.progress / 2f;
		// Activation is held back until the load reports 0.9, which Unity stops at while
		// activation waits, and is then released.
		AO.allowSceneActivation = false;

		while(!AO.isDone)
		{
			progress = AO.progress / 2f;
			yield return null;

			if(AO.progress >= 0.9f)
			{
				progress = 0.5f;
				AO.allowSceneActivation = true;
			}
		}
	}

	private void SetLabel(float val)
	{
		label.text = (val * 100f).ToString("###") + "%";
	}

	private IEnumerator UpdateProgress()
	{
		while(TotalProgress < 1f)
		{
			yield return new WaitForSeconds(0.3f);

			// Example: scene half 0.5 plus static progress 0.6 × 0.5 gives 0.8.
			TotalProgress = progress + StaticSceneLoadProgress.GetProgress() * 0.5f;
		}
	}

	private void LateUpdate()
	{
		// The label follows the displayed slider each frame, overriding what the progress setter
		// wrote.
		SetLabel(slider.sliderValue);
	}

    private float TotalProgress;

	private void SetSlider(float slideTarget)
	{
		// The duration scales with distance: going from 0.25 to 0.5 takes 3 × 0.25 = 0.75 s.
		float testTime = expectedLoadTime * (slideTarget - _lastSlideTarget);

		// make time uniform if were going to the end
		if(slideTarget >= 1f)
		{
			testTime = .5f;
			slideTarget = 1f;
		}

		tweenSlider.DoTweenSlider(_lastSlideTarget, slideTarget, testTime);
		_lastSlideTarget = slideTarget;
	}

	public void SliderFinishedSlide()
	{
		// we bumper it here
		float trueSliderTarget = TotalProgress > 1f?1f:TotalProgress;

		if(_lastSlideTarget < trueSliderTarget)	// if we're target progress is bigger than the last slide, slide to it and make sure sliders are updated
		{
			SetSlider(TotalProgress);
		} 
		else if(trueSliderTarget < 1f) // slide still has potential: move a third of the remaining way
		{
			// Example: from 0.4 it slides to 0.6, so the bar keeps moving but reaches 1 only once
			// the total does.
			SetSlider(_lastSlideTarget + (1f - _lastSlideTarget) / 3f);
		}
		else // youre 100%
		{
            NotificationCenter.DefaultCenter.PostNotification(this, "OnLobbyLoadingComplete");
            NGUITools.SetActive(gameObject, false);
			StaticSceneLoadProgress.ClearInitComponents();
			hasLoadedMainMenuOnce = true;
		}
	}
}
