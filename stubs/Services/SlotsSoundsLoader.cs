// Stand-in for the game's slot sounds loader, the scene object that loads a machine's sound sets. The
// code only checks that one is in the scene (SlotsLoader), so it loads nothing.
public class SlotsSoundsLoader : MonoSingleton<SlotsSoundsLoader>
{
}
