/*
 * Picks a help topic from the HelpToShow string when the scene starts, sends the matching method
 * name as a message to HelpPanel's object, then shows the panel and plays its open animation.
 */
using UnityEngine;

public class Help : MonoBehaviour {

	public GameObject HelpPanel;
	public string HelpToShow;
	public GameObject Panel;


	// Use this for initialization
	void Start () {

		if (HelpToShow=="Home") 
		this.HelpPanel.SendMessage("Home");

		if (HelpToShow=="Garage") 
		this.HelpPanel.SendMessage("Garage");
		
		if (HelpToShow=="Stats") 
		this.HelpPanel.SendMessage("Stats");
		
		if (HelpToShow=="Skin") 
		this.HelpPanel.SendMessage("Skin");
		
		if (HelpToShow=="PowerUps1") 
		this.HelpPanel.SendMessage("PowerUps1");
		
		if (HelpToShow=="PowerUps2") 
		this.HelpPanel.SendMessage("PowerUps2");
		
		if (HelpToShow=="Settings") 
		this.HelpPanel.SendMessage("Settings");
		
		if (HelpToShow=="Succes") 
		this.HelpPanel.SendMessage("Succes");

	// This runs whatever the string held, so an unmatched topic still opens the panel with its
	// previous text.
	Panel.SetActive(true);
	Panel.animation.Play("HelpPanel_show");
		
	}
}
