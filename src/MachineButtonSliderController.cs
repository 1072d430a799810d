using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("NGUI/UI/MachineButtonSliderController")]
public class MachineButtonSliderController : MonoSingleton<MachineButtonSliderController> 
{  
	public const string OnMachineButtonSliderControllerReady 	= "OnMachineButtonSliderControllerReady";  
	public UIGrid gridObject;
	public Transform hiddenObject;
	public UIDraggablePanel draggablePanel;	//ok to assign in inspector. instance sets self up if it wasn't assigned
	public UICenterOnTarget centerOnTargetComp; //ok to assign in inspector. instance sets self up if it wasn't assigned

	/// <summary>
	/// Sorting lives on the grid; this property forwards to it, so gridObject must be assigned
	/// before it is set or read.
	/// </summary>
	public CustomUIGridSortingFunction MachineSortingDelegate {
		set { // idk when the delegate shows up from its source, so I need to do setter/getter indirection per already-shipped pattern
			gridObject.customSortingFunction = value;
		}
		get {
			return gridObject.customSortingFunction;
		}
	}

	private Camera uiCamera;
	private UIRoot mroot;
	private UIPanel mpanel; 

	private void Awake() 
	{
		// Hidden until EnableGridObject so machines are not laid out before data arrives.
		if (gridObject != null) // just turn this stuff off right away -- don't wait for first call
			NGUITools.SetActive(gridObject.gameObject, false);
	}
		
	private void Start() 
	{
		NotificationCenter.DefaultCenter.PostNotification(this, OnMachineButtonSliderControllerReady);
		if (mpanel == null)
			mpanel = GetComponent<UIPanel>();
			
		UpdatePanelSize();
	}

	public void RefreshSlider()
	{
		StartCoroutine(DelayedReposition());
	}

	private System.Collections.IEnumerator DelayedReposition()
	{
		// have to wait for UILabel text anchor limitation where the font atlas would be empty string
		yield return new WaitForSeconds(0.1f);
		gridObject.Reposition();
	}
	
	// important to set before populating machines so machines can be initialized.  the tic began incorrect if this was after populate action!
	// this sets true when we have data to populate, make active
	private void EnableGridObject()
	{
		if (gridObject != null && !gridObject.gameObject.activeSelf)
			NGUITools.SetActive(gridObject.gameObject, true);
	}
	    
	// this is called after we are done calling populate machines, at the end of the sync, commanded by MachinesCarouselUI process data
	public void HandleMachinesPopulated()
	{
		FD.Execute<HighRollerManager>("TryHighRollerButtonAddition", gridObject.gameObject);
		FD.Execute<ReviewPromptManager>("TryReviewPromptButtonAddition", gridObject.gameObject);
	}
		
	// THIS ONE (has a target) is called from MachinesCarouselUI.centerOnCurrentMachine which tell us to slam into the right panel spot
	public void centerOnMachine(GameObject target)
	{
	    centerOnTargetComp.RecenterOnGameObject(target);
	}
	
	// this is our DoA init call (has no target)  to instantly reset the tray to the left.  
	public void setToLeftmostMachine()
	{
		draggablePanel.ResetPosition();
	}
	
	public void UpdatePanelSize()
	{
		if (uiCamera == null)
			uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
			
		if (mroot == null)
			mroot = NGUITools.FindInParents<UIRoot>(gameObject);
				
		if (uiCamera == null)
			return;
		
		Rect cameraRect = uiCamera.pixelRect;
		float pixelSizeAdjustment = 1f;
		if (mroot != null)
			pixelSizeAdjustment = mroot.pixelSizeAdjustment;
			
		float pixelWidth = cameraRect.width;
		float pixelHeight = cameraRect.height;
			
		// When UIRoot scales pixels, convert the camera width to UI units. E.g. a 2048x1536 screen
		// with activeHeight 768 gives width 1024.
		if(pixelSizeAdjustment != 1f && pixelHeight > 1f)
		{
			pixelWidth *= mroot.activeHeight / pixelHeight;
		}
		
		// Only the clip width follows the screen; height and centre are left as they are.
		Vector4 clipRange = mpanel.clipRange;
		clipRange.z = pixelWidth;
		mpanel.clipRange = clipRange;		
	}
	
	public void SlideRight()
	{
		centerOnMachine(ScrollMachines(3));
	}

	public void SlideLeft()
	{
		centerOnMachine(ScrollMachines(-3));
	}
	
	/// <summary>
	/// Moves by visible machines only, clamped at both ends, so scrolling past the edge stays on
	/// the first or last machine.
	/// </summary>
	private GameObject ScrollMachines(int steps)
	{
		GameObject currentMachine = centerOnTargetComp.GetClosestToCenter(gridObject.transform);
		
		// Logs and goes on; position stays 0, so the scroll starts from the first visible machine.
		if(currentMachine == null)
		{
			Debug.LogError("ScrollMachines: No current machine to scroll from.");
			Transform root = gridObject.transform.GetChild(0);
		}		

		List<GameObject> visibleMachines = new List<GameObject>();
		int position = 0;
		// The last child is never considered, either as a target or as the current machine.
		for (int i = 0; i < gridObject.transform.childCount-1; i++) 
		{
		    if (gridObject.transform.GetChild (i).gameObject.activeSelf)
		    	visibleMachines.Add(gridObject.transform.GetChild(i).gameObject);
			if(gridObject.transform.GetChild(i).gameObject == currentMachine)
			{
				position = visibleMachines.Count - 1;
			}
		}
		
		int newPosition = Mathf.Clamp(position + steps, 0, (visibleMachines.Count - 1));
		// Throws if no child before the last is active.
		return visibleMachines[newPosition];
	}
}
