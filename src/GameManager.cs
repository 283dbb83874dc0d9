/*
 * Handles menu button actions: hides or shows the listed menu objects, opens two configured URLs,
 * and asks AdsController for ads. Start registers ShowAd as the video-finished callback, which
 * forwards to whichever SelectButtonControl last stored itself in _sbc.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// SelectButtonControl.SendShowAd sets this before requesting a video, and ShowAd needs it set.
    /// </summary>
    [HideInInspector]
    public SelectButtonControl _sbc;

    public string _moreGames;
    public string _privacyPolicy;
    public GameObject[] _menuObjectDisactive;
  
  
	
    void OnEnable()
    {


    }

    // Start is called before the first frame update
    void Start()
    {
		AdsController.Instance().onVideoFinished = ShowAd;
	}

  

  
    public void LoadGameLevel()
    {
        foreach (GameObject go in _menuObjectDisactive)
            go.SetActive(false);
    }
    public void LoadMenuLevel()
    {
        foreach (GameObject go in _menuObjectDisactive)
            go.SetActive(true);
    }
    public void MoreGames()
    {
       
        Application.OpenURL(_moreGames);
    }
    public void Privacypolicy()
    {
        Application.OpenURL(_privacyPolicy);
    }

    public void IntersitialBanner()
    {
     	AdsController.Instance().TryToShowLargeBanner();
    }

    public void ShowAd()
    {
    	_sbc.ShowAd();
    }

}
