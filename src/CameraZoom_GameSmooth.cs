/*
 * Right mouse toggles a zoomed state, and each frame the camera's field of view eases toward zoom
 * or normal.
 */
using UnityEngine;

[System.Serializable]
public class CameraZoom_GameSmooth : MonoBehaviour {
    
	public int zoom = 20;
	public int normal = 60;
	public float smooth = 5;
	private bool isZoomed = false;

    void Update ()
    {        
        if(Input.GetMouseButtonDown(1))
        {
	        isZoomed = !isZoomed;
	    }
	     if(isZoomed == true)
        {
	        // Each frame closes deltaTime*smooth of the gap: at 60 fps that is about 0.083, so
	        // going from 60 toward 20 the first frame lands near 56.7.
	        camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, zoom, Time.deltaTime * smooth);
	    }
	    else
	    {
	        camera.fieldOfView = Mathf.Lerp(camera.fieldOfView, normal, Time.deltaTime * smooth);
	    }
	}
}
