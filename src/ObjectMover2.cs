/// <summary>
/// Moves its object back and forth along world z between xlimitmin and xlimitmax at speedstep units
/// per second. ldirection holds the leg in progress: 0 moves toward xlimitmax and 1 moves back
/// toward xlimitmin.
/// </summary>
[System.Serializable]
public class ObjectMover2 : UnityEngine.MonoBehaviour {
    
    
    private int ldirection;
    
    public int xlimitmin;
    
    public int xlimitmax;
    
    public int speedstep;
    
    public ObjectMover2() {
        this.xlimitmin = -24;
        this.xlimitmax = 24;
        this.speedstep = 10;
    }
    
    public virtual void Update() {
        // Both checks run every frame. With speedstep 10 and a 0.02 s frame, z goes 23.9 to 24.1.
        // On the next frame the first else sets ldirection to 1, and the second block then moves z
        // back to 23.9. So z can pass a limit by up to one step before it turns.
        if ((!(this.transform.position.z >= this.xlimitmax) 
                    && (this.ldirection == 0))) {
            float newZ = (this.transform.position.z + (this.speedstep * UnityEngine.Time.deltaTime));
            UnityEngine.Vector3 position = this.transform.position;
            position.z = newZ;
            this.transform.position = position;
        }
        else {
            this.ldirection = 1;
        }
        if ((!(this.transform.position.z <= this.xlimitmin) 
                    && (this.ldirection == 1))) {
            float newZBack = (this.transform.position.z - (this.speedstep * UnityEngine.Time.deltaTime));
            UnityEngine.Vector3 positionBack = this.transform.position;
            positionBack.z = newZBack;
            this.transform.position = positionBack;
        }
        else {
            this.ldirection = 0;
        }
    }
    
    public virtual void Main() {
    }
}
