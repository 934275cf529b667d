using System.Collections;
using UnityEngine;

public class WebCamHandler : MonoBehaviour 
{
    //############
    //## Public ##
    //############
    public static   WebCamHandler Instance;
    public bool     iosFix;

    //#############
    //## Private ##
    //#############
    WebCamTexture         webcam;
    UITexture             texture;
    WebCamDevice[]        devices;
    string                deviceName;
    WebCamTexture         wct;
    string                resultString;
    bool                  update = false;
    Color32[]             data;
    Quaternion baseRotation;

    //###########
    //## Ints  ##
    //###########
    public int requestWidth   = 320;
    public int requestHeight  = 240;

    //#######################
    //## Unity Base Method ##
    //#######################
    void Awake ()
    {
        Instance    = this;
        texture     = GetComponent<UITexture>();

        IOSFix();
        SwitchOffIfWP8();
	}
	
	IEnumerator Start () 
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);

        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            devices                     = WebCamTexture.devices;
            deviceName                  = devices[0].name;
            wct                         = new WebCamTexture(deviceName, requestWidth, requestHeight, 24);
            texture.mainTexture         = wct;
            texture.material.mainTexture  = wct;
            baseRotation = transform.rotation;
            wct.Play();
            resultString = "no problems";
        }
        else
        {
            resultString = "no permission!";
        }
	}
	
	void Update () 
    {
	
	}

    public void StartWebCam()
    {
        if (!wct.isPlaying)
        {
            wct.Play();
        }
    }

    public void StopWebCam()
    {
        if (wct.isPlaying)
        {
            wct.Stop();
        }
    }

    //###############
    //## IOSFIX ##
    //###################
    void IOSFix()
    {

    }

    void SwitchOffIfWP8()
    {
        #if WPVERSION && WINDOWS_PHONE && WP8
        {
            texture.enabled = false;
        }
        #endif
    }
}
