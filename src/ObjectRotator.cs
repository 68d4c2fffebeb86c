/// <summary>
/// Spins its object about local z at 90 degrees per second of frame time. The visibility callbacks
/// turn Update off while no camera renders the object.
/// </summary>
[System.Serializable]
public class ObjectRotator : UnityEngine.MonoBehaviour {
    
    
    public ObjectRotator() {
    }
    
    public virtual void Update() {
        this.transform.Rotate(0, 0, (90 * UnityEngine.Time.deltaTime));
    }
    
    public virtual void OnBecameVisible() {
        this.enabled = true;
    }
    
    public virtual void OnBecameInvisible() {
        this.enabled = false;
    }
    
    public virtual void Main() {
    }
}
