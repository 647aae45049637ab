/*
 * Drives a blink cycle on a skinned mesh. Update counts waittime down from TwinkerInterval, and in
 * the cycle's last second it calls CloseEyes and then OpenEyes, which move Morphamount up or down.
 * Every frame the clamped value is written to both blend-shape channels. The single-eye coroutines
 * set flags and MorphamountSingleEye, then clear the flags after EyeCloseTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Eye_Twinker : MonoBehaviour {

    // Morpher if used
    public GameObject CharacterMorph;
    public SkinnedMeshRenderer CharacterMorpher;

    public bool doEyeTwinker;
    public bool doLTwinker;
    public bool doRTwinker;
    public string TwinkerPercent;
    public string LTwinkerPercent;
    public string RTwinkerPercent;

    public bool SeperateEyes;
    public float TwinkerInterval;
    public float waittime;

    public float Morphamount;
    public float MorphamountSingleEye;
    public bool OneEyeTwinker;
    public float EyeCloseTime;
    public bool leftEye;
    public bool rightEye;

    public float TwinkerMaximaumWait;
    public float TwinkerMinimumWait;

    public int EyeMorphCannelL;
    public int EyeMorphCannelR;

    // Use this for initialization
    void Start () {
        waittime = TwinkerInterval;
    }
	
	// Update is called once per frame
	void Update () {

        waittime -= Time.deltaTime;

        // Restarting at 0.1 rather than 0 repeats the cycle; with TwinkerInterval 5 the eyes start
        // closing about four seconds in.
        if (waittime <= 0.1f)
        {
            waittime = TwinkerInterval;



        }
        else if (waittime <= 1f && waittime >= Random.Range(0.6f,0.9f)) { 
            
            // The window's lower bound is drawn anew each frame, so closing stops somewhere
            // between 0.9 and 0.6 seconds left.
            CloseEyes();
        }

        else if (waittime <= (Random.Range(0.7f, 0.4f)) && waittime >= 0.1f) { OpenEyes(); }

        // Clamping stops repeated CloseEyes calls from pushing the value past 100, which would
        // delay reopening.
        Morphamount = Mathf.Clamp(Morphamount, 0, 100);

        CharacterMorpher.SetBlendShapeWeight(EyeMorphCannelL, Mathf.Clamp(Morphamount, 0, 100));

        CharacterMorpher.SetBlendShapeWeight(EyeMorphCannelR, Mathf.Clamp(Morphamount, 0, 100));
	}



    public void CloseEyes()
    {
        // At 60 fps this adds 50 per frame, closing fully in two frames; the clamp caps one long
        // frame's step at 100.
        Morphamount += Mathf.Clamp(3000 * Time.deltaTime, 0, 100);


    }

    public void OpenEyes()
    {
        Morphamount -= Mathf.Clamp(3000 * Time.deltaTime, 0, 100);

    }

    public void CloseLeftEye()
    {
        StartCoroutine(CloseLeftEyeRoutine());
    }

    public void CloseRightEye()
    {
        StartCoroutine(CloseRightEyeRoutine());
    }

    public IEnumerator CloseLeftEyeRoutine()
    {
        MorphamountSingleEye = 0;
        OneEyeTwinker = true;
        leftEye = true;

        // The flags stay set for EyeCloseTime seconds, then clear.
        yield return new WaitForSeconds(EyeCloseTime);
        leftEye = false;
        OneEyeTwinker = false;
    }

    public IEnumerator CloseRightEyeRoutine()
    {
        MorphamountSingleEye = 0;
        OneEyeTwinker = true;
        rightEye = true;

        yield return new WaitForSeconds(EyeCloseTime);
        rightEye = false;
        OneEyeTwinker = false;
    }


}
