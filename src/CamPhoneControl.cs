/*
 * Shows a device camera feed as the main texture of the object tagged Player. The user can stop
 * and restart the feed, swap between the first two reported cameras, and return to the scene named
 * "01" after a delay. Start must run first, because it creates the WebCamTexture and finds the
 * plane that the other methods use.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CamPhoneControl : MonoBehaviour
{
    WebCamDevice[] devices;
    Camera _cam;
    public WebCamTexture mCamera;
    public GameObject plane;
    void Start()
    {
        _cam = Camera.main;
        devices = WebCamTexture.devices;
        Debug.Log("Script has been started");
        plane = GameObject.FindWithTag("Player");
        // The texture is created without a device name, so the default camera feeds it until
        // InsertCam sets one.
        mCamera = new WebCamTexture();
        plane.GetComponent<Renderer>().material.mainTexture = mCamera;
        mCamera.Play();

    }

    public void ShowViewInCam()
    {
        plane.GetComponent<Renderer>().material.mainTexture = mCamera;
        mCamera.Play();
    }
    public void DontShowViewInCam()
    {

        mCamera.Stop();
    }

    public void InsertCam()
    {
        // With fewer than two cameras there is nothing to swap to, and devices[1] would be out of
        // range.
        if (devices.Length < 2)
        {
            return;
        }
        // Any current name other than the second device's, including the default, switches to the
        // second device. Each swap turns the plane 180 degrees and negates this object's z scale,
        // so the next swap undoes both.
        if (mCamera.deviceName == devices[1].name)
        {
            plane.transform.Rotate(new Vector3(0, 180, 0));
            mCamera.Stop();
            mCamera.deviceName = devices[0].name;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z * -1);
            mCamera.Play();
        }
        else
        {
            plane.transform.Rotate(new Vector3(0, 180, 0));
            mCamera.Stop();
            mCamera.deviceName = devices[1].name;
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x, gameObject.transform.localScale.y, gameObject.transform.localScale.z * -1);
            mCamera.Play();
        }
    }

    public void LoadMenuLevel()
    {
        mCamera.Stop();
        // The scene loads three seconds later through LoadMenuScene, called by name, so renaming
        // it breaks this call.
        Invoke("LoadMenuScene", 3);
      

    }
    void LoadMenuScene()
    {
        SceneManager.LoadScene("01");
    }
}
