/*
 * Runs a combo countdown shown on a Slider on the same GameObject. Reset reactivates the object
 * and restarts the timer at timeLimit; FixedUpdate then drains it, setting the slider to the
 * fraction left. On expiry a combo of more than one kill adds one to TotalComboKillCount,
 * ComboKillCount clears, and the object hides itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboKill : MonoBehaviour
{
    private float time;

    public bool isCountDownEnabled;
    public float timeLimit = 10.0f;
    public int TotalComboKillCount;
    public int ComboKillCount;

    private Slider m_Slider;

    void Awake()
    {
        m_Slider = GetComponent<Slider> ();
        time = timeLimit;
    }

    void OnEnable()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        if (!isCountDownEnabled) {
            return;
        }

        if (time > 0.0f)
        {
            time = time - Time.deltaTime;
            if (m_Slider == null)
            {
                m_Slider = GetComponent<Slider>();
            }
            // With timeLimit 10 and 2.5 seconds left, this sets the slider to 0.25.
            m_Slider.value = time / (timeLimit);
        } else {
            isCountDownEnabled = false;
            if(ComboKillCount>1)
            {
                TotalComboKillCount++;
            }
            ComboKillCount = 0;
            Reset();
            gameObject.SetActive(false);
        }
    }
		

    public void Reset()
    {
        gameObject.SetActive (true);
        if (m_Slider == null)
        {
            m_Slider = GetComponent<Slider>();
        }

        time = timeLimit;

        if(m_Slider!=null)
        {
            m_Slider.maxValue = 1.0f;
            m_Slider.value = time / (timeLimit);
        }

        isCountDownEnabled = true;
    }
}
