/// <summary>
/// A physics prop that starts kinematic so gravity and forces leave it in place. Its Reset gives it
/// a solid sphere collider.
/// </summary>
[System.Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.SphereCollider))]
[UnityEngine.RequireComponent(typeof(UnityEngine.Rigidbody))]
[UnityEngine.AddComponentMenu("Third Person Props/PoliceRigidbody")]
public class PoliceObject : UnityEngine.MonoBehaviour {
    
    
    public PoliceObject() {
    }
    
    public virtual void Start() {
        // Set at start, so physics won't move the body until other code clears isKinematic.
        this.rigidbody.isKinematic = true;
    }
    
    public virtual void Update() {
    }
    
    public virtual void OnBecameVisible() {
    }
    
    public virtual void OnBecameInvisible() {
    }
    
    public virtual void Reset() {
        if ((this.collider == null)) {
            this.gameObject.AddComponent(typeof(UnityEngine.SphereCollider));
        }
        // Solid rather than trigger, so other bodies collide with it.
        this.collider.isTrigger = false;
    }
    
    public virtual void Main() {
    }
}
