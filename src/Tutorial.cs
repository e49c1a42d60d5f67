/*
 * Step-by-step tutorial. Each step waits a few seconds of game time, then freezes time and shows a
 * hint object. Calling SiguienteTutorial again hides the previous hint, resumes time and schedules
 * the next one. Four hints are shown, so touchZoneTuto needs four entries, and the fifth call only
 * hides the last hint.
 */
using System.Collections;
using UnityEngine;
using Evmeza.Utility;

public class Tutorial : MonoBehaviour {

    int currentTutoStep;

    public GameObject[] touchZoneTuto;

    void Start()
    {
         currentTutoStep = 0;
        SiguienteTutorial();
    }

    public void SiguienteTutorial()
    {
        currentTutoStep++;
        // Restores normal speed, which TutoNextStep sets to zero while a hint is shown.
        Time.timeScale = 1;
        switch (currentTutoStep)
        {
            case 1://touch zone
                StartCoroutine(TutoNextStep(5,touchZoneTuto[0]));
                break;
            case 2://fire zone
                touchZoneTuto[0].SetActive(false);
                StartCoroutine(TutoNextStep(3, touchZoneTuto[1]));
                break;
            case 3:
                touchZoneTuto[1].SetActive(false);
                StartCoroutine(TutoNextStep(5, touchZoneTuto[2]));
                break;
            case 4:
                touchZoneTuto[2].SetActive(false);
                StartCoroutine(TutoNextStep(5, touchZoneTuto[3]));
                break;
            case 5:
                touchZoneTuto[3].SetActive(false);
                break;
        }
    }

    IEnumerator TutoNextStep(float tiempoEspera,GameObject touchZone)
    {
        yield return Utility.WaitTime(tiempoEspera);
        // WaitForSeconds uses scaled time, so with timeScale at 0 the game stays paused until
        // SiguienteTutorial restores it.
        Time.timeScale = 0;
        touchZone.SetActive(true);
    }
}
