/// <summary>
/// The reels of the machine and their effects.
/// </summary>
public class ReelsManager : MonoSingleton<ReelsManager>
{
	public ReelFX reelFX;
}
