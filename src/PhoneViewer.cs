[System.Serializable]
public partial class PhoneViewer : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject phoneObject;
    public UnityEngine.GameObject mainCamera;
    public UnityEngine.GameObject player;
    private SunShafts sunS;
    public UnityEngine.GameObject crossHair;
	public bool isReading = false;

    public virtual void Start()
    {
		// mainCamera must be assigned in the Inspector before Start runs, or GetComponent throws
		// here.
		this.sunS = ((SunShafts)mainCamera.GetComponent(typeof(SunShafts)));
    }

    public virtual void Update()
    {
        // Each P press is handled by only one branch, so opening the phone cannot also close it in
        // the same frame; isReading alone picks the branch.
        if (!isReading)
		{
			if (UnityEngine.Input.GetKeyDown("p"))
				this.ShowPhone();
		}	
		else if (isReading && UnityEngine.Input.GetKeyDown("p"))
			this.HidePhone();
    }

    public virtual void ShowPhone()
    {
		phoneObject.SetActive(true);
		crossHair.SetActive(false);
		isReading = true;
    }

    public virtual void HidePhone()
    {
		phoneObject.SetActive(false);
		crossHair.SetActive(true);
		isReading = false;
    }
}
