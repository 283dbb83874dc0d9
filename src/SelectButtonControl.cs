/*
 * Selection button for one camera effect. It is unlocked when _index is 2 or less or its saved
 * status is 1, and pressing it then asks CamControl to enable that effect. Watching a video ad
 * unlocks it and saves status 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectButtonControl : MonoBehaviour, IPointerDownHandler
{
    GameManager _gm;
    public int _status;
    public int _index;
    public GameObject _lockButton;

    public CamControl _cc;

    void OnEnable()
    {

        _gm = GameObject.Find("GameManager").GetComponent<GameManager>();
        // The key is "_selectLevel" plus the index, for example "_selectLevel4"; a missing key
        // reads as 0.
        _status = PlayerPrefs.GetInt("_selectLevel" + _index, 0);
        if (_status == 1 || _index <= 2)
        {
            _lockButton.SetActive(false);
        }
        else
        {
            _lockButton.SetActive(true);
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        if (_status == 1 || _index <= 2)
        {
            _cc.GetNeedEffectCar(_index);
        }
    }

	public void SendShowAd()
	{
		_gm._sbc = this;
		AdsController.Instance().TryToShowVideoBanner();
	}

	public void ShowAd()
	{
		_status = 1;
		_lockButton.SetActive(false);
		PlayerPrefs.SetInt("_selectLevel" + _index, _status);
	}
}
