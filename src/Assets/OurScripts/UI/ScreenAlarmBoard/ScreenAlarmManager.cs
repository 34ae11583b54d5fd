/*
 * A full-screen alarm overlay whose sprite alpha pulses in a triangle wave. Show loads the prefab
 * once and only toggles activation when the requested state differs. initBoard scales the sprite
 * to the screen and sets the initialized flag, which Update waits for. Update then advances a
 * timer, turns it into a 0-to-1 fraction of the interval, and ramps alpha up to percent and back
 * down.
 */
using UnityEngine;

public class ScreenAlarmManager : UIBase {
    public ScreenAlarmBoard m_Board;
    private static ScreenAlarmManager m_Instance;
	private bool initialized = false;
    private UISprite sprite;

	/// <summary>
	/// Seconds elapsed in the current pulse; it wraps to 0 once it reaches interval.
	/// </summary>
	private float theta = 0;
	private float interval = 1.0f;
    /// <summary>
    /// Peak alpha, reached at the midpoint of each pulse.
    /// </summary>
    private float percent = 0.5019608f;

    public static ScreenAlarmManager Get()
    {
        if (m_Instance == null)
        {
            m_Instance = new ScreenAlarmManager();
            m_Instance.Init();
        }
        return m_Instance;
    }

	public override void Init()
	{
        m_Name = "ScreenAlarmManager";
        m_SrcName = "ScreenAlarmBoard";
	}

	public override void Show(bool isShow)
	{
		if (!m_is_SendLoad)
		{
			m_is_SendLoad = true;
            EUI.Get().Load(m_SrcName, initBoard, isShow);
		}

		// Skips SetActiveRecursively when the board is already in the requested state.
		if (null != m_Board && m_Board.gameObject.active != isShow)
		{
			m_Board.gameObject.SetActiveRecursively(isShow);
		}
	}

	public override void Update()
	{
        // The sprite is assigned only in initBoard, so until then Update does nothing.
        if (initialized == false)
            return;

        theta += Time.deltaTime;

        // convert theta to 0~1
        float lerp = Mathf.InverseLerp(0, interval, theta);

        // interpolate alpha between 0 to percent
        if (lerp < 0.5f) //  small to large
        {
            // Rising half of the pulse: at lerp 0.25 the alpha is 0.25 × 2 × percent, or half the
            // peak.
            sprite.alpha = lerp * 2 * percent;
        }
        else  // large to small
        {
            // Falling half of the pulse: at lerp 0.75 the alpha is back to half the peak, and at 1
            // it is 0.
            sprite.alpha = (1 - lerp) * 2 * percent;
        }

        if (theta >= interval)
        {
            theta = 0;
        }
	}

    void initBoard(bool isShow)
    {
        sprite = m_Board.sprite.GetComponent<UISlicedSprite>();
        // Screen pixels are multiplied by the inverse NGUI scale so the sliced sprite covers the
        // whole screen.
        sprite.cachedTransform.localScale = new Vector3(
            Screen.width * Util.GetNGUIScaleInverse(), 
            Screen.height * Util.GetNGUIScaleInverse(), 0);
        initialized = true;
    }
}
