/// <summary>
/// Checkpoint that the player activates by walking through it. The static currentRespawn is shared
/// by every instance. Each Start sets it to initialRespawn, so all checkpoints should point at the
/// same initial one. Entering a different checkpoint deactivates the current one, shows the
/// checkpoint GUI, makes this one current and sets elapsedTime to 500 on every DangerTrigger.
/// </summary>
[System.Serializable]
public class Respawn : UnityEngine.MonoBehaviour {
    
    
    public Respawn initialRespawn;
    
    public UnityEngine.AudioClip SFXPlayerRespawn;
    
    public UnityEngine.AudioClip SFXRespawnActivate;
    
    private UnityEngine.GameObject guiObj;
    
    public float SFXVolume;
    
    private UnityEngine.ParticleEmitter emitterActive;
    
    private UnityEngine.Light respawnLight;
    
    public static Respawn currentRespawn;
    
    public Respawn() {
    }
    
    public virtual void OnDrawGizmos() {
        // The initial checkpoint gets no editor icon and, in the methods below, no texture or
        // emitter changes.
        if ((this != this.initialRespawn)) {
            UnityEngine.Gizmos.DrawIcon(this.transform.position, "griglia");
        }
    }
    
    public virtual void Awake() {
        this.guiObj = UnityEngine.GameObject.Find("GUIFcheckpoint");
        if ((this != this.initialRespawn)) {
            UnityEngine.Transform visualTr = this.transform.Find("spawnCheckVisual");
            UnityEngine.Vector2 newTextureOffset = new UnityEngine.Vector2(1, 1);
            // The texture offset is set to (1, 1) for the inactive look; SetActive moves y to 0.5,
            // shifting the texture by half its height.
            visualTr.renderer.material.SetTextureOffset("_MainTex", newTextureOffset);
        }
    }
    
    public virtual void Start() {
        this.emitterActive = ((UnityEngine.ParticleEmitter)(this.transform.GetComponent(
                    typeof(UnityEngine.ParticleEmitter))));
        // Every instance writes the same shared value here, so only the initial checkpoint
        // activates itself.
        currentRespawn = this.initialRespawn;
        if ((currentRespawn == this)) {
            this.SetActive();
        }
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider whopassed) {
        UnityEngine.GameObject playerobj = UnityEngine.GameObject.Find("Player");
        UnityEngine.Collider cplayer = ((UnityEngine.Collider)(playerobj.GetComponent(typeof(UnityEngine.Collider))));
        // Only the collider on the object named "Player" counts, and re-entering the current
        // checkpoint does nothing.
        if (((currentRespawn != this) 
                    && (whopassed == cplayer))) {
            this.guiObj.active = true;
            this.guiObj.renderer.enabled = true;
            checkpoint_animation ca = ((checkpoint_animation)(this.guiObj.GetComponent(
                        typeof(checkpoint_animation))));
            // Setting TheTime back to 0 restarts the GUI animation on every activation.
            ca.TheTime = 0;
            // The old checkpoint is switched off before currentRespawn moves, because the
            // reference to it is overwritten two steps later.
            currentRespawn.SetInactive();
            if (this.SFXRespawnActivate) {
                UnityEngine.AudioSource.PlayClipAtPoint(this.SFXRespawnActivate, this.transform.position, 
                        this.SFXVolume);
            }
            currentRespawn = this;
            this.SetActive();
            foreach (DangerTrigger danger in UnityEngine.Object.FindObjectsOfType(typeof(DangerTrigger))) {
                // Every DangerTrigger in the scene gets the same elapsedTime of 500 on each
                // activation.
                danger.elapsedTime = 500;
            }
        }
    }
    
    public virtual void SetActive() {
        // Emission, the looping audio and the half-offset texture apply only to non-initial
        // checkpoints.
        if ((this != this.initialRespawn)) {
            this.emitterActive.emit = true;
            this.audio.Play();
            UnityEngine.Transform visualTr = this.transform.Find("spawnCheckVisual");
            UnityEngine.Vector2 textureOffset = new UnityEngine.Vector2(1, 0.5f);
            visualTr.renderer.material.SetTextureOffset("_MainTex", textureOffset);
        }
    }
    
    public virtual void SetInactive() {
        if ((this != this.initialRespawn)) {
            this.emitterActive.emit = false;
        }
        // Audio stops even on the initial checkpoint, though only non-initial ones have their
        // emitter turned off.
        this.audio.Stop();
    }
    
    public virtual void Main() {
    }
}
