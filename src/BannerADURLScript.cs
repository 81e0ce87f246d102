/*
 * Downloads ImageURL into this object's RawImage at native size; public methods open UrlToOpen or
 * hide the banner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class BannerADURLScript : MonoBehaviour {

    public string ImageURL;
    public RawImage img;
    public string UrlToOpen;

    private void Awake() {
        // Awake runs before Start, so img is set before the download finishes.
        img = gameObject.GetComponent<RawImage>();


    }
    public void OpenURL() {
        Application.OpenURL(UrlToOpen);
    }
    public void closeAD() {
        gameObject.SetActive(false);
    }
    IEnumerator Start() {
        WWW www = new WWW(ImageURL);
        yield return www;
        img.texture = www.texture;
        img.SetNativeSize();
        www.Dispose();
    }
}
