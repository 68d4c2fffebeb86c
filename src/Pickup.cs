/// <summary>
/// A spinning collectible that a ThirdPersonStatus collider picks up on trigger entry.
/// OnTriggerEnter checks the toucher, calls ApplyPickup, hides the renderer and destroys the
/// object, delaying the destroy by the sound's length when a clip is set. A Health pickup adds
/// health. A Coin pickup clones a scene GUI object, shows its GUITexture and grants time.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.SphereCollider))]
[UnityEngine.AddComponentMenu("Third Person Props/Pickup")]
public class Pickup : UnityEngine.MonoBehaviour {
    
    
    public PickupType pickupType;
    
    public int amount;
    
    public UnityEngine.AudioClip sound;
    
    public float soundVolume;
    
    private UnityEngine.GUITexture guitext;
    
    private ThirdPersonStatus playerStatus;
    
    private bool used;
    
    private UnityEngine.GameObject guiobj;
    
    public Pickup() {
        this.pickupType = PickupType.Coin;
        this.amount = 1;
        this.soundVolume = 2;
    }
    
    public virtual void Awake() {
    }
    
    public virtual void Update() {
        this.transform.Rotate(0, (90 * UnityEngine.Time.deltaTime), 0);
    }
    
    public virtual void OnBecameVisible() {
        this.enabled = true;
    }
    
    public virtual void OnBecameInvisible() {
        this.enabled = false;
    }
    
    /// <summary>
    /// Health goes to AddHealth and Coin goes to GiveTime, both with amount. Coin also spawns the
    /// bonus display, kept in guiobj for OnTriggerEnter to destroy later.
    /// </summary>
    public virtual bool ApplyPickup(ThirdPersonStatus playerStatus) {
        if ((this.pickupType == PickupType.Health)) {
            playerStatus.AddHealth(this.amount);
        }
        else {
            if ((this.pickupType == PickupType.Coin)) {
                UnityEngine.GameObject timeCanvas = null;
                if ((this.pickupType == PickupType.Coin)) {
                    if ((this.amount == 1)) {
                        // An amount of 1 picks the "_1" bonus object and any other amount, such as
                        // 5 or 3, picks the "_5" one.
                        timeCanvas = UnityEngine.GameObject.Find("GUItimebonus_1");
                    }
                    else {
                        timeCanvas = UnityEngine.GameObject.Find("GUItimebonus_5");
                    }
                    if ((timeCanvas == null)) {
                        UnityEngine.Debug.Log("fuckoff?");
                    }
                }
                // The found scene object is cloned, so it stays as a template for later pickups
                // and each coin gets its own copy to show and destroy.
                this.guiobj = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(timeCanvas, timeCanvas.transform.position, timeCanvas.transform.rotation)));
                this.guitext = ((UnityEngine.GUITexture)(this.guiobj.GetComponent(typeof(UnityEngine.GUITexture))));
                this.guitext.enabled = true;
                playerStatus.GiveTime(this.amount);
            }
        }
        return true;
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col) {
        // Runs for every collider that enters. Anything without a ThirdPersonStatus is turned away
        // by the check below.
        this.playerStatus = ((ThirdPersonStatus)(col.GetComponent(typeof(ThirdPersonStatus))));
        if ((this.used 
                    || (this.playerStatus == null))) {
            return;
        }
        if ((this.ApplyPickup(this.playerStatus) == false)) {
            return;
        }
        // used is set before the delayed destroy, so a second entry during the sound's length
        // can't apply the pickup again.
        this.used = true;
        // Hiding the renderer makes the pickup vanish at once while the object stays alive for the
        // sound's length.
        this.transform.renderer.enabled = false;
        if (this.sound) {
            UnityEngine.AudioSource.PlayClipAtPoint(this.sound, this.transform.position, 
                    this.soundVolume);
            // The bonus clone and this object are both kept for the clip's length, so the bonus
            // display stays up as long as the sound plays.
            UnityEngine.Object.Destroy(this.guiobj, this.sound.length);
            UnityEngine.Object.Destroy(this.gameObject, this.sound.length);
        }
        else {
            UnityEngine.Object.Destroy(this.gameObject);
        }
    }
    
    public virtual void OnDisable() {
    }
    
    /// <summary>
    /// Editor reset hook that adds a sphere collider if none exists and makes the collider a
    /// trigger, because pickup depends on OnTriggerEnter.
    /// </summary>
    public virtual void Reset() {
        if ((this.collider == null)) {
            this.gameObject.AddComponent(typeof(UnityEngine.SphereCollider));
        }
        this.collider.isTrigger = true;
    }
    
    public virtual void Main() {
    }
}
