/// <summary>
/// The social features (friends, gifts, donations); builds without them have none in the scene.
/// </summary>
public class SocialManager : MonoSingleton<SocialManager>
{
}
