/// <summary>
/// Turns its object about local y by degreesTime degrees per second of frame time. Rendering
/// visibility switches the component on and off, so the object only turns while a camera sees it.
/// </summary>
[System.Serializable]
public class ObjectRotatorSlow : UnityEngine.MonoBehaviour {
    
    
    public int degreesTime;
    
    public ObjectRotatorSlow() {
        this.degreesTime = 30;
    }
    
    public virtual void Update() {
        this.transform.Rotate(0, (this.degreesTime * UnityEngine.Time.deltaTime), 
                0);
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
