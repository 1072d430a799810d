using UnityEngine;

/// <summary>
/// A user interface built from script (the QA debug panel): each Generate* method makes an NGUI widget
/// under `contents`, after the ones made before it, and has the tables and grids above it lay their
/// children out again. Sizes are NGUI 2.x sizes, a widget's local scale; a width or height of 0 takes
/// the default size.
/// </summary>
public class ScriptedUI : MonoBehaviour
{
	const float ButtonWidth = 250f;
	const float ButtonHeight = 60f;
	const float FontSize = 22f;
	const float CheckboxSize = 40f;
	const float HudWidth = 450f;
	const float WideHudWidth = 900f;
	const float HudHeight = 600f;

	/// <summary>Where the generated widgets go; this object when unset.</summary>
	public Transform contents;

	Transform Container
	{
		get { return contents != null ? contents : transform; }
	}

	/// <summary>A titled section: its header button folds the contents table where the section's widgets go.</summary>
	public ScriptedCollapsibleSection GenerateCollapsibleSection(Color color, string title)
	{
		GameObject go = Add("ScriptedSection_" + title);
		go.AddComponent<UITable>().columns = 1;
		NiceButton header = MakeButton(go.transform, title, color, ButtonWidth * 2f, ButtonHeight);
		CollapsableSection collapsable = header.gameObject.AddComponent<CollapsableSection>();
		collapsable.contentsTable = NewObject("Contents", go.transform).AddComponent<UITable>();
		collapsable.contentsTable.columns = 1;
		ScriptedCollapsibleSection section = go.AddComponent<ScriptedCollapsibleSection>();
		section.CollapsableSection = collapsable;
		section.contents = collapsable.contentsTable.transform;
		return section;
	}

	/// <summary>
	/// A table of `columns` columns. The table stand-in always leaves inactive children out and clips
	/// nothing, so hideInactive and keepWithinPanel change nothing here.
	/// </summary>
	public ScriptedTable GenerateTable(int columns, UITable.Direction direction = UITable.Direction.Down, int paddingX = 10, int paddingY = 10, bool sorted = false, bool hideInactive = true, bool keepWithinPanel = false)
	{
		GameObject go = Add("ScriptedTable");
		UITable table = go.AddComponent<UITable>();
		table.columns = columns;
		table.direction = direction;
		table.padding = new Vector2(paddingX, paddingY);
		table.sorted = sorted;
		return go.AddComponent<ScriptedTable>();
	}

	/// <summary>A grid of button-sized cells, maxPerLine to a line; the grid stand-in places cells from its origin only (Middle).</summary>
	public ScriptedGrid GenerateGrid(UIGrid.Arrangement arrangement, UIGrid.Center center, int maxPerLine)
	{
		GameObject go = Add("ScriptedGrid");
		UIGrid grid = go.AddComponent<UIGrid>();
		grid.arrangement = arrangement;
		grid.maxPerLine = maxPerLine;
		grid.cellWidth = ButtonWidth + 10f;
		grid.cellHeight = ButtonHeight + 10f;
		return go.AddComponent<ScriptedGrid>();
	}

	/// <summary>A button named "ScriptedButton_" + text (the panel's handlers read the text back from the name).</summary>
	public NiceButton GenerateButton(string text, Color color, float width = 0f, float height = 0f)
	{
		NiceButton button = MakeButton(Container, text, color, width > 0f ? width : ButtonWidth, height > 0f ? height : ButtonHeight);
		Relayout(Container);
		return button;
	}

	/// <summary>A text; given a width or height, it takes at least that much room in the layout.</summary>
	public ScriptedLabel GenerateLabel(string text, int width = 0, int height = 0)
	{
		GameObject go = Add("ScriptedLabel_" + text);
		ScriptedLabel label = go.AddComponent<ScriptedLabel>();
		label.Label = AddText(go.transform, text);
		if (width > 0 || height > 0) AddBox(go.transform, "Size", width, Mathf.Max(height, FontSize)).alpha = 0f;
		return label;
	}

