/*
 * Shows one flagpole's capture state. Progress events update a number and a fill bar, and stage
 * events recolour the pole and the bar for the capturing team and briefly show a capture effect.
 * Both handlers ignore events for other entities. Each LateUpdate turns the progress text's parent
 * toward the main camera, which is cached in Start.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Quantum;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

public class FlagpoleDisplay : MonoBehaviour
{
    [SerializeField] private Text progressTxt;
    [SerializeField] private Image progressImg;
    [SerializeField] private GameObject teamATxt;
    [SerializeField] private GameObject teamBTxt;
    [SerializeField] private GameObject capturedEffect;
    [SerializeField] private float resetEffectDelay;

    [SerializeField] private MeshRenderer flagpoleStandingMesh;

    [SerializeField] private EntityView entityView;

    [SerializeField] private Material neutralMat;
    [SerializeField] private Material teamAMat;
    [SerializeField] private Material teamBMat;

    [SerializeField] private Color neutralColor;
    [SerializeField] private Color teamAColor;
    [SerializeField] private Color teamBColor;

    private Transform camTran;

    private void Start()
    {
        camTran = Camera.main.transform;
        capturedEffect.SetActive(false);
        QuantumEvent.Subscribe<EventUpdateCaptureProgress>(this, UpdateCaptureProgress);
        QuantumEvent.Subscribe<EventUpdateFlagpoleStage>(this, UpdateFlagpoleStage);
    }


    void UpdateCaptureProgress(EventUpdateCaptureProgress e)
    {
        if (entityView.EntityRef == e.entity)
        {
            // A progress of 0.5 shows as "0.50" and fills half the image; Unity clamps fillAmount
            // to the range 0 to 1.
            progressTxt.text = e.progress.AsFloat.ToString("F2");
            progressImg.fillAmount = e.progress.AsFloat;
        }
    }

    void UpdateFlagpoleStage(EventUpdateFlagpoleStage e)
    {
        if (entityView.EntityRef == e.entity)
        {
            if (e.stage == FlagpoleStage.Neutral)
            {
                flagpoleStandingMesh.material = neutralMat;


                progressImg.color = neutralColor;
                // In the neutral stage the label shown is the event's team, and any team other
                // than TeamA shows the TeamB label.
                if (e.team == Team.TeamA)
                {
                    teamATxt.SetActive(true);
                    teamBTxt.SetActive(false);
                }
                else
                {
                    teamATxt.SetActive(false);
                    teamBTxt.SetActive(true);
                }
            }
            else
            {
                // Any non-neutral stage counts as captured, and any team other than TeamA gets the
                // TeamB material and colour.
                if (e.team == Team.TeamA)
                {
                    flagpoleStandingMesh.material = teamAMat;

                    progressImg.color = teamAColor;
                }
                else
                {
                    flagpoleStandingMesh.material = teamBMat;
                    progressImg.color = teamBColor;
                }

                capturedEffect.SetActive(true);
                // The coroutine turns the effect off again after resetEffectDelay seconds.
                StartCoroutine(ResetCapturedEffect());
            }
        }
    }

    IEnumerator ResetCapturedEffect()
    {
        yield return new WaitForSeconds(resetEffectDelay);
        capturedEffect.SetActive(false);
    }

    private void LateUpdate()
    {
        // LookAt is applied to the parent, so the whole label turns toward the camera's position.
        progressTxt.gameObject.transform.parent.transform.LookAt(camTran);
    }
}
