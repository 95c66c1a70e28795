/*
 * Runs the first-play guide. Steps 1 to 4 advance in order while LandListDataControl says the
 * guide is to be shown, and steps 5 to 7 are one-time hints whose progress is saved in
 * PlayerPrefs. The isShow flag ends the sequence at step 3, after which setStep0 to setStep3 do
 * nothing. setStep4 closes the last step, clears the guide flag and notifies Android.
 */
using UnityEngine;

public class UserGuide : MonoBehaviour
{
    public GameObject guideBg;
    public GameObject guideHand;
    public GameObject guideUpHand;

    public GameObject step1;
    public GameObject step2;
    public GameObject step3;
    public GameObject step4;
    public GameObject step5;
    public GameObject step6;
    public GameObject step7;

    /// <summary>
    /// Saved values: missing (read as -1) means not yet handled, 1 means done, and 0 for step 7
    /// means it was requested before step 6 was done.
    /// </summary>
    string guide5Key = "DDHY_GUIDE_FIVE";
    string guide6Key = "DDHY_GUIDE_SIX";
    string guide7Key = "DDHY_GUIDE_SEVEN";


    bool isShow = false;

    // Start is called before the first frame update
    void Start()
    {
        setStep0();
    }

    public void setStep0()
    {
        // When the guide is off, steps 1 to 4 are skipped and only the step 5 hint may appear.
        if (!LandListDataControl.GetIns().getIsShowGuide)
        {
            isShow = true;
            setStep5(false);
            return;
        }
        if (isShow)
        {
            return;
        }
        guideBg.SetActive(true);
        guideHand.SetActive(true);
        step1.SetActive(true);

        guideUpHand.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);
        step4.SetActive(false);


    }

    public void setStep1()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide)
        {
            return;
        }
        if (isShow)
        {
            return;
        }
        step1.SetActive(false);
        step2.SetActive(true);
        step3.SetActive(false);
        step4.SetActive(false);

    }

    public void setStep2()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide)
        {
            return;
        }

        if (isShow)
        {
            return;
        }
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(true);
        step4.SetActive(false);

    }

    public void setStep3()
    {
        if (!LandListDataControl.GetIns().getIsShowGuide)
        {
            return;
        }

        if (isShow)
        {
            return;
        }
        // Set before step 4 shows, so later calls to the earlier steps cannot bring them back.
        isShow = true;

        guideBg.SetActive(false);
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);

        guideHand.SetActive(false);
        guideUpHand.SetActive(true);
        step4.SetActive(true);

    }

    public void setStep4()
    {
        step1.SetActive(false);
        step2.SetActive(false);
        step3.SetActive(false);

        guideUpHand.SetActive(false);
        step4.SetActive(false);
        LandListDataControl.GetIns().getIsShowGuide = false;
        setStep5(false);
        GameObject.Find("GameManager").GetComponent<UnityToAndroid>().guideOverPlayPlyBox();
    }

    public void setStep5(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide5Key, 1);
            step5.SetActive(false);
        }
        else
        {
            if (PlayerPrefs.GetInt(guide5Key, -1) == -1)
            {
                step5.SetActive(true);
            }
        }
    }
    public void setStep6(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide6Key, 1);
            step6.SetActive(false);

            // A deferred step 7 is shown now that step 6 is saved.
            if (PlayerPrefs.GetInt(guide7Key, -1) == 0)
            {
                setStep7(false);
            }
        }
        else
        {
            // Step 6 waits while step 4 is on screen.
            if (!step4.activeSelf && PlayerPrefs.GetInt(guide6Key, -1) == -1)
            {
                step6.SetActive(true);
            }
        }

    }
    public void setStep7(bool isSetKey)
    {
        if (isSetKey)
        {
            PlayerPrefs.SetInt(guide7Key, 1);
            step7.SetActive(false);
        }
        else
        {
            // Trace: opening land 4 before the cloud tap stores 0. A later cloud tap saves step 6
            // and calls back here, where the else branch now sees step 6 done and step 7 at 0, and
            // shows step 7.
            if (PlayerPrefs.GetInt(guide7Key, -1) == -1)
            {
                if (PlayerPrefs.GetInt(guide6Key, -1) != -1)
                {
                    step7.SetActive(true);
                }
                else
                {
                    PlayerPrefs.SetInt(guide7Key, 0);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt(guide6Key, -1) != -1 && PlayerPrefs.GetInt(guide7Key, -1) == 0)
                {
                    step7.SetActive(true);
                }
            }


        }



    }


}
