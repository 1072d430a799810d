/// <summary>A titled section of a scripted UI that folds away; what it generates goes into its contents table.</summary>
public class ScriptedCollapsibleSection : ScriptedUI
{
	public CollapsableSection CollapsableSection;
}
