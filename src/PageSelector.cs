/*
 * Shows one page object at a time and checks the matching checkbox. Pages are numbered from 1. The
 * SelectPageN methods call SelectPage with a fixed number so UI events can use them.
 */
using UnityEngine;

public class PageSelector : MonoBehaviour {
	
	int currentPage = 0;
	public GameObject[] pages;
	public UICheckbox[] pageButtons;
	
	// Use this for initialization
	public void Start () 
	{
		SelectPage(1);
	}

	public void SelectPage (int pg){
		
		// Reselecting the current page, or asking for page 0, does nothing. Because currentPage
		// starts at 0, the first SelectPage(1) is not skipped.
		if (currentPage == pg || pg == 0)
			return;
		currentPage = pg;
		
		// Page pg maps to index pg-1 in both arrays. For example, page 2 checks pageButtons[1] and
		// activates only pages[1].
		pageButtons[pg-1].isChecked = true;

        for (int i = 0; i < pages.Length; i++)
        {
            if (i == pg - 1)
            {
                NGUITools.SetActive(pages[i], true);
            }
            else
            {
                NGUITools.SetActive(pages[i], false);
            }
        }
	}

	public void SelectPage1(){
		SelectPage(1);
	}

	public void SelectPage2(){
		SelectPage(2);
	}

	public void SelectPage3(){
		SelectPage(3);
	}

	public void SelectPage4(){
		SelectPage(4);
	}

}
