/// <summary>
/// A touch on this object hides it, shows target_other in its place, and sends a handbrake value to
/// the car input, so two such objects can act as one on/off handbrake button. Restart puts the
/// object back to its saved start position and visibility.
/// </summary>
[System.Serializable]
public class handbrake : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target_other;

    public ScreentInput carInput;

    /// <summary>
    /// Sets whether this object starts visible, and which value a touch sends: 2 when true, 0 when
    /// false.
    /// </summary>
    public bool state;

    private UnityEngine.Camera cam;

    private float screenWidth;

    private float screenHeight;

    private UnityEngine.Vector3 startPosition;

    public handbrake()
    {}

    public virtual void Start()
    {
        this.cam = UnityEngine.GameObject.FindGameObjectWithTag("ControlCamera").camera;
        this.screenWidth = this.cam.pixelWidth;
        this.screenHeight = this.cam.pixelHeight;
        if (this.carInput == null)
        {
            // Used only when no input was assigned, taking the ScreentInput on the object tagged
            // MAIN.
            this.carInput = ((ScreentInput)(UnityEngine.GameObject.FindGameObjectWithTag("MAIN")).GetComponent(typeof(ScreentInput)));
        }

        this.startPosition = this.transform.localPosition;
        this.gameObject.active = this.state;
    }

    public virtual void On_TouchDown(Gesture gesture)
    {
        this.gameObject.active = false;
        this.target_other.active = true;
        if (this.state) this.carInput.setHandbrakeInput(2);
        else this.carInput.setHandbrakeInput(0);
    }

    public virtual void Restart()
    {
        this.transform.localPosition = this.startPosition;
        this.gameObject.active = this.state;
        // The partner gets the opposite visibility, so exactly one of the pair shows after a
        // restart.
        this.target_other.active = !this.state;
        this.carInput.setHandbrakeInput(0);
    }

    public virtual void Main()
    {}
}
