/// <summary>A table of a scripted UI (a UITable on the same object); its widgets fill it row by row.</summary>
public class ScriptedTable : ScriptedUI
{
}
