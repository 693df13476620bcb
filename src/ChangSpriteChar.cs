/*
 * On Awake, shows the first character skeleton when PlayerPrefs "SLnv" is "lvnv1" (also the
 * default) and the second otherwise, then sets every listed material's _TintColor to mid grey.
 */
using UnityEngine;
using Spine.Unity;

public class ChangSpriteChar : MonoBehaviour {
    
    public SkeletonAnimation _ske;
    public SkeletonDataAsset[] _skeData;
    public Material[] _mat;
    
    void Awake () {
        if (PlayerPrefs.GetString("SLnv","lvnv1") == "lvnv1")
        {
            _ske.skeletonDataAsset = _skeData[0];
        }else
        {
            _ske.skeletonDataAsset = _skeData[1];
        }
        _ske.Reset();
        foreach(Material _material in _mat)
        {
            _material.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,1));
        }
}
}
