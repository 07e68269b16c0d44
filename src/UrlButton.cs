/*
 * Opens one of two configured URLs, choosing _urlNew once the local clock reaches a fixed cutoff
 * and _urlOld before it.
 */
using System;
using UnityEngine;

public class UrlButton : MonoBehaviour
{
    [SerializeField]
    private string _urlOld;
    [SerializeField]
    private string _urlNew;

    public void GotoUrl()
    {
        DateTime dDate = new DateTime(2017, 03, 30);
        DateTime nDate = DateTime.Now;

        if (DateTime.Compare(nDate, dDate) >= 0)
        {
            Application.OpenURL(_urlNew);
        }
        else
        {
            Application.OpenURL(_urlOld);
        }
    }
}
