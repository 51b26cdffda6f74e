[System.Serializable]
public partial class ShowPhone_Inside : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject phoneObject;
    public UnityEngine.GameObject mainCamera;
    public UnityEngine.GameObject player;
    public UnityEngine.GameObject crossHair;
	public bool isReading = false;

    /// <summary>
    /// Start is empty, so phoneObject and crossHair must be assigned in the Inspector before the
    /// first P press.
    /// </summary>
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        // Each P press is handled by only one branch, so the phone cannot open and close in the
        // same frame; isReading decides which.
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
