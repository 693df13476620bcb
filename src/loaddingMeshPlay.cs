/*
 * Loading step that stops time at start, then on its first frame cycles the skeleton through data
 * assets, starts the run music, clears the died flag, picks skeleton data 0 or 4 and a material by
 * the SLnv choice, and restores timescale 0.9.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using Spine.Unity;

public class loaddingMeshPlay : MonoBehaviour {

	
	public SkeletonAnimation _ske;
	public SkeletonDataAsset[] _data;
	public Material[] mat;
	int j=0;
	void Start () 
	{
		 j=0;
		Time.timeScale = 0f;
	}
	void Update () {
		j++;
		// Only i = 60, 120, ... pass, so five assets load indices 1 to 4.
		for(int i =1;i<_data.Length*60;i++)
		{
			if(i%60 == 0)
			{
				_ske.skeletonDataAsset = _data[i/60];
				_ske.Reset();
			}
		}
		MasterAudio.StopAllOfSound("menu");
		AudioControll._audi.openbg("runbg"+ChangBg.indexspr);
		PlayerControl._isdie = false;
		// Destruction waits until the frame ends, so the lines below still run.
		Destroy(gameObject);
		if(PlayerPrefs.GetString("SLnv","lvnv1") == "lvnv1")
		{
			_ske.skeletonDataAsset = _data[0];
			PlayerControl._mart = mat[0];
		}
		else{
			_ske.skeletonDataAsset = _data[4];
			PlayerControl._mart = mat[1];
		}
		_ske.Reset();
		Time.timeScale = 0.9f;
	}
}
