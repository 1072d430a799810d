// Stands in for the Queen's Favor (House Prize in some builds) feature, a prize won by reaching a win
// goal within a spin allowance. It keeps the progress towards each as a fraction (1: reached).
public class QueensFavorManager : MonoSingleton<QueensFavorManager>
{
	/// <summary>The build calls the feature House Prize.</summary>
	public static bool IsHousePrize;

	public float winProgress;
	public float spinsUsed;

	public void ResetFavor()
	{
		winProgress = 0f;
		spinsUsed = 0f;
	}

	public void Gain50PercentProgress()
	{
		winProgress += 0.5f;
	}

	/// <summary>Wins of `times` the goal.</summary>
	public void GainMultiProgress(int times)
	{
		winProgress += times;
	}

	public void Charge75PercentSpins()
	{
		spinsUsed += 0.75f;
	}
}
