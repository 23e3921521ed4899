/*
 * Fills the Image on this object from 0 to 1 over duration seconds unless bControlBySelf leaves
 * the fill to setPercent calls. Past full it restarts at 0 with bLoop, or else stops full,
 * deactivates the object and calls onFinishCB.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyLoadingAnimation : MonoBehaviour
{
    public bool bControlBySelf;
    public bool bLoop;
    public float duration = 1.0f;

    private float percent;

    public delegate void OnFinishDelegate();
    public OnFinishDelegate onFinishCB;

    private void Start()
    {
        percent = 0f;
    }

    private void Update()
    {
        if (!bControlBySelf)
        {
            // With duration 2 and a 60 fps frame of about 0.0167 s, this adds about 0.0083, so the
            // fill takes about 120 frames.
            float speedFactor = Time.deltaTime / duration;
            percent += speedFactor;
            if (percent > 1.0f)
            {
                if (bLoop)
                {
                    percent = 0f;
                }
                else
                {
                    percent = 1.0f;
                    finished();
                }
            }
            setPercent(percent);
        }
    }

    public void setPercent(float val)
    {
        percent = val;
        Image image = GetComponent<Image>();
        image.fillAmount = val;
    }

    public void show()
    {
        percent = 0f;
        Image image = GetComponent<Image>();
        image.fillAmount = percent;

        gameObject.SetActive(true);
    }

    public void hide()
    {
        gameObject.SetActive(false);
    }

    public bool isVisible()
    {
        return gameObject.activeInHierarchy;
    }

    private void finished()
    {
        // Deactivating stops Update, so this runs once per show.
        hide();

        if (onFinishCB != null)
            onFinishCB();
    }
}
