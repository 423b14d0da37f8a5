/*
 * Downloads a text file over HTTP in a coroutine and passes its body to the callback only on
 * success; the request is disposed either way.
 */
using System;
using System.Collections;
using LorvaTor;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class WWWHelper : MonoBehaviour
{
    private UnityWebRequest m_WWW;

    public void GetFacebookVersion(Action<string> i_Callback)
    {
        StartCoroutine((GetText("http://www.gamestudio.example/Version.txt", i_Callback)));
    }

    IEnumerator GetText(string i_URL, Action<string> i_Callback)
    {
        m_WWW = UnityWebRequest.Get(i_URL);
        yield return m_WWW.SendWebRequest();

        // On a network or HTTP error the callback is never called.
        if (!m_WWW.isNetworkError && !m_WWW.isHttpError)
        {
            i_Callback.InvokeSafe(m_WWW.downloadHandler.text);
        }
        m_WWW.Dispose();
    }
}
