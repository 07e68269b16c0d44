// Replacement of the LeanTween library (not the real thing): one running tween.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a Graphic's alpha linearly from its value at the start to the target, then runs the action.
/// </summary>
public class LTDescr
{
    private readonly Graphic _graphic;

    private readonly float _from;

    private readonly float _to;

    private readonly float _duration;

    private float _elapsed;

    private Action _onComplete;

    internal LTDescr(Graphic graphic, float to, float duration)
    {
        _graphic = graphic;
        _from = graphic != null ? graphic.color.a : to;
        _to = to;
        _duration = duration;
    }

    public LTDescr setOnComplete(Action onComplete)
    {
        _onComplete = onComplete;
        return this;
    }

    internal bool Advance(float deltaTime)
    {
        _elapsed += deltaTime;
        float t = _duration > 0f ? Mathf.Clamp01(_elapsed / _duration) : 1f;
        if (_graphic != null)
        {
            Color color = _graphic.color;
            color.a = Mathf.Lerp(_from, _to, t);
            _graphic.color = color;
        }
        return t >= 1f;
    }

    internal void Complete()
    {
        if (_onComplete != null)
        {
            _onComplete();
        }
    }
}
