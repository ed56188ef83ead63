/*
 * StartCoroutine runs downloadImage, which waits for the GET request. On success it decodes the
 * bytes into a new texture on the RawImage, else it logs the error. Either way it then destroys
 * this component, so each helper serves one load.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

/// <summary>
/// Downloads an image into a RawImage, then removes itself.
/// </summary>
public class LoadImageHelper : MonoBehaviour
{
    public void LoadImage(RawImage image, string url)
    {
        StartCoroutine(downloadImage(image, url));
    }

    IEnumerator downloadImage(RawImage image, string url)
    {
        using (UnityWebRequest request = UnityWebRequest.Get(url))
        {
            yield return request.SendWebRequest();
            if (string.IsNullOrEmpty(request.error))
            {
                Texture2D texture = new Texture2D(2, 2);
                texture.LoadImage(request.downloadHandler.data);
                image.texture = texture;
            }
            else
            {
                Debug.Log("LoadImage ERROR" + request.error);
            }
        }
        Destroy(this);
    }
}
