/*
 * Starts a webcam feed from the default device into a Texture the caller passes by ref, and wraps
 * the request for webcam permission.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 如果沒有就是 white
/// </summary>
public class WebCamera
{
    private static WebCamTexture webCamTexture;

    public static void SetWebCameraAt(ref Texture Renderer)
    {
        webCamTexture = new WebCamTexture();
        Renderer = webCamTexture;//給予無窮畫面
        webCamTexture.Play();
    }
    /// <summary>
    /// Coroutine that must run through StartCoroutine; it waits for the user's answer, then logs
    /// whether access was granted.
    /// </summary>
    public static IEnumerator Asynchronous_GetUserPower()
    {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            Debug.Log("使用者同意程式使用網路攝影機!");
        }
        else
        {
            Debug.Log("使用者拒絕了使用網路攝影機。");
        }
    }
    public static bool CanUseWebCam
    {
        get { return Application.HasUserAuthorization(UserAuthorization.WebCam); }
    }
}
