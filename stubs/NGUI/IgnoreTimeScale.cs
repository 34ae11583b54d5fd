// Stand-in for NGUI's IgnoreTimeScale: a behaviour that measures its own frame time from Time.realtimeSinceStartup.
using UnityEngine;

/// <summary>
/// NGUI's IgnoreTimeScale also exposes the last delta as realTimeDelta; this stub has no such
/// property.
/// </summary>
public class IgnoreTimeScale : MonoBehaviour
{
    float mTimeStart = 0f;
    float mTimeDelta = 0f;
    float mActual = 0f;
    bool mTimeStarted = false;

    protected virtual void OnEnable()
    {
        mTimeStarted = true;
        mTimeDelta = 0f;
        mTimeStart = Time.realtimeSinceStartup;
    }

    protected float UpdateRealTimeDelta()
    {
        float now = Time.realtimeSinceStartup;
        if (mTimeStarted)
        {
            mActual += Mathf.Max(0f, now - mTimeStart);
            mTimeDelta = 0.001f * Mathf.Round(mActual * 1000f);
            mActual -= mTimeDelta;
            if (mTimeDelta > 1f)
            {
                mTimeDelta = 1f;
            }
        }
        else
        {
            mTimeStarted = true;
            mTimeDelta = 0f;
        }
        mTimeStart = now;
        return mTimeDelta;
    }
}
