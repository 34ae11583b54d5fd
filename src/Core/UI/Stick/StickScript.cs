/*
 * Turns a touch into joystick knob movement and player walking. Each frame, Update measures the
 * touch against the stick background in UI world space. The board stays at zero scale until the
 * touch passes a dead zone; after that the knob follows the touch, clamped to radius R, and
 * StickWalk steps the player movedis along the camera-relative direction. OnEnable resets dir,
 * calls ExitGuaji and sends an attacking player to idle.
 */
using UnityEngine;

public class StickScript : MonoBehaviour
{
    public StickBroad m_stickBroad;
    public Transform m_stickBk;
    public float R = 0.1f;
    public float height = 5;
    public float angel = -0.7f;
    public float movedis = 1.0f;
    private Vector3 dir = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        dir = GameUI.Get().m_UICamera.ScreenToWorldPoint(new Vector3(Input.GetTouch(m_stickBroad.touchid).position.x, Input.GetTouch(m_stickBroad.touchid).position.y, 0)) - m_stickBk.position;
        // The dead zone is 5R/3: with R = 0.1 the board appears once the touch is farther than
        // about 0.167.
        if (this.m_stickBroad.transform.localScale == Vector3.zero && Vector3.Magnitude(dir) > 5f * R / 3f)
        {
            this.m_stickBroad.transform.localScale = Vector3.one;

            // Turning the background off and on again re-runs its Unity enable and disable
            // handlers.
            m_stickBk.gameObject.SetActive(false);
            m_stickBk.gameObject.SetActive(true);
        }
        else if (m_stickBroad.transform.localScale == Vector3.zero)
        {
            dir = Vector3.zero;
        }

        if (this.m_stickBroad.transform.localScale == Vector3.one)
        {
            transform.position = m_stickBk.position + dir.normalized * Mathf.Min(R, Vector3.Magnitude(dir));
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
            StickWalk();
        }
    }

    void StickWalk()
    {

        if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_RIDEUP || GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_RIDEDOWN)
        {
            return;
        }

        Vector3 mydir = Camera.main.transform.TransformDirection(dir);
        // Zeroing y keeps the step on the ground plane.
        mydir.y = 0;
        Vector3 mypos = GameMain.m_sGameMain.m_Me.GetPosition() + mydir.normalized * movedis;

        GameMain.m_sGameMain.m_Me.StickWalkTo(mypos);
    }

    void OnEnable()
    {
        dir = Vector3.zero;
        GuajiManager.Get().ExitGuaji();

        if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
        {
            new AICommond_Idle(GameMain.m_sGameMain.m_Me);
        }
        transform.localPosition = m_stickBk.localPosition;
    }

    void OnDisable()
    {
        StickManager.Get().stickbtnup = true;

        // dir is non-zero only after the board was shown, so a tap that never left the dead zone
        // does not stop the player.
        if (dir != Vector3.zero) 
        {
            GameMain.m_sGameMain.m_Me.StopMoving();
            if (GameMain.m_sGameMain.m_Me.GetAIState() == OBJ_AI_STATE.STATE_ATTACK)
            {
                new AICommond_Idle(GameMain.m_sGameMain.m_Me);
            }
        }
    }
}
