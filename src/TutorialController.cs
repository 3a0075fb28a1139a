/*
 * Start calls the subclass's Init and shows step 0; each frame adds to timeThisStep and lets
 * DoStep decide when to call NextStep. Once the index passes the last step, ShowStep hides every
 * step object, completion is stored under the type's full name plus ".done", and the object is
 * deactivated.
 */
using UnityEngine;

// Runs while its object is active, showing the object of the current step; its end is remembered.
public abstract class TutorialController : InputController
{
    public GameObject[] steps;

    protected int currentStep;
    protected float timeThisStep;

    protected abstract void Init();
    protected abstract void DoStep();

    private string DoneKey
    {
        get { return GetType().FullName + ".done"; }
    }

    public bool IsDone()
    {
        return PlayerPrefs.GetInt(DoneKey) == 1;
    }

    private void Start()
    {
        Init();
        ShowStep();
    }

    private void Update()
    {
        timeThisStep += Time.deltaTime;
        DoStep();
    }

    protected void NextStep()
    {
        currentStep++;
        timeThisStep = 0;
        ShowStep();
        if (currentStep >= steps.Length)
        {
            PlayerPrefs.SetInt(DoneKey, 1);
            gameObject.SetActive(false);
        }
    }

    private void ShowStep()
    {
        for (int i = 0; i < steps.Length; i++)
        {
            steps[i].SetActive(i == currentStep);
        }
    }
}