	public void GenerateSpace(int width = 10, int height = 20)
	{
		AddBox(Add("ScriptedSpace").transform, "Size", width, height).alpha = 0f;
	}

	/// <summary>A checkbox; one that is not interactable ignores clicks, and radio ones check one at a time among their siblings.</summary>
	public ScriptedCheckbox GenerateCheckbox(bool isChecked, bool interactable = true, bool radio = false)
	{
		GameObject go = Add("ScriptedCheckbox");
		AddBox(go.transform, "Background", CheckboxSize, CheckboxSize);
		ScriptedCheckbox checkbox = go.AddComponent<ScriptedCheckbox>();
		checkbox.Checkbox = go.AddComponent<UICheckbox>();
		checkbox.Checkbox.isChecked = isChecked;
		checkbox.Checkbox.enabled = interactable;
		if (radio) checkbox.Checkbox.radioButtonRoot = Container;
		return checkbox;
	}

	/// <summary>A text box showing text; what is typed goes into its label.</summary>
	public ScriptedTextField GenerateTextField(string text)
	{
		GameObject go = Add("ScriptedTextField");
		AddBox(go.transform, "Background", ButtonWidth, ButtonHeight);
		ScriptedTextField field = go.AddComponent<ScriptedTextField>();
		field.Label = AddText(go.transform, text);
		return field;
	}

	public ScriptedFloatingHud GenerateScriptedFloatingHud(string name, Transform parent)
	{
		return MakeHud(name, parent, HudWidth);
	}

	public ScriptedFloatingHud GenerateScriptedFloatingHudWide(string name, Transform parent)
	{
		return MakeHud(name, parent, WideHudWidth);
	}

	/// <summary>A HUD named "ScriptedHud_" + name under parent; it starts hidden, and the panel's buttons show it.</summary>
	static ScriptedFloatingHud MakeHud(string name, Transform parent, float width)
	{
		GameObject go = new GameObject("ScriptedHud_" + name);
		go.SetActive(false);
		Place(go, parent);
		AddBox(go.transform, "Background", width, HudHeight).color = new Color(0f, 0f, 0f, 0.75f);
		ScriptedFloatingHud hud = go.AddComponent<ScriptedFloatingHud>();
		hud.label = AddText(go.transform, string.Empty);
		return hud;
	}

	/// <summary>Has the tables and grids from t up lay their children out again.</summary>
	internal static void Relayout(Transform t)
	{
		for (; t != null; t = t.parent)
		{
			UITable table = t.GetComponent<UITable>();
			if (table != null) table.repositionNow = true;
			UIGrid grid = t.GetComponent<UIGrid>();
			if (grid != null) grid.repositionNow = true;
		}
	}

	GameObject Add(string name)
	{
		GameObject go = NewObject(name, Container);
		Relayout(Container);
		return go;
	}

	static NiceButton MakeButton(Transform parent, string text, Color color, float width, float height)
	{
		GameObject go = NewObject("ScriptedButton_" + text, parent);
		NiceButton button = go.AddComponent<NiceButton>();
		button.background = AddBox(go.transform, "Background", width, height);
		button.label = AddText(go.transform, text);
		button.SetColor(color);
		return button;
	}

	static UISprite AddBox(Transform parent, string name, float width, float height)
	{
		UISprite box = NewObject(name, parent).AddComponent<UISprite>();
		box.transform.localScale = new Vector3(width, height, 1f);
		return box;
	}

	static UILabel AddText(Transform parent, string text)
	{
		UILabel label = NewObject("Label", parent).AddComponent<UILabel>();
		label.text = text;
		label.depth = 1;
		label.transform.localScale = new Vector3(FontSize, FontSize, 1f);
		return label;
	}

	static GameObject NewObject(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		Place(go, parent);
		return go;
	}

	/// <summary>Under parent at its origin, on its layer, as NGUITools.AddChild places a child.</summary>
	static void Place(GameObject go, Transform parent)
	{
		if (parent == null) return;
		go.transform.SetParent(parent, false);
		go.layer = parent.gameObject.layer;
	}
}
