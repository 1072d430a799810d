/*
 * Gives a window widget its background sprite, theme colors and collider. The background property
 * caches what GetBackground returns. GetBackground looks for a UISprite on a child named
 * Background and otherwise builds a default sprite. When that fails it logs an error and returns
 * null. UpdateColorTheme gives the background a top and bottom gradient and gives the label the
 * plain window color. OnSizeChange refreshes the collider and then pins its z center.
 */
using GameColorTheme;
using UnityEngine;

[ExecuteInEditMode, RequireComponent(typeof(BoxCollider))]
public class NiceWindow : NiceWidget
{
	[SerializeField, HeaderTitle("NICE", "WINDOW")]
	private string header;

	private UISprite _background;


	public override UISprite background
	{
		get
		{
			// A null result is not cached, so every read of background retries GetBackground until
			// a sprite exists.
			if(_background == null)
				_background = GetBackground();
			return _background;
		}
	}

	protected void Start ()
	{
		base.Start();
	}

	protected override void OnCreated()
	{
		base.OnCreated();
	}
	

	public override void UpdateColorTheme()
	{
		if(backgroundApplyColorTheme) 
		{
			backgroundApplyColorTheme.applyColor = GameColorThemeSettings.WindowGradientTop;
			backgroundApplyColorTheme.gradientColor = GameColorThemeSettings.WindowGradientBottom;
			
			backgroundApplyColorTheme.ApplyColorTheme();
		}	
		
		if(labelApplyColorTheme)
		{
			labelApplyColorTheme.applyColor = GameColorThemeSettings.Window;
			
			labelApplyColorTheme.ApplyColorTheme();
		}
		
	}


	public override void OnSizeChange()
	{
		base.OnSizeChange();

		UpdateCollider();

		// Only z is changed. The x and y that UpdateCollider just set are kept.
		boxCollider.center = new Vector3(boxCollider.center.x, boxCollider.center.y, 2);
		
		if(background)
		{
		}
		
	}

	public override void UpdateOverlay()
	{
		if(overlay)
		{
			// The bevel overlay theme is set before the base overlay update runs.
			SetOverlayTheme(overlay, GameColorThemeSettings.WindowBevelOverlay);
			
		}

		base.UpdateOverlay();
	}

	public void SetColor(Color color)
	{
		base.SetColor(color);
	}

	// always try to find the background child
	protected override UISprite GetBackground()
	{
		if(!_background)
		{
			Transform child = transform.FindChild("Background");
			
			if(child) 
			{
				UISprite spriteholder = child.GetComponent<UISprite>();
				
				if(spriteholder) 
				{
					return spriteholder;
				}
				
			}
		}
		
		//lets make one!
		var sprite = MakeDefaultSprite(3, 500f, 400f);
		if(sprite == null)
		{
			Debug.LogError("Unable to make default sprite.");
			return null;
		}
		
		var backgroundSprite = sprite.GetComponent<UISprite>();
		
		if(backgroundSprite == null)
		{
			Debug.LogError("Unable to make window background.");
			return null;
		}
		
		return backgroundSprite;
	}
}
