/*
 * Shows a note by freezing camera look for five seconds, then restores control and marks the note
 * as read. Start looks up the cursor helper, camera and player by scene name, so those objects
 * must be active and named exactly "HideCursor", "Main Camera" and "First Person Controller" when
 * it runs. ShowNote and its two variants are coroutines started from outside, for example by
 * Science_Interaction after it enables this component. Their wait uses scaled time, so a pause
 * that sets timeScale to zero stretches the five seconds.
 */
using System.Collections;

[System.Serializable]
public partial class NoteViewer : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject note;
    public UnityEngine.GameObject mainCamera;
    public UnityEngine.GameObject player;
    public UnityEngine.GameObject crossHair;
    public UnityEngine.GameObject crosshairHigh;
    public HideCursor_OnOff hideCursor;
    public bool isDark;
    public bool isLaundry;
    public bool isSchool;

    public virtual void Start()
    {
		// GameObject.Find returns null for a missing or inactive object, and GetComponent on that
		// null then throws, so these names must match the scene.
		this.hideCursor = (HideCursor_OnOff)UnityEngine.GameObject.Find("HideCursor").GetComponent(typeof(HideCursor_OnOff));
		this.mainCamera = UnityEngine.GameObject.Find("Main Camera");
		this.player = UnityEngine.GameObject.Find("First Person Controller");
    }

    public virtual IEnumerator ShowNote()
    {
        // SendMessage calls the named method on every component of the player object and logs an
        // error if none has it.
        this.player.SendMessage("WalkingPlayer");
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = false;
        ((ZoomPhone)this.mainCamera.GetComponent(typeof(ZoomPhone))).enabled = false;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = false;
        this.hideCursor.showFullGUI = true;
        // The look and zoom scripts stay off for these five seconds while the full GUI shows the
        // note.
        yield return new UnityEngine.WaitForSeconds(5);
        // Retagging takes the object out of the "Drink" match in Science_Interaction, so the same
        // note cannot be opened again.
        this.gameObject.tag = "DoneNote";
        this.hideCursor.showFullGUI = false;
        this.player.SendMessage("IdlePlayer");
        this.hideCursor.CursorMode = 0;
        ((cakeslice.FPPlayerController)this.player.GetComponent(typeof(cakeslice.FPPlayerController))).enabled = true;
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = true;
        ((ZoomPhone)this.mainCamera.GetComponent(typeof(ZoomPhone))).enabled = true;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = true;
        // Start does not look up crossHair or crosshairHigh, so both must be assigned in the
        // Inspector before a note closes.
        this.CrosshairNormal();
    }

    /// <summary>
    /// Same five-second freeze and "DoneNote" retag as ShowNote.
    /// </summary>
    public virtual IEnumerator ShowNoteDark()
    {
        this.player.SendMessage("WalkingPlayer");
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = false;
        ((ZoomPhone)this.mainCamera.GetComponent(typeof(ZoomPhone))).enabled = false;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = false;
        this.hideCursor.showFullGUI = true;
        yield return new UnityEngine.WaitForSeconds(5);
        this.gameObject.tag = "DoneNote";
        this.hideCursor.showFullGUI = false;
        this.player.SendMessage("IdlePlayer");
        this.hideCursor.CursorMode = 0;
        ((cakeslice.FPPlayerController)this.player.GetComponent(typeof(cakeslice.FPPlayerController))).enabled = true;
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = true;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = true;
        this.CrosshairNormal();
    }

    /// <summary>
    /// Same five-second freeze and "DoneNote" retag as ShowNote.
    /// </summary>
    public virtual IEnumerator ShowLaundryNote()
    {
        this.player.SendMessage("WalkingPlayer");
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = false;
        ((ZoomPhone)this.mainCamera.GetComponent(typeof(ZoomPhone))).enabled = false;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = false;
        this.hideCursor.showFullGUI = true;
        yield return new UnityEngine.WaitForSeconds(5);
        this.gameObject.tag = "DoneNote";
        this.hideCursor.showFullGUI = false;
        this.player.SendMessage("IdlePlayer");
        this.hideCursor.CursorMode = 0;
        ((cakeslice.FPPlayerController)this.player.GetComponent(typeof(cakeslice.FPPlayerController))).enabled = true;
        ((MouseLookX)this.mainCamera.GetComponent(typeof(MouseLookX))).enabled = true;
        ((MouseLookY)this.mainCamera.GetComponent(typeof(MouseLookY))).enabled = true;
        this.CrosshairNormal();
    }

    public virtual void CrosshairNormal()
    {
		crossHair.SetActive(true);
		crosshairHigh.SetActive(false);
    }
}
