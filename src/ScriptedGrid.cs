/// <summary>A grid of a scripted UI (a UIGrid on the same object); its widgets fill it cell by cell.</summary>
public class ScriptedGrid : ScriptedUI
{
}
