/*
 * A lobby variant of the mobile controls that stays hidden until OnLocalFound fades it in.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityScreenNavigator.Runtime.Core.Page;

public class LobbyMobileControlCanvas : MobileControlCanvas
{
    [SerializeField]
    private float startFadeTime;

    /// <summary>
    /// Left empty so that it replaces the base Start.
    /// </summary>
    protected override void Start()
    {
        
    }

    public async void OnLocalFound()
    {
        await canvasGroupMobile.DOFade(1, startFadeTime);
        canvasGroupMobile.alpha = 1;
        canvasGroupMobile.blocksRaycasts = true;
    }
}
