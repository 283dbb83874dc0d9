/*
 * Keeps one camera effect component enabled at a time. OnEnable turns on the third entry of
 * _allEffects, and GetNeedEffectCar, called from the select buttons, enables only the entry whose
 * index it is given.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class CamControl : MonoBehaviour
{
    GameManager _gm;
    Transform _transformCam;
    public float _speedRotate = 3;
    float _leftBorder;
    float _rightBorder;
    Quaternion _leftTargetRotation;
    Quaternion _rightTargetRotation;
    public int _counter;
    public ICamEffectsParent[] _allEffects;
  
    void OnEnable()
    {
        _counter = 0;
        _leftTargetRotation = Quaternion.Euler(new Vector3(10.521f, -10, 0));
        _rightTargetRotation = Quaternion.Euler(new Vector3(10.521f, 10, 0));
        _transformCam = GetComponent<Transform>();
        _leftBorder = Screen.width / 3;
        _rightBorder = Screen.width / 1.5f;
        // This needs at least three entries in _allEffects; with fewer, OnEnable throws an index
        // error.
        _allEffects[2].enabled = true;
    }
    public void GetNeedEffectCar(int _index)
    {
        // With four effects and index 1, entry 1 is enabled and entries 0, 2 and 3 are disabled;
        // an index outside the array disables all of them.
        for (int x = 0; x < _allEffects.Length; ++x)
        {
            if (_index == x)
            {
                _allEffects[x].enabled = true;            
            }
            else
                _allEffects[x].enabled = false;
        }
    }
   
}
