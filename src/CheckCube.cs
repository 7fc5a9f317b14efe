/*
 * Rotating gold cube. On first contact with a "CarCollider" trigger it plays its click sound and
 * reports GoldFind to its parent. It then hides its mesh and deactivates itself once the clip has
 * finished.
 */
using UnityEngine;

public class CheckCube : MonoBehaviour {

	public bool rotate = true;
	public float rotateSpeed = 50.0f;

	private string clickSound = "click_word";
	
	private void Start () {
		
		gameObject.AddComponent<AudioSource>();
		GetComponent<AudioSource>().clip = Resources.Load(clickSound) as AudioClip;
	}

	private void Update () {

		if(rotate){
			Rotate();
		}
	}

	private void Rotate(){

		transform.Rotate(Vector3.up, rotateSpeed * Time.deltaTime);
	}

    private void  OnTriggerEnter( Collider other ) {
		
		// The renderer check turns a second trigger entry during the sound into a no-op, so each
		// cube is counted once.
		if(other.tag == "CarCollider" && GetComponent<MeshRenderer>().enabled){
			GetComponent<AudioSource>().Play();
			transform.parent.SendMessage("GoldFind");
			GetComponent<MeshRenderer>().enabled = false;//then make it invisible and after finding gold cube we will turn it off completely
			Invoke("Deactivate", GetComponent<AudioSource>().clip.length);
		}
	}
	
	private void Deactivate (){
		gameObject.SetActive(false);
	}
}
