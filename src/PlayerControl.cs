/*
 * Controls a side-scrolling runner character. It handles Space to jump, uses raycasts and an
 * overlap circle to detect walls and falling and to place a ground shadow, and reacts to
 * collisions and triggers with map pieces, obstacles, enemies, coins and pickups. Each pickup
 * writes the public static state (_item, _thu, _nodie, stt) and schedules its own undo through
 * Invoke, usually with a duration read from PlayerPrefs. Taking a new pickup first calls the undo
 * of the current one, and backnodie cancels any pending undo. Coins raise the static score,
 * sometimes with a random bonus, and dying opens the high-score panel after 0.8 seconds.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

using System.Collections.Generic;
public class PlayerControl : MonoBehaviour {
	bool changRun;
	bool checkOnMap;
	/// <summary>
	/// The jump state moves from run to jump to jump1 through jump(), and landing on a map piece
	/// sets it back to run.
	/// </summary>
	public enum status{run,jump,jump1,die}
	/// <summary>
	/// This is the timed pickup now active; none means no pickup is active.
	/// </summary>
	public enum item{none,fly,bigbody,invi}
	/// <summary>
	/// (int)_thu indexes _SKEData, so the skeleton arrays must list forms in this order. An itemthu
	/// pickup maps its type by adding one, so type 0 becomes red.
	/// </summary>
	public enum thu{nor,red,green,blue}
	/// <summary>
	/// OnCollisionExit2D sets this to 0, and both jump() and a landing in OnCollisionStay2D
	/// increment it. The Stay landing path only runs while it is still 0.
	/// </summary>
	int countjump1;
	public static int counths;
	/// <summary>
	/// While this is true, itemthu, item-bay, item-invi and item-big triggers are ignored, but
	/// magnets and coins are still collected.
	/// </summary>
	public static bool IgnoreCollsion;
	public GameObject PanelPlay;
	public GameObject PanelHS;
	public GameObject missbox;
	/// <summary>
	/// Start sets this to the live instance.
	/// </summary>
	public static PlayerControl _play;
	void Awake(){
		// score is static and would carry over from a previous run, so it is reset here.
		score = 0;
	}
	// Use this for initialization
	void Start () {

		// Every static field is reset here because statics outlive the instance between runs.
		stt = status.run;
		IgnoreCollsion = false;
		countjump1 = 0;
		_play = this;
		PanelPlay.SetActive (true);
		PanelHS.SetActive (false);
		_ani = GetComponent<Animator> ();
		_rig = GetComponent<Rigidbody2D> ();
		_box = GetComponent<BoxCollider2D> ();
		jump3 = false;
		currentY = transform.position.y;
		lastY = transform.position.y;
		// This is how many coins must be collected before the next random bonus. The int overload
		// of Random.Range excludes its maximum, so the value is 25 to 99.
		scoreOri = Random.Range(25,100);
		checkBonus = 0;
		counths = 0;

		// The wall raycast and ground overlap in FixedUpdate use this mask.
		layer = -13569;
		_obsed = false;
		_namcham = false;
		_nodie = false;
		_thu = thu.nor;
		checkfall = true;

		coindong = new List<GameObject> ();
		// Update and the collision and trigger-enter handlers return early while this is true.
		// This class only ever sets it to true, here and in die.
		_isdie = true;
		itemindex = 0;
		gold = 0;
		lbScore.text = score + "";
		_chang = false;
		changRun = false;
		checkOnMap = false;

		// The mission box is shown while the stored mission is not yet complete; the trigger
		// handlers set checkmission to 1 when the target is reached.
		if (PlayerPrefs.GetInt ("checkmission") == 0) {
			missbox.SetActive (true);
		}

		// If SLnv is missing, it defaults to lvnv1, which selects _Data1.
		if (PlayerPrefs.GetString ("SLnv", "lvnv1") == "lvnv1") {
			_SKEData = _Data1;
		} else {
			_SKEData = _Data2;
		}
	}

	public UILabel lbScore;
	public static int score;
	public bonusscoreText _bonustext;
	int scoreOri;
	int checkBonus;
	public static int gold;

	public GameObject efnamcham;
	public GameObject efbigbody;
	public GameObject effly;
	public GameObject effrun;
	public GameObject effthu;

	public static int itemindex;//0-flying item;1-namcham;2-invi;3-bigbody
	/// <summary>
	/// This shared material is tinted through _TintColor by invi, callnodie, backnodie and EffInvi;
	/// it is not assigned in this class.
	/// </summary>
	public static Material _mart;
	/// <summary>
	/// This needs one entry per thu value because changeThu indexes it with (int)_thu.
	/// </summary>
	SkeletonDataAsset[] _SKEData;
	public SkeletonDataAsset[] _Data1;
	public SkeletonDataAsset[] _Data2;
	public Transform effPar;
	/// <summary>
	/// Update (green form) and namcham scan this list and skip null entries; Start replaces it with
	/// an empty list.
	/// </summary>
	public static List<GameObject> coindong;

	public float speed;
	public float _jump;
	public float _doublejump;
	bool _chang;

	Rigidbody2D _rig;
	BoxCollider2D _box;
	Animator _ani;
	public SkeletonAnimation _ske;
	bool jump3;
		float currentY;
	float lastY;
	public static bool _isdie;
	bool _obsed;
	public static bool _nodie;
	bool _namcham;

	public Transform shadow;
	public Transform CheckGround;
	public Transform CheckDear;
	bool checkfall;
	LayerMask layer;
	public static thu _thu;
	public static item _item;
	public static status stt;
	/// <summary>
	/// Update sets this when a map hit places the shadow, and clears it after each check.
	/// </summary>
	bool checkSD;
	void FixedUpdate(){
	
	    // A short upward ray from CheckDear detects a map collider in the way. Only colliders not
	    // driven by an effector count, and a hit on an effector collider leaves _obsed unchanged.
	    RaycastHit2D hit = Physics2D.Raycast (CheckDear.position, Vector3.up, 0.54f, layer);
			if (hit.collider != null && hit.collider.gameObject.tag == "map") {
				if(!hit.collider.GetComponent<BoxCollider2D>().usedByEffector){
					_obsed = true;
	               }
			
		} else {
			_obsed = false;
		}
		var overlapGround = Physics2D.OverlapCircle (CheckGround.position, 0.235f, layer);
		// The fall animation starts once per descent, when moving down with no ground under
		// CheckGround. checkfall re-arms once vertical velocity is zero or upward.
		if (_rig.velocity.y < 0 && overlapGround == null && checkfall) {

			_ske.state.SetAnimation (0, "fall", false);
			checkfall = false;
		}
		if (_rig.velocity.y >= 0 && checkfall == false) {
			checkfall = true;
		}
	
	
	
	
	}
	void Update () {
		if (_isdie) {
			return;
		}
		if(_ske.AnimationName == "run"){
			if(!effrun.activeInHierarchy){
				effrun.SetActive(true);
			}
		}
		else{
			if (effrun.activeInHierarchy) {
				effrun.SetActive(false);
			}
		}

		// This casts downward through layer 9 only (mask 1 << 9 = 512) to find the surface under
		// the player for the shadow.
		RaycastHit2D[] hitGroup = Physics2D.RaycastAll (CheckGround.position, Vector3.down,Mathf.Infinity, 1 << 9);
		if (hitGroup.Length == 0) {
			shadow.gameObject.SetActive (false);
		} else {
		   for(int i=0;i<hitGroup.Length;i++){
            if (hitGroup[i].collider.tag == "map") {
				shadow.gameObject.SetActive (true);
					// Beyond 0.5 units the shadow shrinks with distance. For example, with a box
					// width of 0.45 and scale 1 at distance 2, the scale is (0.1125, 0.15); within
					// 0.5 units it is a fixed (0.405, 0.3).
					if(Vector3.Distance(CheckGround.position,hitGroup[i].point)>=0.5f){
									shadow.localScale = new Vector2 (_box.size.x*transform.localScale.x*0.5f, 0.3f) /Vector3.Distance(CheckGround.position,hitGroup[i].point);
		}else{
										shadow.localScale = new Vector2 (_box.size.x*transform.localScale.x*0.9f, 0.3f);
		}
				// When several map hits are returned, the last one processed decides the shadow
				// position.
				shadow.position=new Vector2(CheckGround.position.x,hitGroup[i].point.y);
				checkSD = true;
			}
            }
		    // If none of the hits was tagged map, the shadow is hidden. The flag is then cleared
		    // for the next frame.
		    if(!checkSD){
		    	shadow.gameObject.SetActive (false);
			      }else{
  	             checkSD = false;
			   }

		}

		if (_obsed) {
			// While blocked, the player moves left at CameraControl.speed units per second.
			transform.Translate (Vector3.left * Time.smoothDeltaTime *CameraControl.speed);
		}
		if (!_obsed) {
			// When not blocked, the player drifts back toward local x -3.5 at 1 unit per second,
			// with z forced to 10. Flying is skipped because the fly tweens own the position then.
			if(!Mathf.Approximately(transform.localPosition.x,-3.5f)&&_item!=item.fly){
			transform.localPosition = Vector3.MoveTowards (transform.localPosition, new Vector3 (-3.5f, transform.localPosition.y, 10),Time.deltaTime);
			} 
		} 


		if(Input.GetKeyDown(KeyCode.Space)){
		    jump();

	}
		if(_namcham){
			namcham();
		}
		if(_thu == thu.green){
			// In green form, coins within 6 units ahead get an effect and hoavang(); coins already
			// tagged coinG are skipped.
			for(int i=0;i<coindong.Count;i++){
				if(coindong[i]!=null){
				 if(coindong[i].transform.position.x<transform.position.x+6 && coindong[i].tag!="coinG"){
					Transform obj =PoolManager.Pools["eff"].Spawn("effhoavang");
					obj.transform.position = coindong[i].transform.position;
					obj.parent = effPar;
					coindong[i].GetComponent<coinControll>().hoavang();
			    	}
				}
			}
		}
	}
	/// <summary>
	/// This bobs the flying player between local y 1.3 and 0.7, 0.15 seconds each way, after a 0.2
	/// second delay. The loop ends when _item leaves fly. It is started by name so that
	/// StopCoroutine("anifly") in unfly and UnGoTS can stop it.
	/// </summary>
	IEnumerator anifly(){
		yield return new WaitForSeconds(0.2f) ;
		while(_item==item.fly){
			LeanTween.cancel(gameObject);
			LeanTween.moveLocal(gameObject,new Vector3(-3.5f,1.3f,10),0.15f);	
			yield return new WaitForSeconds(0.15f) ;
			LeanTween.cancel(gameObject);
			LeanTween.moveLocal(gameObject,new Vector3(-3.5f,0.7f,10),0.15f);	
			yield return new WaitForSeconds(0.15f) ;
		}
	}
	
	/// <summary>
	/// Jumps are ignored while flying. countjump1 counts each press even when no jump results.
	/// </summary>
	public void jump(){
		if (_item != item.fly) {
			countjump1 ++;
			// deltaTime is 0 while timeScale is 0 (for example after an itemthu pickup pauses the
			// game), so jumps are blocked until play resumes.
			if(!Mathf.Approximately(Time.deltaTime,0)){

				if (stt == status.run) {
					_rig.velocity = new Vector2 (0, _jump);
					_ske.state.SetAnimation (0, "jump", false);
					stt = status.jump;
					Transform obj =PoolManager.Pools["eff"].Spawn("efnhay");
				obj.position = CheckGround.transform.position;
						obj.parent = effPar;
					AudioControll._audi.opensound ("jump");
				} 
				else if (stt == status.jump) {
					_rig.velocity = new Vector2 (0, _doublejump);
					_ske.state.SetAnimation (0, "jump1", false);
					stt = status.jump1;
					Transform obj =PoolManager.Pools["eff"].Spawn("effdoublejump");
				obj.transform.position = CheckGround.position;
						obj.parent = effPar;
					transform.eulerAngles = Vector3.zero;
					AudioControll._audi.opensound ("jump");
				} else if (stt == status.jump1 && !jump3 && _thu == thu.blue) {
					_rig.velocity = new Vector2 (0, _doublejump);
					_ske.state.SetAnimation (0, "jump1", false);
					stt = status.jump1;
					Transform obj =PoolManager.Pools["eff"].Spawn("effdoublejump");
				obj.transform.position = CheckGround.position;
						obj.parent = effPar;
					jump3 = true;
					AudioControll._audi.opensound ("jump");
				}
			}
		}
	}
	/// <summary>
	/// This is a one-second flight. It first clears any form or pickup and the nodie grace, then
	/// sets up the fly state. Unlike fly(), it returns through UnGoTS with no post-flight grace and
	/// no destroyAll.
	/// </summary>
	public void GoToTS(){
	   if (_thu != thu.nor) {
		backtoNone();
	}
	            if (_item == item.fly) {
		unfly ();
	}
	if (_item == item.bigbody) {
		unBig ();
	}
	if (_item == item.invi) {
		uninvi ();
	}
	backnodie ();

	AudioControll._audi.opensound ("flying_spear");
		itemindex = 0;
		 _item = item.fly;
		 effly.SetActive(true);
		_ske.state.SetAnimation (0, "fly", false);
		// Gravity is turned off so the tweens control height. UnGoTS and unfly restore it to 3.
		_rig.gravityScale=0;
		LeanTween.cancel(gameObject);
		LeanTween.moveLocal(gameObject,new Vector3(-3.5f,1,10),0.3f);
		StartCoroutine ("anifly");
		gameObject.layer = LayerMask.NameToLayer ("Fly");
		CameraControl.speed = 20;
		Invoke ("UnGoTS", 1);
	}
	public void UnGoTS(){
		AudioControll._audi.opensound ("fall_pit");
			 _item=item.none;
		 _rig.gravityScale=3;
		stt = status.run;
		             effly.SetActive(false);
		// The magnet stays on after flying only if its effect is still showing.
		if (!efnamcham.activeInHierarchy) {
			_namcham = false;
		}
		CameraControl.speed = 6;
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
		LeanTween.cancel(gameObject);
		gameObject.layer = LayerMask.NameToLayer ("Player");
		StopCoroutine ("anifly");
	}



	/// <summary>
	/// Picking this up again cancels the pending unfly, which restarts the timer (timelvitembay,
	/// default 2.5 seconds). Setting _namcham to true makes coins get attracted while flying.
	/// </summary>
	public void fly(){
	   if (_thu != thu.nor) {
		backtoNone();
	}
	 AudioControll._audi.opensound ("flying_spear");
		CancelInvoke ("unfly");
		StopCoroutine ("EffInvi");
			 _item=item.fly;
		_thu = thu.nor;
		effly.SetActive(true);
		efnamcham.SetActive (false);
		_ske.state.SetAnimation (0, "fly", false);
		_rig.gravityScale = 0;
		_rig.velocity = Vector3.zero;
		LeanTween.cancel(gameObject);
		LeanTween.moveLocal(gameObject,new Vector3(-3.5f,2,10),0.3f);
		gameObject.layer = LayerMask.NameToLayer ("Fly");
		StartCoroutine ("anifly");
		CameraControl.speed = 20;
		_namcham = true;
		Invoke ("unfly",PlayerPrefs.GetFloat("timelvitembay",2.5f));
	}
	/// <summary>
	/// After landing, the player gets a 2-second nodie grace with blinking tint until backnodie
	/// runs. destroyAll then clears nearby enemies and obstacles.
	/// </summary>
	public void unfly(){

		CancelInvoke ("unfly");
		AudioControll._audi.opensound ("fall_pit");
			 _item=item.none;
		 _rig.gravityScale=3;
		stt = status.run;
		                  effly.SetActive(false);
		CameraControl.speed = 6;
		gameObject.layer = LayerMask.NameToLayer ("nodie");

		StartCoroutine ("EffInvi");
		Invoke ("backnodie", 2f);

		if (!efnamcham.activeInHierarchy) {
			_namcham = false;
		}
		_nodie = true;
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
		StopCoroutine ("anifly");
		destroyAll ();
		LeanTween.cancel(gameObject);
	}

	/// <summary>
	/// Update calls this each frame while _namcham is set. It flags coins strictly between 3 units
	/// behind and 5 units ahead of the player.
	/// </summary>
	public void namcham(){

		foreach(GameObject prefab in coindong){
			if(prefab!=null){
			if(prefab.transform.position.x>transform.position.x-3){
				if(prefab.transform.position.x<transform.position.x+5){
					prefab.GetComponent<coinControll>()._isnamcham=true;
				}
			}
			}
		}


	}



	public void unNamcham(){
		// While flying, _namcham stays on because fly() turned it on. unfly and UnGoTS clear it
		// later if the magnet effect is off.
		if (_item != item.fly) {
			_namcham = false;
		}
		AudioControll._audi.opensound ("fall_pit");
		efnamcham.SetActive (false);
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
	}

	/// <summary>
	/// This ends any fly or bigbody pickup, clears nodie, then swaps the skeleton data for the
	/// current _thu. Reset rebuilds the skeleton, so the previous animation name and time are
	/// captured first and replayed.
	/// </summary>
	public void changeThu(){
	   if (_item == item.fly) {
		unfly();
	}
	else if (_item == item.bigbody) {
		unBig();
	}
	backnodie();
		string tem = _ske.AnimationName;
		float timetem = _ske.Skeleton.time;
		 _ske.skeletonDataAsset = _SKEData [(int)_thu];
		// The box is widened for the transformed form; backtoNone narrows it back to 0.45 after
		// calling this method.
		_box.size = new Vector2 (1.2f, _box.size.y);
		_ske.Reset ();
		// _chang lets the next map collision in OnCollisionEnter2D replay run even if run is
		// already the current animation.
		_chang = true;
		if (tem == "run") {
			_ske.state.SetAnimation (0, "run", true).time= timetem;
		}
		else if (tem == null) {
			if (_rig.velocity.y > 0) {
				_ske.state.SetAnimation (0, "jump", false);
			}
			else {
				_ske.state.SetAnimation (0, "fall", false).time = 1f;
			}
		}
		else {
			_ske.state.SetAnimation (0, tem, false).time = timetem;
		}
	} 
	/// <summary>
	/// This runs on the form's timer, when a transformed player hits an obstacle or enemy, on
	/// leaving the screen, and before any item pickup. It cancels its own pending call so it does
	/// not run twice.
	/// </summary>
	public void backtoNone(){
		CancelInvoke ("backtoNone");
		AudioControll._audi.opensound ("fall_pit");
		_thu = thu.nor;
		changeThu ();
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
		_box.size = new Vector2 (0.45f, _box.size.y);
		destroyAll ();
		// The layer goes back to Player, which undoes the nodie layer that the red form sets.
		gameObject.layer = LayerMask.NameToLayer ("Player");
	}
	/// <summary>
	/// This scales the player to 1.5 for timelvitembig seconds (default 3.5). Re-picking cancels
	/// the pending unBig, which restarts the timer.
	/// </summary>
	public void eateBig(){

	if (_thu != thu.nor) {
		backtoNone();
	}
		CancelInvoke ("unBig");
		StopCoroutine ("EffInvi");
		_item = item.bigbody;
		gameObject.layer = LayerMask.NameToLayer ("bigbody");
		efbigbody.SetActive (true);
		transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
		Invoke ("unBig",PlayerPrefs.GetFloat("timelvitembig",3.5f));
	}
	public void unBig(){
		CancelInvoke ("unBig");
		AudioControll._audi.opensound ("fall_pit");
		// The 2-second grace is only granted when bigbody is still the active item. Callers that
		// switch pickups call backnodie afterwards, which cancels that grace.
		if (_item == item.bigbody) {
			_item = item.none;
			callnodie ();
		}
		efbigbody.SetActive (false);
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
		transform.localScale = new Vector3 (1f, 1f, 1f);
		destroyAll ();
	}
	/// <summary>
	/// Both uninvi and backnodie are scheduled for the same delay. uninvi only clears the item, and
	/// backnodie restores the layer and tint.
	/// </summary>
	public void invi(){

	if (_thu != thu.nor) {
		backtoNone();
	}
		StopCoroutine ("EffInvi");
		_item = item.invi;
		_nodie = true;
		gameObject.layer = LayerMask.NameToLayer ("nodie");
		_mart.SetColor ("_TintColor", new Color (0.15f, 0.05f, 1, 0.2f));
		Invoke ("uninvi",PlayerPrefs.GetFloat("timelviteminvi",3.5f));
		Invoke ("backnodie",PlayerPrefs.GetFloat("timelviteminvi",3.5f));
	}
	public void uninvi(){
		CancelInvoke ("uninvi");
		_item = item.none;
		AudioControll._audi.opensound ("fall_pit");

		destroyAll ();
		Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
		
	}

	/// <summary>
	/// This gives a 2-second nodie window with blinking, ended by the scheduled backnodie.
	/// </summary>
	public void callnodie(){

		_mart.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, 0.2f));
		gameObject.layer = LayerMask.NameToLayer ("nodie");
		_nodie = true;
		Invoke ("backnodie", 2f);
		StartCoroutine ("EffInvi");
	}
	/// <summary>
	/// This cancels any pending grace and invisibility end, stops the blink, and restores the
	/// Player layer and full tint.
	/// </summary>
	public void backnodie(){
		CancelInvoke ("backnodie");
		StopCoroutine ("EffInvi");
		CancelInvoke ("uninvi");
		gameObject.layer = LayerMask.NameToLayer ("Player");
		_mart.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, 1));
		_nodie = false;
	}

	/// <summary>
	/// On death, the player switches to the pet layer, is pushed right at 4 units per second, and
	/// the high-score panel opens 0.8 seconds later through calldie.
	/// </summary>
	void die(string str){
		AudioControll._audi.opensound ("land_normal");
		_isdie = true;
		_ske.state.SetAnimation (0, str, false);
        gameObject.layer = LayerMask.NameToLayer ("pet");
		if (PanelPlay != null) {
			PanelPlay.SetActive (false);
		}
		effrun.SetActive (false);
		shadow.gameObject.SetActive (false);
		_rig.velocity = new Vector2 (4, 0);
		Invoke ("calldie", 0.8f);
	}
	void calldie(){
		CancelInvoke ("calldie");
		PanelHS.SetActive (true);

	}


  /// <summary>
  /// This removes every enemy and obstacle strictly between 3 units behind and 9.5 units ahead of
  /// the player.
  /// </summary>
  void destroyAll(){
		GameObject[] all = GameObject.FindGameObjectsWithTag ("enemy");
		foreach (GameObject prefab in all) {
			if(prefab.transform.position.x>transform.position.x-3){
				if(prefab.transform.position.x<transform.position.x+9.5f){
					prefab.GetComponent<enemyControl>().desTroyEnemy();
					AudioControll._audi.opensound("jumpEne");
				}
			}
		}
		GameObject[] allobs = GameObject.FindGameObjectsWithTag ("obs");
		foreach (GameObject prefab in allobs) {
			if(prefab.transform.position.x>transform.position.x-3){
				if(prefab.transform.position.x<transform.position.x+9.5f){
					prefab.GetComponent<obsControl>().desTroyObs();
					AudioControll._audi.opensound("jumpEne");
				}
			}
		}
	}

	/// <summary>
	/// Leaving the map re-arms the landing check in OnCollisionStay2D by resetting countjump1.
	/// </summary>
	void OnCollisionExit2D(Collision2D col){
		if(col.gameObject.tag == "map" && _item !=item.fly){
	      	changRun = true;
			checkOnMap = false;
			countjump1 = 0;
	      	}
     }

	void OnCollisionStay2D(Collision2D col){
		if (_isdie) {
			return;
		}
			if(col.gameObject.tag == "map"){
			// This catches landings that OnCollisionEnter2D did not handle. The conditions are
			// zero vertical velocity, no jump pressed since leaving the map, not already running
			// and not flying. The increment stops it from repeating until the next exit.
			if(_rig.velocity.y == 0 && countjump1 == 0 && _ske.AnimationName!="run"&& _item != item.fly){
				_ske.state.SetAnimation (0, "run", true);
				stt = status.run;
				Transform obj =PoolManager.Pools["eff"].Spawn("efnhay");
			obj.position = CheckGround.transform.position;
					obj.parent = effPar;
				jump3 = false;
				_chang = false;
				changRun = false;
				countjump1++;
			}
			}
	}
    /// <summary>
    /// This alternates the tint alpha between 0.2 and 0.5 every 0.1 seconds until death or
    /// StopCoroutine.
    /// </summary>
    IEnumerator EffInvi(){
		while (!_isdie) {
		_mart.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, 0.2f));
				yield return new WaitForSeconds(0.1f);
		_mart.SetColor ("_TintColor", new Color (0.5f, 0.5f, 0.5f, 0.5f));
		yield return new WaitForSeconds(0.1f);
		}
	}
	void OnCollisionEnter2D(Collision2D col){
		if (_isdie) {
			return;
		}
		if (col.gameObject.tag == "map") {
			checkOnMap = true;
			if(_rig.velocity.y <= 0){
	        	// && binds before ||, so _chang alone forces the run animation, even while flying.
	        	if (_ske.AnimationName != "run" && _item != item.fly || _chang)
		{
				_ske.state.SetAnimation (0, "run", true);
				stt = status.run;
				Transform obj =PoolManager.Pools["eff"].Spawn("efnhay");
			obj.position = CheckGround.transform.position;
					obj.parent = effPar;
				jump3 = false;
				_chang = false;
				changRun = false;
			}
			}
		}
		if (col.gameObject.tag == "obs") {
			// In plain form, bigbody smashes the obstacle into a coinfly and anything else dies.
			// In a transformed form, the obstacle is consumed and the form is lost.
			if (_thu == thu.nor) {
				 if (_item == item.bigbody) {
					PoolManager.Pools["game"].Despawn (col.transform);
					col.transform.parent = null;
		            Transform obj =PoolManager.Pools["game"].Spawn("coinfly");
					obj.position = col.transform.position+Vector3.up*0.5f;
					AudioControll._audi.opensound ("jumpEne");
				}else{
				die ("HY SINH");
				}
			} else {
				PoolManager.Pools["game"].Despawn (col.transform);
				col.transform.parent = null;
					Transform obj =PoolManager.Pools["game"].Spawn("coinfly");
					obj.position = col.transform.position+Vector3.up*0.5f;
				backtoNone ();
			}
		}
		if (col.gameObject.tag == "enemy") {
			// In plain form, an enemy kills the player. A transformed player destroys it and falls
			// back to plain form.
			if (_thu == thu.nor) {
				die ("HY SINH");
				LeanTween.cancel (gameObject);
				transform.eulerAngles = Vector3.zero;
				AudioControll._audi.opensound ("jumpEne");
			} else {

		col.transform.GetComponent<enemyControl>().desTroyEnemy();
				backtoNone ();
			}
		}
	}
	void OnBecameInvisible(){
		// This is ignored while the game is paused. Off-screen in a form, the player loses the
		// form and is put back at local (-3.5, 1, 10); otherwise it dies.
		if (Time.timeScale == 0) {
			return;
		}
		if (_thu != thu.nor) {
			backtoNone ();
			transform.localPosition = new Vector3 (-3.5f, 1, 10);
			_rig.velocity = Vector3.zero;
		} else if (!_isdie) {
			die ("HY SINH");
		}
	}
    void OnTriggerStay2D(Collider2D col){

		// Coins still overlapping are despawned here without scoring; scoring happens in
		// OnTriggerEnter2D.
		if (col.gameObject.tag == "coin") {
            col.GetComponent<coinControll>().despawm();
		}
		if (col.gameObject.tag == "collider") {
						// A hit zone whose parent is an obstacle is ignored during invi or nodie.
						if (col.transform.parent.tag == "obs") {
								if (_item == item.invi || _nodie) {
										return;
								}
						}
			// Falling onto a hit zone bounces the player with _doublejump and destroys the parent
			// through enemyControl.
			if(_rig.velocity.y<0){
			_rig.velocity = new Vector2 (0, _doublejump);
						_ske.state.SetAnimation (0, "jump", false);
						stt = status.jump;
						stt = status.jump;
						col.transform.parent.GetComponent<enemyControl>().desTroyEnemy();
						Transform obj =PoolManager.Pools["eff"].Spawn("effquaidie");
				obj.position = (CheckGround.position + col.transform.position) / 2;
						obj.eulerAngles = new Vector3(90,0,0);
					AudioControll._audi.opensound ("jumpEne");
					// Missions 7 and 8 count stomps against _missionvalue[mission-1]. For mission
					// 7 with a target of 5, the fifth stomp sets checkmission and passes "50" to
					// den.
					if(PlayerPrefs.GetInt("mission")<9 && PlayerPrefs.GetInt("mission") >6 && PlayerPrefs.GetInt("checkmission") == 0){
				PlayerPrefs.SetInt("countmission" , PlayerPrefs.GetInt("countmission")+1);
				if(PlayerPrefs.GetInt("countmission")>= MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission")-1] ){
				  print("Mission Complete");
				  PlayerPrefs.SetInt("checkmission" , 1);
				   missionlbControl._miss.den((MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission")-1] * 10) +"");
	           }
			}	
			}
			
		}
      
	}
	void OnTriggerEnter2D(Collider2D col){
		if (_isdie) {
			return;
		}
		if (col.gameObject.tag == "collider") {
						if (col.transform.parent.tag == "obs") {
								if (_item == item.invi || _nodie) {
										return;
								}
						}
			
			// Bigbody destroys the hit zone's parent on any contact without bouncing; other states
			// need a downward velocity.
			if (_item != item.bigbody) {
				if (_rig.velocity.y < 0) {
					_rig.velocity = new Vector2 (0, _doublejump);
					_ske.state.SetAnimation (0, "jump", false);
					stt = status.jump;
					stt = status.jump;
					col.transform.parent.GetComponent<enemyControl> ().desTroyEnemy ();
					Transform obj = PoolManager.Pools ["eff"].Spawn ("effquaidie");
					obj.position = (CheckGround.position + col.transform.position) / 2;
					obj.eulerAngles = new Vector3 (90, 0, 0);
					AudioControll._audi.opensound ("jumpEne");
					if (PlayerPrefs.GetInt ("mission") < 9 && PlayerPrefs.GetInt ("mission") > 6 && PlayerPrefs.GetInt ("checkmission") == 0) {
						PlayerPrefs.SetInt ("countmission", PlayerPrefs.GetInt ("countmission") + 1);
						if (PlayerPrefs.GetInt ("countmission") >= MainstartControl._mainStart._missionvalue [PlayerPrefs.GetInt ("mission") - 1]) {
							print ("Mission Complete");
							PlayerPrefs.SetInt ("checkmission", 1);
							missionlbControl._miss.den ((MainstartControl._mainStart._missionvalue [PlayerPrefs.GetInt ("mission") - 1] * 10) + "");
						}
					}
				}
			} else {
				col.transform.parent.GetComponent<enemyControl> ().desTroyEnemy ();
				AudioControll._audi.opensound ("jumpEne");
				if (PlayerPrefs.GetInt ("mission") < 9 && PlayerPrefs.GetInt ("mission") > 6 && PlayerPrefs.GetInt ("checkmission") == 0) {
					PlayerPrefs.SetInt ("countmission", PlayerPrefs.GetInt ("countmission") + 1);
					if (PlayerPrefs.GetInt ("countmission") >= MainstartControl._mainStart._missionvalue [PlayerPrefs.GetInt ("mission") - 1]) {
						print ("Mission Complete");
						PlayerPrefs.SetInt ("checkmission", 1);
						missionlbControl._miss.den ((MainstartControl._mainStart._missionvalue [PlayerPrefs.GetInt ("mission") - 1] * 10) + "");
					}
				}
			}
		}
		if (col.gameObject.tag == "itemthu") {
		if(!IgnoreCollsion){
		    CancelInvoke ("backtoNone");
			AudioControll._audi.opensound ("mount_lion");
			// Form index is type plus one. Red also gets the nodie layer.
			_thu = (thu)(col.gameObject.GetComponent<itemthuControl> ().type + 1);
			changeThu ();
			if (_thu == thu.red) {
				gameObject.layer = LayerMask.NameToLayer ("nodie");
			}
			
			// The duration key includes the form index; for example, green reads timelvthu2 with a
			// default of 4.5. Invoke runs on scaled time, so the timer waits while timeScale is 0
			// below.
			Invoke ("backtoNone",PlayerPrefs.GetFloat("timelvthu"+(int)_thu,4.5f));
			col.transform.parent = null;
			PoolManager.Pools["game"].Despawn (col.transform);
			Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = transform.position ;
				obj.parent = Camera.main.transform;
			
			        effthu.SetActive(true);
				Time.timeScale = 0;
			}}
        if (col.gameObject.tag == "item-bay") {
		
			// Flight pickups only count while ManageMap._stt is run. Any bigbody or invi pickup is
			// ended first.
			if(!IgnoreCollsion && ManageMap._stt == ManageMap.status.run)
			{
	   if (_item == item.bigbody) {
		unBig();
	}
	else if (_item == item.invi) {
		uninvi();
	}
	backnodie ();
			fly ();
			PoolManager.Pools["game"].Despawn (col.transform);
			col.transform.parent = null;
			itemindex = 0;
					Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = col.transform.position ;
				obj.parent = Camera.main.transform;
			LeanTween.cancel(gameObject);
			transform.eulerAngles = Vector3.zero;
			}}
		if (col.gameObject.tag == "namcham") {
						// Re-picking the magnet cancels the pending unNamcham, which restarts its
						// timelvitemnamcham timer.
						CancelInvoke ("unNamcham");
						 _namcham = true;
						efnamcham.SetActive (true);
						PoolManager.Pools["game"].Despawn (col.transform);
						col.transform.parent = null;
						itemindex = 1;
					Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = col.transform.position ;
				obj.parent = Camera.main.transform;
							AudioControll._audi.opensound ("collect_boost_magnet");
						 Invoke ("unNamcham",PlayerPrefs.GetFloat("timelvitemnamcham",3.5f));
			
				} 
		// Invisibility first ends bigbody or fly, then cancels any pending uninvi and grace before
		// starting afresh.
		if (col.gameObject.tag == "item-invi"&& !IgnoreCollsion && ManageMap._stt == ManageMap.status.run) {
		if (_item == item.bigbody) {
		unBig();
	}
	else if (_item == item.fly) {
		unfly();
	}
			CancelInvoke ("uninvi");
			backnodie ();
			invi ();
			itemindex = 2;
			PoolManager.Pools["game"].Despawn (col.transform);
			col.transform.parent = null;
					Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = col.transform.position ;
				obj.parent = Camera.main.transform;
			LeanTween.cancel(gameObject);
			AudioControll._audi.opensound("collect_boost_grow");
			transform.eulerAngles = Vector3.zero;
				}
		// Bigbody first ends fly or invi and any grace, then eateBig starts the new timer.
		if (col.gameObject.tag == "item-big" && !IgnoreCollsion && ManageMap._stt == ManageMap.status.run) {
			if (_item == item.fly) {
		unfly();
	}
	else if (_item == item.invi) {
		uninvi();
	}
	backnodie ();
			itemindex = 3;
					Transform obj =PoolManager.Pools["eff"].Spawn("effeat");
				obj.position = col.transform.position ;
				obj.parent = Camera.main.transform;
			PoolManager.Pools["game"].Despawn (col.transform);
			col.transform.parent = null;
			eateBig ();
			LeanTween.cancel(gameObject);
			AudioControll._audi.opensound("collect_boost_rope_bridge");
			transform.eulerAngles = Vector3.zero;
				}
		if (col.gameObject.tag == "coin") {
					Transform obj =PoolManager.Pools["eff"].Spawn("efftien");
			obj.transform.position = col.transform.position;
					obj.parent = effPar;
			col.GetComponent<coinControll>().despawm();
			// Each coin adds 1 to checkBonus. When checkBonus exceeds scoreOri, a bonus of 10 to
			// 34 is added and shown, and both counters are redrawn. With scoreOri at 30, the 31st
			// coin triggers it.
			score++;
			checkBonus++;
			if(checkBonus > scoreOri){
				int rsocre =  Random.Range(10,35);
				  _bonustext.hien(rsocre);
				score += rsocre;
				ManageMap.countTreasure += rsocre;
				scoreOri = Random.Range(25,100);
				checkBonus = 0;
			}
			lbScore.text = score + "";
			ManageMap.countTreasure ++;
			ManageMap._ManageMAp.changeBar ();
			AudioControll._audi.opensound ("coinCU");
		}
		if(col.gameObject.tag == "coinSL"){
					Transform obj =PoolManager.Pools["eff"].Spawn("efftien");
			obj.transform.position = col.transform.position;
					obj.parent = effPar;
			col.GetComponent<coinControll>().despawm();
			// A coinSL is worth 2 points and otherwise scores like a normal coin.
			score+=2;
			checkBonus++;
			if(checkBonus > scoreOri){
				int rsocre =  Random.Range(10,35);
				  _bonustext.hien(rsocre);
				score += rsocre;
				ManageMap.countTreasure += rsocre;
				scoreOri = Random.Range(25,100);
				checkBonus = 0;
			}
			lbScore.text = score + "" ;
		   	ManageMap.countTreasure ++;
			ManageMap._ManageMAp.changeBar ();
			AudioControll._audi.opensound ("coinsil");
		}
		if (col.gameObject.tag == "coinG") {
					Transform obj =PoolManager.Pools["eff"].Spawn("efftien");
			obj.transform.position = col.transform.position;
					obj.parent = effPar;
			col.GetComponent<coinControll>().despawm();
			// A gold coin is worth 3 and raises gold.
			score +=3;
			lbScore.text = score + "";
		   	ManageMap.countTreasure ++;
			ManageMap._ManageMAp.changeBar ();
			AudioControll._audi.opensound ("coingold");
			gold++;
			checkBonus++;
			if(checkBonus > scoreOri){
				int rsocre =  Random.Range(10,35);
				  _bonustext.hien(rsocre);
				score += rsocre;
				ManageMap.countTreasure += rsocre;
				scoreOri = Random.Range(25,100);
				checkBonus = 0;
			  }
			// Missions 4 to 6 count gold coins; on completion den receives the target itself, not
			// times 10.
			if(PlayerPrefs.GetInt("mission")<7 && PlayerPrefs.GetInt("mission") >3 && PlayerPrefs.GetInt("checkmission") == 0){
				PlayerPrefs.SetInt("countmission" , PlayerPrefs.GetInt("countmission")+1);
				if(PlayerPrefs.GetInt("countmission")>= MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission")-1] ){
				 
				  PlayerPrefs.SetInt("checkmission" , 1);
				   missionlbControl._miss.den((MainstartControl._mainStart._missionvalue[PlayerPrefs.GetInt("mission")-1] ) +"");
	           }
			}
		}
			
		if (col.gameObject.tag == "coinfly") {
		 Transform obj =PoolManager.Pools["eff"].Spawn("efftien");
			obj.transform.position = col.transform.position;
					obj.parent = effPar;
			// The coinfly's collider sits on a child, so its parent is despawned. It scores like
			// gold but does not count toward missions.
			PoolManager.Pools["game"].Despawn (col.transform.parent);
			score +=3;
			lbScore.text = score + "";
		   	ManageMap.countTreasure ++;
			ManageMap._ManageMAp.changeBar ();
			AudioControll._audi.opensound ("coinfly");
			gold++;
			checkBonus++;
			if(checkBonus > scoreOri){
				int rsocre =  Random.Range(10,35);
				  _bonustext.hien(rsocre);
				score += rsocre;
				ManageMap.countTreasure += rsocre;
				scoreOri = Random.Range(25,100);
				checkBonus = 0;
			  }
		}
	}
		
}
