/*
 * Picks one of three background themes at random on Awake, applies its textures to four materials
 * and enables its effect; other scripts read the chosen index from indexspr.
 */
using UnityEngine;

public class ChangBg : MonoBehaviour
{
    public GameObject[] Eff;
    public Material[] _material;
    public Texture2D[] mang0;
    public Texture2D[] mang1;
    public Texture2D[] mang2;
    public Texture2D[] mang3;

    public static int indexspr;

    void Awake()
    {

        indexspr = UnityEngine.Random.Range(0, 3);
        _material[0].SetTexture(0, mang0[indexspr]);
        _material[1].SetTexture(0, mang1[indexspr]);
        _material[2].SetTexture(0, mang2[indexspr]);
        _material[3].SetTexture(0, mang3[indexspr]);
        Eff[indexspr].SetActive(true);
    }
}
