[System.Serializable]
public class handbrake : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target_other;

    public ScreentInput carInput;

    public bool state;

    private UnityEngine.Camera cam;

    private float screenWidth;

    private float screenHeight;

    private UnityEngine.Vector3 startPosition;

    public handbrake()
    {}

    public virtual void Start()
    {
        this.cam = ((UnityEngine.Camera)(UnityEngine.GameObject.FindGameObjectWithTag("ControlCamera")).camera);
        this.screenWidth = this.cam.pixelWidth;
        this.screenHeight = this.cam.pixelHeight;
        if ((UnityEngine.Object)this.carInput == (UnityEngine.Object)null)
        {
            this.carInput = ((ScreentInput)(UnityEngine.GameObject.FindGameObjectWithTag("MAIN")).GetComponent(typeof(ScreentInput)));
        }

        this.startPosition = ((UnityEngine.Component)this).transform.localPosition;
        ((UnityEngine.Component)this).gameObject.active = this.state;
    }

    public virtual void On_TouchDown(Gesture gesture)
    {
        ((UnityEngine.Component)this).gameObject.active = false;
        this.target_other.active = true;
        // The button whose state is true engages the handbrake at input 2; its pair releases it
        // with 0, so each button of the pair carries the opposite state.
        if ((bool)this.state) this.carInput.setHandbrakeInput(((float)2));
        else this.carInput.setHandbrakeInput(((float)0));
    }

    public virtual void Restart()
    {
        ((UnityEngine.Component)this).transform.localPosition = this.startPosition;
        ((UnityEngine.Component)this).gameObject.active = this.state;
        // Restart always releases the handbrake, even if the true-state button was last touched.
        this.target_other.active = ((bool)(!this.state));
        this.carInput.setHandbrakeInput(((float)0));
    }

    public virtual void Main()
    {}
}
