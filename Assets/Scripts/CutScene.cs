/*
 * Plays a cut scene's single clip while gameplay time is nearly frozen, then restores time and
 * destroys itself after taps on a UI_Next collider.
 */
using UnityEngine;

public class CutScene : MonoBehaviour {
	protected Animation ani;
	protected int count;
	
	void Awake(){
		// The clip speed cancels the tiny time scale: 1000000 × 0.000001 = 1, so the clip plays at
		// normal speed.
		Time.timeScale = 0.000001f;
		ani = gameObject.GetComponent<Animation>();
		if(ani["Take 001"]){
			ani["Take 001"].speed = 1000000;
			ani.Play("Take 001");
		}
		else		count++;
	}
	void Update(){
		if(Input.GetMouseButtonUp(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray,out hit,10)){
				if(hit.collider.gameObject.CompareTag("UI_Next")){
					if(count == 0){
						if(ani.IsPlaying("Take 001")){
							ani.Stop("Take 001");
							ani["Take 001"].speed = 500000000;
							ani.Play("Take 001");
						}					
						else{	
							Time.timeScale = 1;
							Destroy(gameObject);
						}
					}
					else if(count == 1){
						Time.timeScale = 1;
						Destroy(gameObject);
					}
					count ++;
					

				}
			}
		}
	}
}
