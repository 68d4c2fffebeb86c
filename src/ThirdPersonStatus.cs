/*
 * Keeps the player's health and, on death, rebuilds the level state. Damage calls lower health and
 * route to Die, which respawns the player at Respawn.currentRespawn. Die also restarts the timer
 * when that is the initial respawn and resets avalanche bodies, sirens, lifts and danger triggers.
 * It then respawns the ring, restores renderers and clears RigidController's shared flags.
 */
using UnityEngine;

[System.Serializable]
public class ThirdPersonStatus : MonoBehaviour {
	
	
	/// <summary>
	/// Static, so its value is shared and persists between scenes; Start resets it only in world 4.
	/// </summary>
	public static int health = 12;
	
	/// <summary>
	/// 13 in world 4, so AddHealth or RestoreHealth can go one above the starting 12.
	/// </summary>
	int maxHealth = 12;
	
	// bonus tempo
	int TimeBonus = 0;
	
	
	GameObject PSf;
	
	public AudioClip struckSound;
	public AudioClip deathSound;
	public AudioClip deathCrashSound;
	public AudioClip drunkSound;
	public AudioClip mainSound;
	public AudioClip jumpSound;
	public AudioClip boostSound;
	public AudioClip boostStart;
	
	//variabili anello
	public AudioClip levelCompleteSound;
	
	public AudioClip levelUncompleteSound;
	
	private GUITimer theGUItimer;
	
	private int remainingItems;
	
	RigidController thepc;
	
	GameController o_scriptc;
	
	public void Start(){
		
		thepc = ((transform.GetComponent(typeof(RigidController))) as RigidController);
		o_scriptc = (GameController)GameObject.Find("GameControllerObj").GetComponent(typeof(GameController));
		
		if(!o_scriptc)
				Debug.Log("No link to Game Status");
		
		if(GameController.ActualWorld == 4){
			maxHealth = 12 + 1;
			health = 12;
		}
	}
	
	public int GetRemainingItems (){
		return remainingItems;
	}
	
	public void ApplyDamage (int damage){
	
		if(struckSound)
		{
			audio.PlayOneShot(struckSound);
		}
		
		// SendMessage calls Die on every component of this object that has it.
		health -= damage;
		if (health <= 0)
			SendMessage("Die");
		
	
	}
	
	public void AddLife (int powerUp){
		// The argument is ignored; health goes straight to the maximum.
		health = maxHealth;
	}
	
	public void AddBonus (int powerUp){
		TimeBonus += powerUp;
	}

	public void AddHealth (int powerUp){
		health += powerUp;
		if(health > maxHealth)health = maxHealth;
	}
	
	
	public void KillHealth (){
		
		// Starting from 12, the sixth call plays the death sound, the ninth and tenth spawn
		// crumbs, and the thirteenth (health -1) triggers death.
		health--;
		
		if(health == 6 && deathSound != null){
			thepc.zParticleEmitter.audio.PlayOneShot(deathSound);
		}
		
		if(health == 2 || health == 3){
			
			PSf = (GameObject) Instantiate(Resources.Load("sbriciolaFall"), transform.position, transform.rotation);
			
		}
		
		
		if (health < 0)
			FalloutDeath();
		
	
	}
	
	public void RestoreHealth (){
		
		health = maxHealth;
		
	}
	
	public void GiveTime (int amount){
		
		
		theGUItimer = (GUITimer)GameObject.Find("GUItime").GetComponent(typeof(GUITimer));
		
		// Amount is added only while startTime is larger than it.
		if(GUITimer.startTime > amount){
			GUITimer.startTime += amount;
		}
	
	}
	
	public void FoundItem (int numFound){
	
		remainingItems -= numFound;
	
	}
	
	public void FalloutDeath (){
		Die();
	}
	
