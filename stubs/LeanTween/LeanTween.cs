// Replacement of the LeanTween library (not the real thing): the alpha tween that src uses.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts tweens; a hidden runner object advances them every frame by scaled time.
/// </summary>
public static class LeanTween
{
    private static readonly List<LTDescr> _tweens = new List<LTDescr>();

    private static LeanTweenRunner _runner;

    public static LTDescr alpha(RectTransform rectTransform, float to, float seconds)
    {
        if (_runner == null)
        {
            _tweens.Clear();
            GameObject runnerObject = new GameObject("LeanTween");
            Object.DontDestroyOnLoad(runnerObject);
            _runner = runnerObject.AddComponent<LeanTweenRunner>();
        }
        LTDescr tween = new LTDescr(rectTransform.GetComponent<Graphic>(), to, seconds);
        _tweens.Add(tween);
        return tween;
    }

    internal static void Advance(float deltaTime)
    {
        List<LTDescr> running = new List<LTDescr>(_tweens);
        foreach (LTDescr tween in running)
        {
            if (tween.Advance(deltaTime))
            {
                _tweens.Remove(tween);
                tween.Complete();
            }
        }
    }
}
