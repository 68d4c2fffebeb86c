/// <summary>
/// A pin that plays a sound and hands itself to physics when something hits it. Any solid collision
/// turns its rigidbody non-kinematic. A trigger entry by a ThirdPersonStatus plays the sound once,
/// but only while no enabled DroppableMover sits on the same object.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.BoxCollider))]
[UnityEngine.AddComponentMenu("Third Person Props/Pin Collision")]
public class Pincollision : UnityEngine.MonoBehaviour {
    
    
    public UnityEngine.AudioClip sound;
    
    public float soundVolume;
    
    private bool used;
    
    private DroppableMover mover;
    
    public Pincollision() {
        this.soundVolume = 1;
    }
    
    public virtual void Start() {
        // Cached once and may be null; Unity's boolean test on the component below treats a
        // missing mover as false.
        this.mover = ((DroppableMover)(this.GetComponent(typeof(DroppableMover))));
    }
    
    public virtual void OnCollisionEnter() {
        if (this.sound) {
            UnityEngine.AudioSource.PlayClipAtPoint(this.sound, this.transform.position, 
                    this.soundVolume);
        }
        UnityEngine.Rigidbody rigidbodyInstance = ((UnityEngine.Rigidbody)(this.gameObject.GetComponent(typeof(UnityEngine.Rigidbody))));
        // Clearing isKinematic lets gravity and collision forces move the pin after the first hit.
        rigidbodyInstance.isKinematic = false;
    }
    
    public virtual void OnTriggerEnter(UnityEngine.Collider col) {
        // Trigger contact is ignored while a mover is active, so the sound plays only once the
        // mover is gone or disabled.
        if ((this.mover 
                    && this.mover.enabled)) {
            return;
        }
        ThirdPersonStatus playerStatus = ((ThirdPersonStatus)(col.GetComponent(typeof(ThirdPersonStatus))));
        if ((this.used 
                    || (playerStatus == null))) {
            return;
        }
        // used is never cleared, so the trigger sound plays at most once per pin.
        this.used = true;
        if (this.sound) {
            UnityEngine.AudioSource.PlayClipAtPoint(this.sound, this.transform.position, 
                    this.soundVolume);
        }
    }
    
    public virtual void Reset() {
        if ((this.collider == null)) {
            this.gameObject.AddComponent(typeof(UnityEngine.BoxCollider));
        }
        // The collider is made solid so OnCollisionEnter fires and the pin can be knocked over.
        this.collider.isTrigger = false;
    }
    
    public virtual void Main() {
    }
}
