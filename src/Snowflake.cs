using UnityEngine;

public class Snowflake : MonoBehaviour
{
	public float velocity = 10.0f;
	public GameObject snowFlakes;
	public GameObject snowFlakesPlane;
	public AudioClip SnowFlakeClip;

	private Vector3 startPosition;
	private Renderer	snowflakeRenderer;
	private bool b_isRendered;
	private bool b_move;
	private bool b_isClicked;
	private AudioSource audioSource;
	private bool b_end;//Si es false el juego no ha acabado
	// Use this for initialization
	void Start ()
	{
		audioSource=(AudioSource) gameObject.AddComponent("AudioSource");
		startPosition=transform.position;
		snowflakeRenderer=snowFlakes.renderer;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!b_end){
		if(!b_isClicked){
			if(b_move){
				// Velocity is in units per second: at 10 and 0.02 s per frame, it drops 0.2.
				float moveDistance=velocity*Time.deltaTime;
				transform.position=new Vector3(transform.position.x,transform.position.y-moveDistance,transform.position.z);
				}
			// Reset waits until the renderer has been seen once since the last reset, so an object
			// starting out of view isn't reset immediately.
			if(snowflakeRenderer.isVisible && !b_isRendered){
						b_isRendered=true;
			}
			if(!snowflakeRenderer.isVisible && b_isRendered){
						b_isRendered=false;
						b_move=false;
						transform.position=startPosition;
						foreach(Transform child in transform){
							child.gameObject.SetActive(false);
									}
			}
		}
		else{
			// After the click, the backdrop stays until the clip ends; b_end then stops all
			// further updates.
			if(audioSource.isPlaying!=true){
				snowFlakesPlane.SetActive(false);
				b_end=true;
			}
		}
		}
	}

	void OnMouseDown(){
		b_isClicked=true;
		foreach(Transform child in transform){
			child.gameObject.SetActive(false);	
		}
		snowFlakesPlane.SetActive(true);
		audioSource.clip=SnowFlakeClip;
		audioSource.Play();
	}
	public void ActivateSnowflake(){
		b_isClicked=false;
		b_move=true;
		snowFlakes.SetActive(true);
	}
}
