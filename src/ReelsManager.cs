/// <summary>
/// The reels of the machine and their effects.
/// </summary>
public class ReelsManager : MonoSingleton<ReelsManager>
{
	public ReelFX reelFX;
	/// <summary>QA: shows each reel's state over the reels.</summary>
	public bool debugReelDisplay;
}
