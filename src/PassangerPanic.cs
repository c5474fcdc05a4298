/*
 * Blends a passenger's movement toward a faster, panicked pace while a voice event runs and back
 * to normal when it ends. Start subscribes to VoiceManager's start and end events only when the
 * passenger can go to the train. Each event sets panic and a duration, then restarts the Lerp
 * coroutine, which moves the speed multipliers and the animator's Forward value toward fixed
 * targets.
 */
using UnityEngine;
using System.Collections;

public class PassangerPanic : MonoBehaviour {
    private float targetSpeed;
    private float targetAnim;

    private bool panic;

    private ThirdPersonCharacter personCntrl;
    private Animator animCntrl;
    private PassangerController pCntrl;
    private float duration = 0.5f;

    void Awake ()
    {
        personCntrl = GetComponent<ThirdPersonCharacter>();
        animCntrl = GetComponent<Animator>();
        pCntrl = GetComponent<PassangerController>();
    }

    void Start() {
        if (pCntrl.canGoToTrain) {
            VoiceManager.startEvent += Panic;
            VoiceManager.endEvent += DontPanic;
        }
    }

    void Panic() {
        duration = 0.5f;
        panic = true;

        // Stopping the running blend first keeps two Lerp coroutines from writing the same values
        // at once.
        StopCoroutine("Lerp");
        StartCoroutine("Lerp");
    }

    void DontPanic() {
        duration = 1.5f;
        panic = false;

        StopCoroutine("Lerp");
        StartCoroutine("Lerp");
    }

    IEnumerator Lerp()
    {
        float timeStartedLerping = Time.time;
        float end = timeStartedLerping + duration;

        float startNum = personCntrl.moveSpeedMultiplier;
        float startNum2 = animCntrl.GetFloat("Forward");

        if (panic) { 
            targetSpeed = 1.2f;
            targetAnim = 0.6f;
        }
        else { 
            targetSpeed = 1f;
            targetAnim = 0.3f;
        }

        while (Time.time < end)
        {
            // Elapsed fraction of the blend: with duration 0.5 and 0.125 seconds gone, 0.375 / 0.5
            // = 0.75, and 1 - 0.75 = 0.25.
            float percentageComplete = (end - Time.time) / duration;
            percentageComplete = 1.0f - percentageComplete;
            personCntrl.animSpeedMultiplier = Mathf.Lerp(startNum, targetSpeed, percentageComplete);
            personCntrl.moveSpeedMultiplier = Mathf.Lerp(startNum, targetSpeed, percentageComplete);
            animCntrl.SetFloat("Forward", Mathf.Lerp(startNum2, targetAnim, percentageComplete));

            yield return null;
        }
    }

    void OnDestroy()
    {
        VoiceManager.startEvent -= Panic;
        VoiceManager.endEvent -= DontPanic;
    }
}
