/*
 * Drives one draggable spa tool whose behavior is chosen by the msg string. Update starts a drag
 * when a touch begins on this object's BoxCollider2D, moves the tool with the touch while check is
 * set, and returns it to ipos when the touch ends. Each collision during the drag runs the
 * coroutine for msg, which advances the counter i and fades renderers through alpha or alpha_min.
 * When its count is reached, the step hides the tool, shows next and NextIndicator, and turns
 * LevelCompleteSound back on.
 */
using UnityEngine;
using System.Collections;

public class btn_scripit : MonoBehaviour {
	/// <summary>
	/// Holds the position taken when a drag starts; each release puts the tool back here with z set
	/// to 0.
	/// </summary>
	private Vector3 ipos;
	private Vector2 offset;
	public float moveAway;
	private bool check;
	public string msg;
	public GameObject obj;
	public GameObject Indicator;
	public GameObject NextIndicator;
	public GameObject col;
	public GameObject mask;
	public GameObject rash;
	public GameObject next;
	public GameObject stone_next;
	public GameObject SceneEnded;
	/// <summary>
	/// Fade-out alpha that starts opaque and is lowered per hit; alpha below starts at 0 and is
	/// raised for fade-ins.
	/// </summary>
	private float alpha_min = 1.0f;
	/// <summary>
	/// Counts the completed shower or towel rounds of this instance only; it chooses which layer
	/// fades and what each completion reveals.
	/// </summary>
	private int shower_again;
	private float alpha;
	int i;
	public GameObject LevelCompleteSound;
	AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
	
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if(Indicator != null)
		   Indicator.SetActive (false);
		if (msg == "spunch") {
			// LevelCompleteSound is switched off on every hit and switched back on only when a
			// step completes.
			LevelCompleteSound.SetActive (false);	
			audio.Play ();
			StartCoroutine ("spunch_soap");
		}
		if (msg == "shower") {
			LevelCompleteSound.SetActive (false);	
			StartCoroutine ("shower_wash_spunch");
		}
		if(msg == "towel"){
			LevelCompleteSound.SetActive (false);	
			audio.Play ();
			StartCoroutine ("towel_spunch",collision);
		}
		if(msg == "pimple"){
			LevelCompleteSound.SetActive (false);
			audio.Play ();
			StartCoroutine ("pimple",collision);
		}
		if (msg == "mask") {
			LevelCompleteSound.SetActive (false);
			audio.Play ();
			StartCoroutine ("mask_layer");
		}
		if(msg == "stone"){
			LevelCompleteSound.SetActive (false);
			audio.Play ();
			StartCoroutine("stone_col");
		}
		if(msg=="oil"){
			LevelCompleteSound.SetActive (false);
			audio.Play ();
			StartCoroutine ("oil");
		}
	}
	IEnumerator spunch_soap ()
	{	
		transform.Find ("small-bubble").GetComponent<ParticleSystem> ().Play ();
		// Hits with i from 0 to 9 raise the lather by 0.1 each, reaching alpha 1.0. The hit with i
		// at 10 completes the step.
		if (i < 10) {
			alpha = alpha + 0.1f;
			obj.transform.Find ("bubble-wash").gameObject.SetActive (true);
			obj.transform.Find ("bubble-wash").GetComponent<Renderer> ().enabled = true;
			obj.transform.Find ("bubble-wash").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha);
		} else {
			col.SetActive (false);
			this.gameObject.SetActive(false);
			next.SetActive (true);
			if (NextIndicator != null)
				NextIndicator.SetActive (true);
			LevelCompleteSound.SetActive (true);
		
		}	
		i++;
		yield return new WaitForSeconds(2);
		transform.Find ("small-bubble").GetComponent<ParticleSystem> ().Stop ();
	}
	IEnumerator shower_wash_spunch ()
	{
		alpha_min = alpha_min - 0.1f ;
		// alpha_min is lowered before use, so the first hit already shows 0.9. Round 0 fades the
		// soap lather and round 1 fades the mask. From round 2 on, or once i reaches 10, the step
		// completes.
		if (i < 10 && shower_again == 0) {
			obj.transform.Find ("bubble-wash").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha_min);
		} else if (i < 10 && shower_again == 1) {
			mask.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha_min);
		} else {
			stone_next.gameObject.SetActive (true);
			if (shower_again == 1) {
				mask.SetActive (false);
				rash.SetActive (false);
			}
			i = 0;
			this.gameObject.SetActive (false);
			alpha_min = 1f;
			shower_again++;
			check = false;
			transform.position = new Vector3 (ipos.x, ipos.y, 0);
			col.SetActive (false);
			obj.gameObject.SetActive (false);
			next.SetActive (true);
			if (NextIndicator != null)
				NextIndicator.SetActive (true);
			LevelCompleteSound.SetActive (true);
		}
		i++;
		yield return null;
	}
	IEnumerator towel_spunch(Collision2D collision)
	{
		// Completes on the hit with i at 11. The follow-up depends on the round: stones after
		// round 1, the scene end after round 2, otherwise next.
		if(i>10){
			rash.SetActive (false);
			col.SetActive (false);
			this.gameObject.SetActive(false);
			transform.position = new Vector3 (ipos.x, ipos.y, 0);
			check=false;
			i = 0;
			alpha_min=1f;
			if (shower_again == 1) 
			{
				stone_next.SetActive (true);
				LevelCompleteSound.SetActive (true);
				alpha_min = 1f;
				i = 0;
			} 
			else if (shower_again == 2)
			{
				if (SceneEnded != null)
					SceneEnded.SetActive (true);
				mask.transform.Find ("full_drop").GetComponent<Renderer> ().enabled = false;
				LevelCompleteSound.SetActive (true);
			}
			else
			{
				next.SetActive (true);
			}
			LevelCompleteSound.SetActive (true);
			shower_again++;
			i = 0;
		}		
		else if (shower_again == 2) 
		{
				// Only round 2 fades the full oil drop, and the color is set before alpha_min
				// drops, so the first such hit stays at 1.0.
				mask.transform.Find ("full_drop").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,alpha_min);
				alpha_min =alpha_min- 0.1f;
				
		}	
		i++;
		yield return null;
	}
	IEnumerator pimple(Collision2D collision)
	{
		// Disabling this pimple's collider keeps it from being handled again during its
		// three-second fade.
		collision.gameObject.GetComponent<CircleCollider2D>().enabled=false;
		collision.gameObject.GetComponent<Renderer>().material.color=new Color(1f,1f,1f,0.5f);
		yield return new WaitForSeconds(3);
		Destroy(collision.gameObject);
		// Destroy takes effect at the end of the frame, so the pimple just destroyed still counts
		// here; a single remaining child means it was the last.
		if(obj.transform.childCount==1){
			this.gameObject.SetActive(false);
			next.gameObject.SetActive (true);
			if(NextIndicator!=null)
				NextIndicator.SetActive (true);
			LevelCompleteSound.SetActive (true);
		}
	}
	IEnumerator mask_layer(){
		// alpha is raised before the check, so hits with i 0 to 9 give alpha 0.1 to 1.0. The hit
		// with i at 10 finishes and also hides the parent.
		alpha = alpha + 0.1f;
		if (i < 10) {
			obj.GetComponent<Renderer> ().enabled = true;
			obj.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, alpha);
		} else {
			transform.parent.gameObject.SetActive (false);
			this.gameObject.SetActive (false);
			col.SetActive (false);
			next.SetActive (true);
			if (NextIndicator != null)
				NextIndicator.SetActive (true);
			LevelCompleteSound.SetActive (true);
		}
		i++;
		yield return null;
	}
	IEnumerator stone_col(){

		string name_stone="spa-stone";
		string per_stone ="spa-stone";
		// Each hit lights spa-stone i and turns its steam on, then turns off the previous stone's
		// steam. For example, with i at 1, spa-stone0 loses its steam and spa-stone1 is lit.
		if (i > 0) {
			per_stone = per_stone + (i - 1);
			obj.transform.Find (per_stone).gameObject.transform.Find ("steam").gameObject.SetActive (false);
			
		}
		name_stone = name_stone + i;
		obj.transform.Find (name_stone).gameObject.GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f, 1f);
		obj.transform.Find (name_stone).gameObject.GetComponent<BoxCollider2D> ().enabled = false;
		obj.transform.Find (name_stone).gameObject.transform.Find("steam").gameObject.SetActive (true);
		i++;

		// One second later, StoneOn shows the next stone at 0.4 alpha as the target for the
		// following hit.
		Invoke ("StoneOn", 1);
		if (i == 4) {
			GetComponent<Renderer>().enabled = false;
			yield return new WaitForSeconds (3);
			obj.gameObject.SetActive (false);
			next.gameObject.SetActive (true);
			if (NextIndicator != null)
				NextIndicator.SetActive (true);
			LevelCompleteSound.SetActive (true);
			this.gameObject.SetActive (false);
		}
		yield return null;
	}
	void StoneOn()
	{
		// The i < 4 guard stops it from looking up a fifth stone. Update calls this on every grab,
		// so the msg check keeps other tools from acting on stones.
		if(msg=="stone" && i<4){
			string name_stone="spa-stone";
			name_stone=name_stone+i;
			(obj.transform.Find (name_stone)).gameObject.SetActive(true);
			(obj.transform.Find (name_stone)).gameObject.GetComponent<Renderer> ().material.color =new Color (1f, 1f, 1f,0.4f);
		}
	}
	IEnumerator oil(){
		// The first hit reveals the oil drop, hides the tool's own sprite and shrinks its collider
		// to 0.5 by 0.5.
		if (i == 0) {
			obj.transform.Find ("drop_oil").GetComponent<Renderer> ().enabled = true;
			GetComponent<Renderer> ().enabled = false;
			GetComponent<BoxCollider2D> ().size = new Vector2 (0.5f, 0.5f);
		}
		// Hits with i 4 to 8 crossfade drop_oil into normal_drop in 0.2 steps. At i 4 the values
		// are 0.2 and 0.8, and at i 8 they are 1.0 and 0.0, after which both reset. Other hits up
		// to i 10 only advance the counter.
		if (i > 3 && i <= 8) {
			alpha = alpha + 0.2f;
			alpha_min=alpha_min-0.2f;
			obj.transform.Find ("drop_oil").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,alpha_min);
			obj.transform.Find ("normal_drop").GetComponent<Renderer> ().enabled = true;
			obj.transform.Find ("normal_drop").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,alpha);
			if(i==8)
			{	
				obj.transform.Find ("drop_oil").GetComponent<Renderer> ().enabled = false;
				alpha_min=1;
				alpha=0;
			}
		}
		// Hits with i 11 to 18 crossfade into full_drop in 0.1 steps and reach only 0.8 after
		// eight steps, so the final hit forces it opaque and completes.
		if (i>10 && i<=18) {
			alpha_min = alpha_min - 0.1f;
			alpha = alpha + 0.1f;
			obj.transform.Find ("normal_drop").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,alpha_min);
			obj.transform.Find ("full_drop").GetComponent<Renderer> ().enabled = true;
			obj.transform.Find ("full_drop").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,alpha);
			if(i==18)
			{
				obj.transform.Find ("normal_drop").GetComponent<Renderer> ().enabled = false;
				obj.transform.Find ("full_drop").GetComponent<Renderer> ().material.color = new Color (1f, 1f, 1f,1f);
				next.gameObject.SetActive (true);
				if (NextIndicator != null) {
					NextIndicator.SetActive (true);
				}
				LevelCompleteSound.SetActive (true);
				this.gameObject.SetActive (false);
			}
		}
		i++;
		yield return null;
	}

	// Update is called once per frame
	void Update () {
		if (Utility.getTouched_Phase2D (0) == TouchPhase.Began) {
			// After the oil's first hit, any new touch resumes the drag even away from the tool,
			// and it keeps the previous offset.
			if(msg=="oil"&& i>0)
				check=true;
			if (Utility.isClicked_2D (this.GetComponent<BoxCollider2D>())) {				
				ipos=transform.position;
				offset = new Vector2 (this.gameObject.transform.position.x - Utility.getPositionVector2 ().x, this.gameObject.transform.position.y + moveAway - Utility.getPositionVector2 ().y);
				check = true;
				if (msg == "towel" && shower_again != 2) {
					col.gameObject.SetActive (true);
				}
				if(msg=="pimple" && i==0){
					i++;
					string name;
					for(int k=0;k<obj.transform.childCount;k++){
						name = "pimple" + k;
						obj.transform.Find (name).gameObject.GetComponent<CircleCollider2D>().enabled=true;
					}
				}
				if (msg == "shower") {
					transform.Find ("water_drop").GetComponent<ParticleSystem> ().Play ();
					col.gameObject.SetActive (true);
					audio.Play ();
				}
				if (msg == "mask") {
					col.gameObject.SetActive (true);
				}
				if (msg == "oil") {
					obj.SetActive (true);
				}
				StoneOn();
			}
		}
		if (check) 
			transform.position = new Vector3 (Utility.getPositionVector2().x + offset.x, Utility.getPositionVector2().y + offset.y, transform.position.z);	
		// Release restores ipos and stops the audio. For stones it also hides the ghost of stone
		// i, so the ghost is hidden again each time the tool is let go.
		if (Utility.getTouched_Phase2D (0) == TouchPhase.Ended && check) {
			if(msg=="stone" && i<4) 
			{
				string name_stone="spa-stone";
				name_stone=name_stone+i;
				(obj.transform.Find (name_stone)).gameObject.SetActive(false);
			}
			if (msg == "shower") {
				transform.Find ("water_drop").GetComponent<ParticleSystem> ().Stop ();
			}
			transform.position= new Vector3 (ipos.x, ipos.y, 0);
			check=false;
			audio.Stop ();
		}
	}
}
