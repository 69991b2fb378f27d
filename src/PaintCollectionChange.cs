using UnityEngine;

[System.Serializable]
public class PaintCollectionChange : MonoBehaviour {
	
	public Texture2D Icon;
	public GameObject [] PaintCollection;
	public int Offset;
	static int Collection;
	
	public void Start () {
		
		gameObject.renderer.material.mainTexture = Icon;
		// Every arrow shares Collection, which starts at 0, so the first entry shows at start.
		PaintCollection[Collection].SetActive(true);
	}
	
	public void OnMouseDown () {
		if (Input.GetMouseButtonDown(0)) {
				// Construct a ray from the current mouse coordinates
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
		 
				// Switch the collection if a button was hit
				if (Physics.Raycast (ray, out hit, 100) && hit.collider.gameObject.tag=="Button") {
					
					GameObject.Find("_SoundManager").SendMessage("ButtonSound");
					
					// Only the first three entries are cycled, so at least three are needed.
					for(int i=0;i<3;i++){
						PaintCollection[i].SetActive(false);
					}
						Collection += Offset;
						
					// Wraps at either end: Offset 1 from 2 gives 0, and Offset -1 from 0 gives 2.
					if(Collection>2)
						Collection = 0;
					if(Collection<0)
						Collection = 2;
					
						PaintCollection[Collection].SetActive(true);
				}
		}
	}
}
