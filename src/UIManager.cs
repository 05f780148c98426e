/*
 * Holds the scene's UIElement panels as a singleton. Panels are looked up by their UIName, and one
 * is shown or hidden, or all of them are hidden at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton <UIManager> {
	public List<UIElement> UIElementList;

	public override void Awake()
	{
		
	
		base.Awake();
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	public void ShowUIElement(UIElementName UIElement)
	{
		// Find returns the first match; if no panel has this name it returns null and the next
		// call throws.
		UIElement ui = UIElementList.Find(id => id.UIName == UIElement);
		ui.Show ();
	}

	public void HideUIElement(UIElementName UIElement)
	{
		UIElement ui = UIElementList.Find(id => id.UIName == UIElement);
		ui.Hide ();
	}

	public void HideAllUIElement()
	{
		foreach (UIElement ui in UIElementList)
		{
			ui.Hide();
		}
	}

	public void HideAllUIElementExcept(UIElementName UIElement)
	{
		foreach (UIElement ui in UIElementList) 
		{
			// This skips every panel with the given name and hides all the others.
			if(ui.UIName == UIElement)
				continue;
			else
				ui.Hide();
		}
	}
}