	public void Die (){
		
		// Overwritten with 12 further down, so after death health ends at 12 whatever the maximum.
		health = maxHealth;

		Vector3 respawnPosition = Respawn.currentRespawn.transform.position;
		
		
		// The timer restarts and fades in only when respawning at the level's initial point.
		if(Respawn.currentRespawn == Respawn.currentRespawn.initialRespawn){
			
				theGUItimer = (GUITimer)GameObject.Find("GUItime").GetComponent(typeof(GUITimer));
				GUITimer.startTime = Time.time;
				GUITimer.fadeIn = true;
			
		}
		
		
		// Momentum is cleared and the body is made kinematic around the teleport, so no velocity
		// carries over to the respawn point.
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.isKinematic = true;
		
		transform.position = respawnPosition + Vector3.up;	//offset su Y			
		// Puts the camera 2.5 units above the respawn point, so its height damping starts near the
		// player.
		GameObject.Find("Main Camera").transform.position = respawnPosition + Vector3.up*2.5f;	//telecamera su Y
		
		rigidbody.isKinematic = false;
		
		
		// GIRO
		Object[] girop = FindObjectsOfType(typeof(DangerTrigger));
		foreach(DangerTrigger gup in girop){
			gup.elapsedTime = 500;
		}
		
		// SLAVINA
		Object[] slavppal = FindObjectsOfType(typeof(SlavinaObject));
		foreach (SlavinaObject slv in slavppal) {
			// Only released avalanches are reset: put back one unit above respawnPos and made
			// kinematic, so their trigger can release them again.
			if(!slv.rigidbody.isKinematic){
			
				slv.rigidbody.velocity = Vector3.zero;
				slv.rigidbody.angularVelocity = Vector3.zero;
				slv.rigidbody.isKinematic = true;
				slv.transform.position = slv.respawnPos + Vector3.up;
				slv.audio.Stop();
			
			}
		}
		//SLAVINA PULA
		Object[] slavpulappal = FindObjectsOfType(typeof(SirenaRotator));
		foreach(SirenaRotator slvp in slavpulappal){
			
				// Same 0.33 offset that SirenaRotator.Update uses; the component is re-enabled
				// afterwards.
				Vector3 sirenPos = slvp.transform.position;
				sirenPos.x = slvp.thePula.position.x;
				sirenPos.y = slvp.thePula.position.y + 0.33f;
				sirenPos.z = slvp.thePula.position.z;
				slvp.transform.position = sirenPos;
				slvp.enabled = true;
			
		}
		
		
		// LIFT Z
		Object[] liftz = FindObjectsOfType(typeof(LiftMoverZXtrigger));
		foreach (LiftMoverZXtrigger lzp in liftz) {
			
			// Lifts go back to their stored starting positions.
			lzp.transform.position = lzp.startingpos;
			
		}
		
		// LIFT 3D
		Object[] lift = FindObjectsOfType(typeof(LiftMoverTrigger));
		foreach (LiftMoverTrigger lp in lift) {
			
			lp.transform.position = lp.startingpos;
			
		}
		
		// BELL RING
		SingleRing theSingleRing = (SingleRing)Respawn.currentRespawn.GetComponent(typeof(SingleRing));
		// The ring is spawned by the SingleRing component on the current respawn object.
		theSingleRing.SpawnRing();

		// FORMA RENDERER
		if(GameController.PhysMat != 0 && GameController.PhysMat != 4){
			GameObject.Find("playerobj").renderer.enabled = true;
		}else{
			GameObject.Find("Grey_color").renderer.enabled = true;
			GameObject.Find("blue_glow").renderer.enabled = true;
		}
		
		//VARIABILI GENERALI RILASCIO
		RigidController.jump = false;
		// The air-height reference starts from the respawn height.
		RigidController.inAirOldY = transform.position.y;
		RigidController.AboutToDie = 0;
		RigidController.isDrunk = 501;
		
		health = 12;
		
		//TUTORIAL
		if(GameController.ActualWorld == 5){
			
			//reset collisioni
			if(RigidController.tutStarted == 1)RigidController.tutStarted = 0;
			// In world 5, tutorial flags that equal 1 go back to 0; other values are left as they
			// are.
			if(RigidController.tutHud == 1)RigidController.tutHud = 0;
			if(RigidController.tutCheck == 1)RigidController.tutCheck = 0;
			if(RigidController.tutCurve == 1)RigidController.tutCurve = 0;
			if(RigidController.tutHole == 1)RigidController.tutHole = 0;
			if(RigidController.tutSlope == 1)RigidController.tutSlope = 0;
			if(RigidController.tutDanger == 1)RigidController.tutDanger = 0;
			if(RigidController.tutTimeBonus == 1)RigidController.tutTimeBonus = 0;
		}
		
		
		 // Runs a full garbage collection on every death.
		 System.GC.Collect();
		
	}
}
