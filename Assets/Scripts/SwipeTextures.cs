using UnityEngine;
using System.Collections;

/// <summary>
/// Swipe textures.
/// </summary>
public class SwipeTextures : MonoBehaviour
{
    public Texture tex1;
    public Texture tex2;
    int count;

    // Use this for initialization
    void Start()
    {
        ChangeTexture();
        StartCoroutine("ChangeTexture");
    }

    /// <summary>
    /// Loop: tex2 shows for 2 s, then tex1 for 0.5 s. A fresh coroutine then repeats this, so each
    /// full cycle takes 2.5 s.
    /// </summary>
    IEnumerator ChangeTexture()
    {
        yield return new WaitForSeconds(2f);
        transform.GetComponent<MeshRenderer>().material.mainTexture = tex1;
        yield return new WaitForSeconds(0.5f);
        transform.GetComponent<MeshRenderer>().material.mainTexture = tex2;

        StartCoroutine("ChangeTexture");

        print("init");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
